/*
 * Holds the game's shared state on the main camera: six students, the player's energy, the week
 * counter and five class scores for a ranking. Start rolls opening scores for classes two to five.
 * Each frame, getGradeStudents averages the six students' person_Grade, and setUI then pushes
 * energy, week, that average and each student's grade into labels. setStudent or setHardStudent
 * must run before play so the Student components hold names and stats. Every scene lookup here is
 * by object name; GameObject.Find returns null for a missing or inactive object, so renaming one
 * ends in a NullReferenceException.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameData : MonoBehaviour {
    /// <summary>
    /// Filled by setStudent or setHardStudent; the per-frame methods look the students up by name
    /// again and do not read these fields.
    /// </summary>
    Student Student1;
    Student Student2;
    Student Student3;
    Student Student4;
    Student Student5;
    Student Student6;
    /// <summary>
    /// Mean of the six students' person_Grade. getGradeStudents recomputes it every frame, and
    /// showInfo reads it when submitting a score.
    /// </summary>
    public float Average;
    public int mode; //0为普通模式 1为困难模式
    public int weekTime=1;
    /// <summary>
    /// Spent by showInfo's study actions and by teach's buttons, and raised by AddEnergy. It is
    /// shown as Energy/100 and as a fill bar.
    /// </summary>
    public int Energy = 100;
    /// <summary>
    /// The ranking panel's five scores. setRank overwrites class1 with Average; class2 to class5
    /// start random and only grow through updateClass.
    /// </summary>
    public float class1;
    public float class2;
    public float class3;
    public float class4;
    public float class5;

	// Use this for initialization
	void Start () {
        // Random.Range with floats includes both ends, so class4 starts anywhere from 60 to 65 and
        // class3 from 40 to 70.
        setHelp();
        class2 = Random.Range(60f, 70f);
        class3 = Random.Range(40f, 70f);
        class4 = Random.Range(60f, 65f);
        class5 = Random.Range(40f, 50f);
	}
	
	// Update is called once per frame
	void Update () {
        // getGradeStudents runs before setUI so the average label shows this frame's sum rather
        // than last frame's.
        getGradeStudents();
        setUI();
	}

    public void updateClass() {
        // Raises each other class by its own random step, so they improve at different speeds:
        // class4 gains 2 to 3 per call, while class3 can gain as little as 0.5.
        class2 = class2 + Random.Range(1f, 3f);
        class3 = class3 + Random.Range(0.5f, 3f);
        class4 = class4 + Random.Range(2f, 3f);
        class5 = class5 + Random.Range(2f, 4f);
    }

    public void setRank() {
        // Average is copied first so the panel compares the current mean with the other classes.
        // The '#0.0' format rounds to one decimal, e.g. 64.27 becomes "64.3". RankInfo is reached
        // through Rank's transform so it is found even while inactive.
        class1 = Average;
        GameObject.Find("Rank").transform.FindChild("RankInfo").transform.FindChild("class1num").gameObject.GetComponent<UILabel>().text = class1.ToString("#0.0");
        GameObject.Find("Rank").transform.FindChild("RankInfo").transform.FindChild("class2num").gameObject.GetComponent<UILabel>().text = class2.ToString("#0.0");
        GameObject.Find("Rank").transform.FindChild("RankInfo").transform.FindChild("class3num").gameObject.GetComponent<UILabel>().text = class3.ToString("#0.0");
        GameObject.Find("Rank").transform.FindChild("RankInfo").transform.FindChild("class4num").gameObject.GetComponent<UILabel>().text = class4.ToString("#0.0");
        GameObject.Find("Rank").transform.FindChild("RankInfo").transform.FindChild("class5num").gameObject.GetComponent<UILabel>().text = class5.ToString("#0.0");
    }

    void setHelp() {
        
    }


    /// <summary>
    /// Rewrites every label each frame from live values. The student rows read person_Grade
    /// straight from each Student component, not from the cached fields.
    /// </summary>
    void setUI() {
        GameObject.Find("weekTime").GetComponent<UILabel>().text="第"+weekTime+"周";
        GameObject.Find("EnergyNum").GetComponent<UILabel>().text = Energy.ToString()+"/100";
        // The cast comes before the division to keep the fraction: 70 energy gives a fill of 0.7,
        // where integer division would give 0.
        GameObject.Find("EnergyFill").GetComponent<UISprite>().fillAmount= (float)Energy/100;
        GameObject.Find("Average").GetComponent<UILabel>().text = "平均分：" + Average.ToString("#0.0");
        GameObject.Find("Rank").GetComponent<UILabel>().text = "班级排行";
        GameObject.Find("avg (1)").GetComponent<UILabel>().text = GameObject.Find("Student1").GetComponent<Student>().person_Grade.ToString("#0.0");
        GameObject.Find("avg (2)").GetComponent<UILabel>().text = GameObject.Find("Student2").GetComponent<Student>().person_Grade.ToString("#0.0");
        GameObject.Find("avg (3)").GetComponent<UILabel>().text = GameObject.Find("Student3").GetComponent<Student>().person_Grade.ToString("#0.0");
        GameObject.Find("avg (4)").GetComponent<UILabel>().text = GameObject.Find("Student4").GetComponent<Student>().person_Grade.ToString("#0.0");
        GameObject.Find("avg (5)").GetComponent<UILabel>().text = GameObject.Find("Student5").GetComponent<Student>().person_Grade.ToString("#0.0");
        GameObject.Find("avg (6)").GetComponent<UILabel>().text = GameObject.Find("Student6").GetComponent<Student>().person_Grade.ToString("#0.0");
    }
    /// <summary>
    /// Sums the six person_Grade values and divides by 6. For example, grades of 60, 62, 64, 66, 68
    /// and 70 give 390 / 6 = 65.0. If any of the six objects is missing, Find returns null and the
    /// sum throws.
    /// </summary>
    void getGradeStudents() {
        float grade_sum = GameObject.Find("Student1").GetComponent<Student>().person_Grade +
                            GameObject.Find("Student2").GetComponent<Student>().person_Grade +
                            GameObject.Find("Student3").GetComponent<Student>().person_Grade +
                            GameObject.Find("Student4").GetComponent<Student>().person_Grade +
                            GameObject.Find("Student5").GetComponent<Student>().person_Grade +
                            GameObject.Find("Student6").GetComponent<Student>().person_Grade;
        Average = grade_sum / 6;
    }

    public void AddEnergy()
    {
        // No upper limit is applied here, so repeated calls can push the label past 100/100.
        Energy = Energy + 10;
    }

    /// <summary>
    /// Normal-mode setup: finds each Student component and rolls its name, sex and six stats, with
    /// at least one stat per student drawn from a higher range. Casting Random.Range(70f, 80f) to
    /// int truncates, giving 70 to 79, and 80 only when the draw is exactly 80.
    /// </summary>
    public void setStudent()
    {
        //student1：蒋道礼
        Student1=GameObject.Find("Student1").GetComponent<Student>();
        Student1.stu_name = "蒋道礼";
        Student1.sex = "男";
        Student1.Chinese = (int)Random.Range(70f, 80f);
        Student1.Math = (int)Random.Range(60f, 70f);
        Student1.English =(int)Random.Range(60f, 70f) ;
        Student1.Creativity = (int)Random.Range(40f, 70f);
        Student1.Art = (int)Random.Range(50f, 70f);
        Student1.Charm = (int)Random.Range(50f, 70f);

        //student2：毕夏
        Student2 = GameObject.Find("Student2").GetComponent<Student>();
        Student2.stu_name = "毕夏";
        Student2.sex = "男";
        Student2.Chinese = (int)Random.Range(50f, 70f);
        Student2.Math = (int)Random.Range(60f, 80f);
        Student2.English = (int)Random.Range(50f, 70f);
        Student2.Creativity = (int)Random.Range(50f, 70f);
        Student2.Art = (int)Random.Range(50f, 70f);
        Student2.Charm = (int)Random.Range(80f, 90f);

        //student3：于诗画
        Student3 = GameObject.Find("Student3").GetComponent<Student>();
        Student3.stu_name = "于诗画";
        Student3.sex = "女";
        Student3.Chinese = (int)Random.Range(50f, 70f);
        Student3.Math = (int)Random.Range(50f, 70f);
        Student3.English = (int)Random.Range(50f, 70f);
        Student3.Creativity = (int)Random.Range(50f, 70f);
        Student3.Art = (int)Random.Range(50f, 70f);
        Student3.Charm = (int)Random.Range(80f, 90f);

        //student4：向欣欣
        Student4 = GameObject.Find("Student4").GetComponent<Student>();
        Student4.stu_name = "向欣欣";
        Student4.sex = "女";
        Student4.Chinese = (int)Random.Range(60f, 70f);
        Student4.Math = (int)Random.Range(60f, 70f);
        Student4.English = (int)Random.Range(60f, 80f);
        Student4.Creativity = (int)Random.Range(50f, 70f);
        Student4.Art = (int)Random.Range(80f, 90f);
        Student4.Charm = (int)Random.Range(50f, 70f);

        //student5：向前进
        Student5 = GameObject.Find("Student5").GetComponent<Student>();
        Student5.stu_name = "向前进";
        Student5.sex = "男";
        Student5.Chinese = (int)Random.Range(50f, 70f);
        Student5.Math = (int)Random.Range(50f, 70f);
        Student5.English = (int)Random.Range(50f, 70f);
        Student5.Creativity = (int)Random.Range(70f, 90f);
        Student5.Art = (int)Random.Range(50f, 70f);
        Student5.Charm = (int)Random.Range(50f, 70f);

        //student6：钱多多
        Student6 = GameObject.Find("Student6").GetComponent<Student>();
        Student6.stu_name = "钱多多";
        Student6.sex = "女";
        Student6.Chinese = (int)Random.Range(50f, 70f);
        Student6.Math = (int)Random.Range(50f, 70f);
        Student6.English = (int)Random.Range(50f, 70f);
        Student6.Creativity = (int)Random.Range(60f, 80f);
        Student6.Art = (int)Random.Range(70f, 90f);
        Student6.Charm = (int)Random.Range(60f, 80f);
    }

    /// <summary>
    /// Hard-mode setup on the same six objects. Every stat is rolled from 20 to 60, which truncates
    /// to 20–59 except on an exact 60 draw. The fourth student's Charm is the exception, rolled
    /// from 50 to 70.
    /// </summary>
    public void setHardStudent() {
        //student1：无礼蒋
        Student1 = GameObject.Find("Student1").GetComponent<Student>();
        Student1.stu_name = "无礼蒋";
        Student1.sex = "男";
        Student1.Chinese = (int)Random.Range(20f,60f);
        Student1.Math = (int)Random.Range(20f, 60f);
        Student1.English = (int)Random.Range(20f, 60f);
        Student1.Creativity = (int)Random.Range(20f, 60f);
        Student1.Art = (int)Random.Range(20f, 60f);
        Student1.Charm = (int)Random.Range(20f, 60f);

        //student2：刘氓
        Student2 = GameObject.Find("Student2").GetComponent<Student>();
        Student2.stu_name = "刘氓";
        Student2.sex = "男";
        Student2.Chinese = (int)Random.Range(20f, 60f);
        Student2.Math = (int)Random.Range(20f, 60f);
        Student2.English = (int)Random.Range(20f, 60f);
        Student2.Creativity =( int)Random.Range(20f, 60f);
        Student2.Art = (int)Random.Range(20f, 60f);
        Student2.Charm = (int)Random.Range(20f, 60f);

        //student3：王美丽
        Student3 = GameObject.Find("Student3").GetComponent<Student>();
        Student3.stu_name = "王美丽";
        Student3.sex = "女";
        Student3.Chinese = (int)Random.Range(20f, 60f);
        Student3.Math = (int)Random.Range(20f, 60f);
        Student3.English = (int)Random.Range(20f, 60f);
        Student3.Creativity = (int)Random.Range(20f, 60f);
        Student3.Art = (int)Random.Range(20f, 60f);
        Student3.Charm = (int)Random.Range(20f, 60f);

        //student4：吴所未
        Student4 = GameObject.Find("Student4").GetComponent<Student>();
        Student4.stu_name = "吴所未";
        Student4.sex = "女";
        Student4.Chinese = (int)Random.Range(20f, 60f);
        Student4.Math = (int)Random.Range(20f, 60f);
        Student4.English = (int)Random.Range(20f, 60f);
        Student4.Creativity = (int)Random.Range(20f, 60f);
        Student4.Art = (int)Random.Range(20f, 60f);
        Student4.Charm = (int)Random.Range(50f, 70f);

        //student5：王恶霸
        Student5 = GameObject.Find("Student5").GetComponent<Student>();
        Student5.stu_name = "王恶霸";
        Student5.sex = "男";
        Student5.Chinese = (int)Random.Range(20f, 60f);
        Student5.Math = (int)Random.Range(20f, 60f);
        Student5.English = (int)Random.Range(20f, 60f);
        Student5.Creativity = (int)Random.Range(20f, 60f);
        Student5.Art = (int)Random.Range(20f, 60f);
        Student5.Charm = (int)Random.Range(20f, 60f);

        //student6：曾快乐
        Student6 = GameObject.Find("Student6").GetComponent<Student>();
        Student6.stu_name = "曾快乐";
        Student6.sex = "女";
        Student6.Chinese = (int)Random.Range(20f, 60f);
        Student6.Math = (int)Random.Range(20f, 60f);
        Student6.English = (int)Random.Range(20f, 60f);
        Student6.Creativity = (int)Random.Range(20f, 60f);
        Student6.Art = (int)Random.Range(20f, 60f);
        Student6.Charm = (int)Random.Range(20f, 60f);
    }
}
