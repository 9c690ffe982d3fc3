/*
 * Button callbacks for the game's UI: starting a normal or hard game, switching between the help,
 * teacher, ranking and student panels, sending the average to the hosting page, showing an ad, and
 * spending energy to raise the teacher's subject skill. Each callback reaches the shared gameData
 * on the Main Camera and the Teacher component by object name. Hidden panels are reached through
 * their parent's Transform.Find, because GameObject.Find only returns active objects. Start must
 * cache the audio source before either start button is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class showInfo : MonoBehaviour {
    /// <summary>
    /// Energy cost of one study action. With 100 energy, two studies leave 0 and a third shows only
    /// the shortage message.
    /// </summary>
    int energy_waste = 50;
    AudioSource audio;

	// Use this for initialization
	void Start () {
        audio = GameObject.Find("Audio Source").GetComponent<AudioSource>();
      

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GameOver () {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Fills the students with normal stats and sets mode 0, then destroys the start screen so
    /// neither start button can be pressed again.
    /// </summary>
    public void BeginGame() {
        audio.Play();
        GameObject.Find("Main Camera").GetComponent<gameData>().setStudent();
        GameObject.Find("Main Camera").GetComponent<gameData>().mode = 0;
        Destroy(GameObject.Find("UI_Begin").gameObject);
    }

    /// <summary>
    /// Same steps as BeginGame, but with the hard stat rolls and mode 1, which the score submission
    /// reads.
    /// </summary>
    public void BeginHardGame() {
        audio.Play();
        GameObject.Find("Main Camera").GetComponent<gameData>().setHardStudent();
        GameObject.Find("Main Camera").GetComponent<gameData>().mode = 1;
        Destroy(GameObject.Find("UI_Begin").gameObject);
    }

    public void show_myinfo() {
        // The other three panels are closed before help opens, so only one info panel is visible
        // at a time; the other show_ methods follow the same pattern.
        GameObject.Find("Teacher").transform.Find("TeacherInfo").gameObject.SetActive(false);
        GameObject.Find("Rank").transform.Find("RankInfo").gameObject.SetActive(false);
        GameObject.Find("UI Root").transform.Find("stu_Information").gameObject.SetActive(false);
        GameObject.Find("Help").transform.Find("Helpinfo").gameObject.SetActive(true);
    }
    public void close_myinfo() {
        GameObject.Find("Help").transform.Find("Helpinfo").gameObject.SetActive(false);
    }

    public void close_CannotNext() {
        GameObject.Find("UI Root").transform.Find("CannotNext").gameObject.SetActive(false);
    }

    public void show_teacherinfo(){
        GameObject.Find("Help").transform.Find("Helpinfo").gameObject.SetActive(false);
        GameObject.Find("Rank").transform.Find("RankInfo").gameObject.SetActive(false);
        GameObject.Find("UI Root").transform.Find("stu_Information").gameObject.SetActive(false);
        GameObject.Find("Teacher").transform.Find("TeacherInfo").gameObject.SetActive(true);
    }

    public void close_teacherinfo(){
        GameObject.Find("Teacher").transform.Find("TeacherInfo").gameObject.SetActive(false);
    }

    /// <summary>
    /// Calls a JavaScript function in the page hosting the web build, passing a constant chosen by
    /// mode and the current Average. Any mode other than 0 takes the first constant.
    /// </summary>
    public void Set4399rank(){
        if(GameObject.Find("Main Camera").GetComponent<gameData>().mode!=0){
            Application.ExternalCall("Set4399rank", 190, GameObject.Find("Main Camera").GetComponent<gameData>().Average);
        }else{
            Application.ExternalCall("Set4399rank", 189, GameObject.Find("Main Camera").GetComponent<gameData>().Average);
        }
        
    }

    public void Show4399rank() {
        Set4399rank();
    }

    public void Play4399AD() {
        string gameId = "YOUR_GAME_ID";
        bool testMode = true;

        // Initializes Unity Ads with this game id and test flag, then asks it to show an ad at
        // once.
        Advertisement.Initialize(gameId, testMode);
        Advertisement.Show();
    }

    public void show_AdInfo() {
        GameObject.Find("PlayAD").transform.Find("AdInfo").gameObject.SetActive(true);
    }

    public void Hide_ADIcon() {
        // Once PlayAD is inactive, GameObject.Find no longer returns it, so show_AdInfo and
        // close_AdInfo only work before this runs.
        GameObject.Find("PlayAD").gameObject.SetActive(false);
    }

    public void close_AdInfo() {
        GameObject.Find("PlayAD").transform.Find("AdInfo").gameObject.SetActive(false);
    }

    public void show_rankinfo(){
        // setRank runs first so the ranking labels hold current values before the panel becomes
        // visible.
        GameObject.Find("Main Camera").GetComponent<gameData>().setRank();
        GameObject.Find("Help").transform.Find("Helpinfo").gameObject.SetActive(false);
        GameObject.Find("UI Root").transform.Find("stu_Information").gameObject.SetActive(false);
        GameObject.Find("Teacher").transform.Find("TeacherInfo").gameObject.SetActive(false);
        GameObject.Find("Rank").transform.Find("RankInfo").gameObject.SetActive(true);
    }

    public void close_rankinfo() {
        GameObject.Find("Rank").transform.Find("RankInfo").gameObject.SetActive(false);
    }


    /// <summary>
    /// Costs energy_waste and adds 5 to the teacher's Chinese skill. teach divides that skill by
    /// 10, so every 10 points adds one more grade point per lesson. With too little energy nothing
    /// changes and only the shortage message shows.
    /// </summary>
    public void learnChinese()
    {
        if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy >= energy_waste)
        {
            GameObject.Find("Teacher").GetComponent<Teacher>().Chinese = GameObject.Find("Teacher").GetComponent<Teacher>().Chinese + 5;
            GameObject.Find("Main Camera").GetComponent<gameData>().Energy = GameObject.Find("Main Camera").GetComponent<gameData>().Energy - energy_waste;
            GameObject.Find("showInformation (1)").GetComponent<UILabel>().text = "精力-"+energy_waste;
            // Invoke calls cleanInfo by name after one second to blank the message, so renaming
            // cleanInfo breaks this call.
            Invoke("cleanInfo", 1);
        }
        else {
            GameObject.Find("showInformation (1)").GetComponent<UILabel>().text = "精力不足";
            Invoke("cleanInfo", 1);
        }

    }

    /// <summary>
    /// Same flow as learnChinese, applied to the teacher's Math skill.
    /// </summary>
    public void learnMath() {
        if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy >= energy_waste)
        {
            GameObject.Find("Teacher").GetComponent<Teacher>().Math = GameObject.Find("Teacher").GetComponent<Teacher>().Math + 5;
            GameObject.Find("Main Camera").GetComponent<gameData>().Energy = GameObject.Find("Main Camera").GetComponent<gameData>().Energy - energy_waste;
            GameObject.Find("showInformation (1)").GetComponent<UILabel>().text = "精力-" + energy_waste;
            Invoke("cleanInfo", 1);
        }
        else
        {
            GameObject.Find("showInformation (1)").GetComponent<UILabel>().text = "精力不足";
            Invoke("cleanInfo", 1);
        }
    }

    public void learnEnglish() {
        if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy >= energy_waste)
        {
            GameObject.Find("Teacher").GetComponent<Teacher>().English = GameObject.Find("Teacher").GetComponent<Teacher>().English + 5;
            GameObject.Find("Main Camera").GetComponent<gameData>().Energy = GameObject.Find("Main Camera").GetComponent<gameData>().Energy - energy_waste;
            GameObject.Find("showInformation (1)").GetComponent<UILabel>().text = "精力-" + energy_waste;
            Invoke("cleanInfo", 1);
        }
        else
        {
            GameObject.Find("showInformation (1)").GetComponent<UILabel>().text = "精力不足";
            Invoke("cleanInfo", 1);
        }
    }

    void cleanInfo() {
        GameObject.Find("showInformation (1)").GetComponent<UILabel>().text =string.Empty;
    }
}
