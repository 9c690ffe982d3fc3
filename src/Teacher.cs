/*
 * Holds a teacher's three subject scores, set to 10 at start, and writes them into
 * subject-prefixed labels under TeacherInfo.
 */
using UnityEngine;

public class Teacher : MonoBehaviour {

    public int Chinese;
    public int Math;
    public int English;
	// Use this for initialization
	void Start () {
        Chinese = 10;
        Math = 10;
        English = 10;

	}
	
	// Update is called once per frame
	void Update () {
	    // The labels are rewritten every frame only while the info panel is visible, so hidden
	    // panels cost nothing.
	    if (GameObject.Find("Teacher").transform.Find("TeacherInfo").gameObject.activeInHierarchy)
        {
            refresh();
        }
	}

    void refresh()
    {
        // Concatenating the int directly yields text such as the prefix followed by "10".
        gameObject.transform.FindChild("TeacherInfo").transform.FindChild("Chinese").gameObject.GetComponent<UILabel>().text = "语文：" + Chinese;
        gameObject.transform.FindChild("TeacherInfo").transform.FindChild("Math").gameObject.GetComponent<UILabel>().text = "数学：" + Math;
        gameObject.transform.FindChild("TeacherInfo").transform.FindChild("English").gameObject.GetComponent<UILabel>().text = "英语：" + English;
    }
}
