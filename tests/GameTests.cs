/*
 * Drives the game through Program.Command as a player would and checks label texts, the scripts'
 * fields and standard output. xUnit makes a new instance for each test, so the constructor
 * rebuilds scene 0 before every test. The helpers look objects up with GameObject.Find, which
 * finds only objects active in the hierarchy, so Shown means visible and the Text helpers fail on
 * a hidden object. Some tests set fields directly to reach a case, such as low energy or the last
 * week, before running a command.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene, the clock and standard output are shared, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests() => Program.Start();

    static gameData Data => GameObject.Find("Main Camera").GetComponent<gameData>();
    static Student Student(int n) => GameObject.Find("Student" + n).GetComponent<Student>();
    static Teacher Teacher => GameObject.Find("Teacher").GetComponent<Teacher>();
    static string Text(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
    /// <summary>
    /// The parent must be visible, but the child is found by Transform.Find whatever its state.
    /// </summary>
    static string Text(string parent, string child) => GameObject.Find(parent).transform.Find(child).GetComponent<UILabel>().text;
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// The text Command returns is dropped; tests read the scene instead.
    /// </summary>
    static void Run(params string[] commands) => Array.ForEach(commands, c => Program.Command(c));

    /// <summary>
    /// Captures only what is written to Console, such as the ad and rank calls, not the text
    /// Command returns; finally puts the console back even if a command throws.
    /// </summary>
    static string Output(params string[] commands)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // Chinese, Math, English, Creativity, Art and Charm of each student in setStudent: min, max.
    static readonly int[][] normalRanges =
    {
        new[] { 70, 80, 60, 70, 60, 70, 40, 70, 50, 70, 50, 70 },
        new[] { 50, 70, 60, 80, 50, 70, 50, 70, 50, 70, 80, 90 },
        new[] { 50, 70, 50, 70, 50, 70, 50, 70, 50, 70, 80, 90 },
        new[] { 60, 70, 60, 70, 60, 80, 50, 70, 80, 90, 50, 70 },
        new[] { 50, 70, 50, 70, 50, 70, 70, 90, 50, 70, 50, 70 },
        new[] { 50, 70, 50, 70, 50, 70, 60, 80, 70, 90, 60, 80 },
    };

    [Fact]
    public void BeginNormalGame()
    {
        Run("UI Root BeginGame");
        string[] names = { "蒋道礼", "毕夏", "于诗画", "向欣欣", "向前进", "钱多多" };
        for (int i = 0; i < 6; i++)
        {
            var s = Student(i + 1);
            Assert.Equal(names[i], Text("Student" + (i + 1), "text_Name"));
            int[] scores = { s.Chinese, s.Math, s.English, s.Creativity, s.Art, s.Charm };
            // Pair k of a row is the inclusive range of score k, e.g. Student1's Chinese must lie
            // in 70..80.
            for (int k = 0; k < 6; k++) Assert.InRange(scores[k], normalRanges[i][2 * k], normalRanges[i][2 * k + 1]);
        }
        Assert.Equal(0, Data.mode);
        Assert.False(Shown("UI_Begin"));
    }

    [Fact]
    public void BeginHardGame()
    {
        Run("UI Root BeginHardGame");
        string[] names = { "无礼蒋", "刘氓", "王美丽", "吴所未", "王恶霸", "曾快乐" };
        for (int i = 0; i < 6; i++) Assert.Equal(names[i], Text("Student" + (i + 1), "text_Name"));
        Assert.Equal(1, Data.mode);
        Assert.False(Shown("UI_Begin"));
    }

    [Fact]
    public void WeeklyScreenShowsWeekEnergyAndAverages()
    {
        Run("UI Root BeginGame");
        Assert.Equal("第1周", Text("weekTime"));
        Assert.Equal("100/100", Text("EnergyNum"));
        Assert.Equal(1f, GameObject.Find("EnergyFill").GetComponent<UISprite>().fillAmount);
        float sum = 0;
        for (int i = 1; i <= 6; i++)
        {
            var s = Student(i);
            // Each label shows the mean of the three school subjects with one decimal.
            Assert.Equal(((s.Chinese + s.Math + s.English) / 3f).ToString("#0.0"), Text("avg (" + i + ")"));
            sum += s.person_Grade;
        }
        Assert.Equal("平均分：" + (sum / 6).ToString("#0.0"), Text("Average"));
    }

    [Fact]
    public void AverageKeepsItsFraction()
    {
        Run("UI Root BeginGame");
        (Student(1).Chinese, Student(1).Math, Student(1).English) = (70, 70, 71);
        Run("wait 0");
        Assert.Equal("70.3", Text("avg (1)"));
    }

    [Fact]
    public void StudentCardShowsAndCloses()
    {
        Run("UI Root BeginGame", "UI Root/Student2/button showStudent_Information");
        var s = Student(2);
        Assert.Equal("姓名：毕夏", Text("name"));
        Assert.Equal("性别：男", Text("sex"));
        string[] grades = { "语文：" + s.Chinese, "数学：" + s.Math, "英语：" + s.English, "魅力：" + s.Charm, "创造：" + s.Creativity, "艺术：" + s.Art };
        string[] labels = { "Chinese", "Math", "English", "Charm", "Creativity", "Art" };
        for (int k = 0; k < 6; k++) Assert.Equal(grades[k], Text("Grade", labels[k]));
        // Walking the path matters because several objects are named num and GameObject.Find would
        // return only the first.
        for (int k = 0; k < 3; k++) Assert.Equal("指导+1", GameObject.Find("Grade").transform.Find(labels[k]).Find("teach").Find("num").GetComponent<UILabel>().text);
        Run("UI Root closeStudent_Information");
        Assert.False(Shown("stu_Information"));
    }

    [Fact]
    public void TeachingRaisesTheSubjectAndCostsTen()
    {
        Run("UI Root BeginGame", "UI Root/Student3/button showStudent_Information");
        int chinese = Student(3).Chinese;
        Run("UI Root/stu_Information/Grade/Chinese/teach addScore");
        // The gain is the teacher's subject over ten with integer division; the teacher starts at
        // 10, so it is 1, which is why chinese + 1 is expected below.
        Assert.Equal(chinese + Teacher.Chinese / 10, Student(3).Chinese);
        Assert.Equal("90/100", Text("EnergyNum"));
        Assert.Equal("精力-10", Text("showInformation"));
        Run("wait 1");
        Assert.Equal("", Text("showInformation"));

        // With 5 and then 0 energy, below the cost of 10, the score must stay at chinese + 1 and
        // the refusal is shown.
        Data.Energy = 5;
        Run("UI Root/stu_Information/Grade/Chinese/teach addScore");
        Assert.Equal(chinese + 1, Student(3).Chinese);
        Assert.Equal("精力不足", Text("showInformation"));
        Run("wait 1");

        Data.Energy = 0;
        Run("UI Root/stu_Information/Grade/Chinese/teach addScore");
        Assert.Equal(chinese + 1, Student(3).Chinese);
        Assert.Equal("精力不足", Text("showInformation"));
    }

    [Fact]
    public void EncouragingRaisesTheAbilityAndCostsFive()
    {
        Run("UI Root BeginGame", "UI Root/Student4/button showStudent_Information");
        int art = Student(4).Art;
        Run("UI Root/stu_Information/Grade/Art/teach addScore");
        Assert.Equal(art + 3, Student(4).Art);
        Assert.Equal(95, Data.Energy);
        Assert.Equal("精力-5", Text("showInformation"));
    }

    [Fact]
    public void TeacherLearnsForFiftyEnergyTwiceAWeek()
    {
        // Each lesson costs 50 and adds 5: 100 energy pays for two, so the third click is refused
        // with Math at 20.
        Run("UI Root BeginGame", "UI Root learnMath");
        Assert.Equal(15, Teacher.Math);
        Assert.Equal(50, Data.Energy);
        Assert.Equal("精力-50", Text("showInformation (1)"));
        Run("UI Root learnMath", "UI Root learnMath");
        Assert.Equal(20, Teacher.Math);
        Assert.Equal("精力不足", Text("showInformation (1)"));
    }

    [Fact]
    public void TeacherCardShowsAndCloses()
    {
        Run("UI Root BeginGame", "UI Root show_teacherinfo");
        Assert.Equal(new[] { "语文：10", "数学：10", "英语：10" }, new[] { Text("TeacherInfo", "Chinese"), Text("TeacherInfo", "Math"), Text("TeacherInfo", "English") });
        Run("UI Root learnChinese");
        Assert.Equal("语文：15", Text("TeacherInfo", "Chinese"));
        Run("UI Root close_teacherinfo");
        Assert.False(Shown("TeacherInfo"));
    }

    [Fact]
    public void RankingShowsTheFiveClassesAndTheyGrow()
    {
        Run("UI Root BeginGame", "UI Root show_rankinfo");
        Assert.Equal(Data.Average.ToString("#0.0"), Text("class1num"));
        float[] start = new float[5];
        // Inclusive ranges for classes 2 to 5: class i uses entries 2i-4 and 2i-3, e.g. class 2
        // 60..70 and class 5 40..50.
        float[] ranges = { 60, 70, 40, 70, 60, 65, 40, 50 };
        for (int i = 2; i <= 5; i++)
        {
            start[i - 1] = float.Parse(Text("class" + i + "num"));
            Assert.InRange(start[i - 1], ranges[2 * i - 4], ranges[2 * i - 3]);
        }
        Run("UI Root close_rankinfo");
        Assert.False(Shown("RankInfo"));
        // Two lessons spend all energy so nextWeek is let through; after the week each other class
        // must have grown.
        Run("UI Root learnMath", "UI Root learnMath", "UI Root nextWeek", "UI Root show_rankinfo");
        for (int i = 2; i <= 5; i++) Assert.True(float.Parse(Text("class" + i + "num")) > start[i - 1]);
    }

    [Fact]
    public void HelpClosesTheOtherPanels()
    {
        Run("UI Root BeginGame", "UI Root show_rankinfo", "UI Root show_myinfo");
        Assert.True(Shown("Helpinfo"));
        Assert.False(Shown("RankInfo"));
        Run("UI Root close_myinfo");
        Assert.False(Shown("Helpinfo"));
    }

    [Fact]
    public void NextWeekNeedsTheEnergySpent()
    {
        // A lesson and an encouragement leave 45 energy, which is refused; at 4 energy the week
        // advances.
        Run("UI Root BeginGame", "UI Root learnMath", "UI Root/Student1/button showStudent_Information",
            "UI Root/stu_Information/Grade/Art/teach addScore", "UI Root nextWeek");
        Assert.True(Shown("CannotNext"));
        Assert.Equal("第1周", Text("weekTime"));
        Run("UI Root close_CannotNext");
        Assert.False(Shown("CannotNext"));

        Data.Energy = 4;
        var before = new int[6, 3];
        for (int i = 0; i < 6; i++) (before[i, 0], before[i, 1], before[i, 2]) = (Student(i + 1).Chinese, Student(i + 1).Math, Student(i + 1).English);
        Run("UI Root nextWeek");
        Assert.Equal("第2周", Text("weekTime"));
        Assert.Equal("100/100", Text("EnergyNum"));
        for (int i = 0; i < 6; i++)
        {
            var s = Student(i + 1);
            // Each school subject grows by an ability over 30 with integer division, e.g. Art 65
            // adds 2 to Chinese; abilities are read after the week.
            Assert.Equal(before[i, 0] + s.Art / 30, s.Chinese);
            Assert.Equal(before[i, 1] + s.Creativity / 30, s.Math);
            Assert.Equal(before[i, 2] + s.Charm / 30, s.English);
        }
    }

    [Fact]
    public void GameEndsAfterWeekFifteenAndSendsTheRank()
    {
        // Program.Start rebuilds the scene for the second mode, since the constructor ran only
        // once; each mode sends its own code.
        foreach (var (begin, code) in new[] { ("BeginGame", 189), ("BeginHardGame", 190) })
        {
            Program.Start();
            Run("UI Root " + begin, "UI Root learnMath", "UI Root learnMath");
            // Set to the last week so the next nextWeek ends the game.
            Data.weekTime = 15;
            string output = Output("UI Root nextWeek");
            Assert.True(Shown("UI_GameOver"));
            Assert.Equal(Data.Average.ToString("#0.0"), Text("gameover_text"));
            // The average goes through the default ToString here, as string.Join does for
            // ExternalCall's arguments.
            Assert.Contains("ExternalCall Set4399rank(" + code + ", " + Data.Average + ")", output);
        }
    }

    [Fact]
    public void ShowRankSendsTheRank()
    {
        Run("UI Root BeginGame");
        Assert.Contains("ExternalCall Set4399rank(189, " + Data.Average + ")", Output("UI Root Show4399rank"));
    }

    [Fact]
    public void GameOverStartsAgain()
    {
        // Here nextWeek just advances a week; GameOver is then called directly and must bring back
        // the start screen with week 1 and full energy.
        Run("UI Root BeginGame", "UI Root learnMath", "UI Root learnMath", "UI Root nextWeek", "UI Root GameOver");
        Assert.True(Shown("UI_Begin"));
        Assert.Equal("第1周", Text("weekTime"));
        Assert.Equal("100/100", Text("EnergyNum"));
    }

    [Fact]
    public void AdIsAskedForAndItsPanelsOpenAndClose()
    {
        // Works from the start screen, with no game begun.
        Assert.Contains("Advertisement.Show", Output("UI Root Play4399AD"));
        Run("UI Root show_AdInfo");
        Assert.True(Shown("AdInfo"));
        Run("UI Root close_AdInfo");
        Assert.False(Shown("AdInfo"));
        Run("UI Root Hide_ADIcon");
        Assert.False(Shown("PlayAD"));
    }

    [Fact]
    public void AddEnergyAddsTen()
    {
        // AddEnergy is on gameData, so the path is the camera; 100 + 10 shows as 110/100, past the
        // maximum.
        Run("Main Camera AddEnergy");
        Assert.Equal("110/100", Text("EnergyNum"));
    }

    [Fact]
    public void CommandsThatCannotBeFollowedAreRefused()
    {
        // One per refusal: a path with a missing step, a teach button that exists but sits in the
        // hidden card, and a method no script on UI Root has as public and parameterless.
        Assert.Equal("no object UI Root/nothing\n", Program.Command("UI Root/nothing addScore"));
        Assert.Equal("UI Root/stu_Information/Grade/Art/teach is not active\n", Program.Command("UI Root/stu_Information/Grade/Art/teach addScore"));
        Assert.Equal("UI Root has no method cleanInfo\n", Program.Command("UI Root cleanInfo"));
    }
}
