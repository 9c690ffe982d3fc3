/*
 * Sits on a button whose parent is named after a stat, and spends energy to raise that stat for
 * the student shown in the info panel. addScore tries the grade subjects first (cost 10, gain the
 * teacher's skill divided by 10), then the abilities (cost 5, gain 3). The parent's name decides
 * which branch, if any, applies. Each spend shows a message that cleanInfo blanks one second
 * later.
 */
using UnityEngine;

public class teach : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void addScore()
    {
        // Energy is saved first, so an unchanged value afterwards means nothing was spent. With 8
        // energy, a Charm button raises Charm by 3 and leaves 3, while a Chinese button spends
        // nothing and shows the shortage message. With 12 energy, a Chinese button leaves 2, and
        // the later 5 check fails.
        int energy = GameObject.Find("Main Camera").GetComponent<gameData>().Energy;
        if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy > 0)
        {
            if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy >= 10)
            {
                plusGrade();
            }
            if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy >= 5)
            {
                plusAbility();
            }
        }
        if (GameObject.Find("Main Camera").GetComponent<gameData>().Energy == energy)
        {
            GameObject.Find("showInformation").GetComponent<UILabel>().text = "精力不足";
            Invoke("cleanInfo", 1);
        }
    }

    /// <summary>
    /// Deducts the grade-lesson cost. addScore already checked that Energy is at least 10, so
    /// energy does not drop below 0 here.
    /// </summary>
    void Influence()
    {
        GameObject.Find("Main Camera").GetComponent<gameData>().Energy = GameObject.Find("Main Camera").GetComponent<gameData>().Energy - 10;
        GameObject.Find("showInformation").GetComponent<UILabel>().text = "精力-10";
        Invoke("cleanInfo", 1);
    }

    void encourage_Influence()
    {
        GameObject.Find("Main Camera").GetComponent<gameData>().Energy = GameObject.Find("Main Camera").GetComponent<gameData>().Energy - 5;
        GameObject.Find("showInformation").GetComponent<UILabel>().text = "精力-5";
        Invoke("cleanInfo", 1);
    }

    void cleanInfo()
    {
        GameObject.Find("showInformation").GetComponent<UILabel>().text = string.Empty;
    }

    /// <summary>
    /// The gain uses integer division: a Chinese skill of 25 adds 2 and 30 adds 3. Below 10, a
    /// lesson still costs 10 energy but adds nothing.
    /// </summary>
    void plusGrade()
    {
        //教语文
        if (gameObject.GetComponent<Transform>().parent.name == "Chinese")
        {
            // The student is taken from the panel's current selection, so a button acts on
            // whichever student was shown last.
            string stu_name = GameObject.Find("UI Root").GetComponent<showInformation_stu>().getobjectname();
            int pls = GameObject.Find("Teacher").GetComponent<Teacher>().Chinese / 10;
            GameObject.Find(stu_name).GetComponent<Student>().Chinese = GameObject.Find(stu_name).GetComponent<Student>().Chinese + pls;
            Influence();

        }
        if (gameObject.GetComponent<Transform>().parent.name == "Math")
        {
            string stu_name = GameObject.Find("UI Root").GetComponent<showInformation_stu>().getobjectname();
            int pls = GameObject.Find("Teacher").GetComponent<Teacher>().Math / 10;
            GameObject.Find(stu_name).GetComponent<Student>().Math = GameObject.Find(stu_name).GetComponent<Student>().Math + pls;
            Influence();


        }
        //教英语
        if (gameObject.GetComponent<Transform>().parent.name == "English")
        {
            string stu_name = GameObject.Find("UI Root").GetComponent<showInformation_stu>().getobjectname();
            int pls = GameObject.Find("Teacher").GetComponent<Teacher>().English / 10;
            GameObject.Find(stu_name).GetComponent<Student>().English = GameObject.Find(stu_name).GetComponent<Student>().English + pls;
            Influence();

        }

    }

    /// <summary>
    /// Ability lessons add a flat 3, whatever the teacher's skill, and cost 5 energy through
    /// encourage_Influence.
    /// </summary>
    void plusAbility()
    {
        //魅力
        if (gameObject.GetComponent<Transform>().parent.name == "Charm")
        {
            string stu_name = GameObject.Find("UI Root").GetComponent<showInformation_stu>().getobjectname();
            GameObject.Find(stu_name).GetComponent<Student>().Charm = GameObject.Find(stu_name).GetComponent<Student>().Charm + 3;
            encourage_Influence();


        }
        if (gameObject.GetComponent<Transform>().parent.name == "Creativity")
        {
            string stu_name = GameObject.Find("UI Root").GetComponent<showInformation_stu>().getobjectname();
            GameObject.Find(stu_name).GetComponent<Student>().Creativity = GameObject.Find(stu_name).GetComponent<Student>().Creativity + 3;
            encourage_Influence();

        }
        if (gameObject.GetComponent<Transform>().parent.name == "Art")
        {
            string stu_name = GameObject.Find("UI Root").GetComponent<showInformation_stu>().getobjectname();
            GameObject.Find(stu_name).GetComponent<Student>().Art = GameObject.Find(stu_name).GetComponent<Student>().Art + 3;
            encourage_Influence();
        }
    }
}
