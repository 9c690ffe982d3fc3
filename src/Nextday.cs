/*
 * Ends each in-game week from a UI button, working through the gameData component on the Main
 * Camera. nextWeek first refuses to advance while Energy is 5 or more and shows the CannotNext
 * panel. Otherwise, until week 15 it raises the week and refills Energy. It also applies each of
 * six students' ability growth, then refreshes class data. At week 15 it shows the game-over panel
 * with the average and submits it through Set4399rank.
 */
using UnityEngine;

public class Nextday : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    public void Set4399rank() {
        if (GameObject.Find("Main Camera").GetComponent<gameData>().mode != 0) { 
            // Application.ExternalCall invokes the host web page's JavaScript function of the same
            // name; only the first numeric argument depends on whether mode is zero.
            Application.ExternalCall("Set4399rank", 190, GameObject.Find("Main Camera").GetComponent<gameData>().Average);
        }
        else
        {
            Application.ExternalCall("Set4399rank", 189, GameObject.Find("Main Camera").GetComponent<gameData>().Average);
        }
    }
    public void nextWeek() {
        // Energy at or above 5 blocks advancing, so after each refill to 100 the next call fails
        // until play spends Energy below 5.
        if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy >= 5) {
            GameObject.Find("UI Root").transform.Find("CannotNext").gameObject.SetActive(true);
            return;
        }
        
        // weekTime 14 becomes 15 and play continues; the next call with 15 ends the game instead.
        if (GameObject.Find("Main Camera").GetComponent<gameData>().weekTime < 15)
        {

            GameObject.Find("Main Camera").GetComponent<gameData>().weekTime++;
            GameObject.Find("Main Camera").GetComponent<gameData>().Energy = 100;

            // Students grow before updateClass runs, so the class refresh sees this week's values.
            GameObject.Find("Student1").GetComponent<Student>().abilityInfluence();
            GameObject.Find("Student2").GetComponent<Student>().abilityInfluence();
            GameObject.Find("Student3").GetComponent<Student>().abilityInfluence();
            GameObject.Find("Student4").GetComponent<Student>().abilityInfluence();
            GameObject.Find("Student5").GetComponent<Student>().abilityInfluence();
            GameObject.Find("Student6").GetComponent<Student>().abilityInfluence();

            GameObject.Find("Main Camera").GetComponent<gameData>().updateClass();

        }
        else 
        {
            // The "#0.0" format keeps one decimal and a leading zero, so 0.46 shows as "0.5".
            GameObject.Find("UI Root").transform.Find("UI_GameOver").transform.Find("gameover_text").gameObject.GetComponent<UILabel>().text = GameObject.Find("Main Camera").GetComponent<gameData>().Average.ToString("#0.0");
            GameObject.Find("UI Root").transform.Find("UI_GameOver").gameObject.SetActive(true);
            Set4399rank();
        }
    }
}
