/*
 * Shows the stats of the last clicked student in the stu_Information panel and keeps them current.
 * showStudent_Information stores the student, closes the other panels and opens this one. While
 * the panel is active, Update rewrites every label each frame, so changes made by teach buttons
 * appear at once. teach reads the selected student back through getobjectname.
 */
using UnityEngine;

public class showInformation_stu : MonoBehaviour {
    public Student my_student;
    GameObject stu_Information;
    int chinese;
    public GameObject object_student;

	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        // stu_Information stays null until a student has been shown, and the null check keeps
        // refresh from running before then.
        if (stu_Information != null && stu_Information.activeInHierarchy) {
            refresh();
        }

    }

    public void showStudent_Information(GameObject student) {
        object_student = student;
        my_student = student.GetComponent<Student>();
        // The panel is found under this component's own object, which works even while the panel
        // is inactive.
        stu_Information = gameObject.transform.Find("stu_Information").gameObject;
        GameObject.Find("Teacher").transform.Find("TeacherInfo").gameObject.SetActive(false);
        GameObject.Find("Help").transform.Find("Helpinfo").gameObject.SetActive(false);
        GameObject.Find("Rank").transform.Find("RankInfo").gameObject.SetActive(false);
        stu_Information.SetActive(true);
    }

    /// <summary>
    /// Writes the name, sex and six stats, then each subject's guidance bonus. The bonus is the
    /// teacher's skill divided by 10 with integer division: a Math skill of 25 shows +2, the same
    /// amount teach adds per lesson.
    /// </summary>
    public void refresh() {
         stu_Information.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = "姓名："+my_student.stu_name;
         stu_Information.transform.FindChild("sex").gameObject.GetComponent<UILabel>().text = "性别："+my_student.sex;
         stu_Information.transform.FindChild("Grade").transform.FindChild("Chinese").gameObject.GetComponent<UILabel>().text = "语文："+my_student.Chinese;
         stu_Information.transform.FindChild("Grade").transform.FindChild("Math").gameObject.GetComponent<UILabel>().text = "数学："+my_student.Math;
         stu_Information.transform.FindChild("Grade").transform.FindChild("English").gameObject.GetComponent<UILabel>().text = "英语："+my_student.English;
         stu_Information.transform.FindChild("Grade").transform.FindChild("Charm").gameObject.GetComponent<UILabel>().text = "魅力："+my_student.Charm;
         stu_Information.transform.FindChild("Grade").transform.FindChild("Creativity").gameObject.GetComponent<UILabel>().text = "创造："+my_student.Creativity;
         stu_Information.transform.FindChild("Grade").transform.FindChild("Art").gameObject.GetComponent<UILabel>().text = "艺术："+my_student.Art;
         //优秀指导数据
         stu_Information.transform.FindChild("Grade").transform.FindChild("Chinese").transform.Find("teach").transform.FindChild("num").gameObject.GetComponent<UILabel>().text = "指导+"+GameObject.Find("Teacher").GetComponent<Teacher>().Chinese/10;
         stu_Information.transform.FindChild("Grade").transform.FindChild("Math").transform.Find("teach").transform.FindChild("num").gameObject.GetComponent<UILabel>().text = "指导+"+GameObject.Find("Teacher").GetComponent<Teacher>().Math/10;
         stu_Information.transform.FindChild("Grade").transform.FindChild("English").transform.Find("teach").transform.FindChild("num").gameObject.GetComponent<UILabel>().text = "指导+"+GameObject.Find("Teacher").GetComponent<Teacher>().English/10;
    }
    
    public string getobjectname() {
        // teach passes this name to GameObject.Find to reach the student again, so each student
        // object's name must be unique in the scene.
        return object_student.name;
    }
    
    public void closeStudent_Information () {
        GameObject.Find("UI Root").transform.Find("stu_Information").gameObject.SetActive(false);
    }
    
}
