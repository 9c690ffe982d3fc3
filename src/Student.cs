using UnityEngine;

public class Student : MonoBehaviour {
    public string stu_name;
    public string sex;
    private UILabel text_Name;

    public int Chinese;//语文
    public int Math;//数学
    public int English;//英语
    public int Charm;//魅力
    public int Creativity;//创造力
    public int Art;//文学素养
    public float person_Grade;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        text_Name = gameObject.GetComponent<Transform>().FindChild("text_Name").gameObject.GetComponent<UILabel>();
        text_Name.text = stu_name;
        person_Grade = (Chinese + Math + English) / 3f;
	}
    public void abilityInfluence() {
        // Weekly gain is trait/30, truncated: a trait of 59 adds 1, below 30 adds nothing.
        Chinese = Art / 30 + Chinese;
        Math = Creativity / 30 + Math;
        English = Charm / 30 + English;
    }
}
