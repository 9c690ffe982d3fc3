/*
 * Lets a student object open and close its information panel in the UI Root hierarchy, from
 * outside event hooks.
 */
using UnityEngine;

public class ClickStudent : MonoBehaviour {
    private bool click;
    private bool close;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
    public void showStudent_Information() { 
        // Passes this object's parent, not this object, to the panel component so it can read that
        // student.
        GameObject.Find("UI Root").gameObject.GetComponent<showInformation_stu>().showStudent_Information(gameObject.transform.parent.gameObject);
    }
    public void closeStudent_Information() {
        GameObject.Find("UI Root").transform.Find("stu_Information").gameObject.SetActive(false);
    }
}
