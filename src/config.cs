/*
 * Central store of tuning numbers and display texts, held in public static fields, so any class
 * reads them as config.Name and can change them at runtime. Probability groups pair a ceiling, a
 * Hard divisor and a four-entry weight array. For the weekly random events, BaseEvent turns a
 * group into a percent as ceiling·exp(−AbilityDotWeight(weights)/Hard). The texts are passed to
 * DialogBox.Run or put on BaseEvent.MessageQueue.
 */
using UnityEngine;
public class config
{
    public config()
    {

    }

    public static int DevelopIdeaMaxTimes = 15;     // 最多发展十五次自动失败
    public static int GoodIdeaPercentage = 85;     // 发展选题时可得到很棒的idea的概率
    public static int MaxTopicNum = 10;        // 最多同时有十个选题
    /// <summary>
    /// Weekly percent for a healthy player to fall sick: Random.Range(0, 100) &lt; 5 passes on 0–4.
    /// </summary>
    public static int SickPercentage = 5;
    /// <summary>
    /// The exam reminder fires once the countdown first drops below this; from 380 in steps of 7
    /// that happens at 114.
    /// </summary>
    public static int RemindExamDays = 120;

    /// <summary>
    /// Copied into Exam.RemainExamDays when Exam is first used, so a later change here does not
    /// move a running countdown.
    /// </summary>
    public static int ExamDate = 380; // qualify exam due day 
    /// <summary>
    /// Also copied once into Exam. A first failure restarts the countdown from here, reaching the
    /// exam window at −1 after 28 weekly steps.
    /// </summary>
    public static int MakeUpExamDate = 195;
    public static int LevelupExp = 20;
    public static int LevelAssignAbility = 20;

    /// <summary>
    /// The Develop, SubmitPaper, ReadPaper, MentorChat and MentorUnderstand groups use the same
    /// ceiling, Hard and weights layout as the weekly events below, but with a ceiling of 1000
    /// instead of 5.
    /// </summary>
    public static double DevelopIdeaMaxPercentage = 1000;      // 消息盒子显示的最大概率
    public static double DevelopIdeaHard = 250;              // 越小论文成功的概率衰减越快
    /// <summary>
    /// Every weight array in this class has four entries, like the arrays BaseEvent passes to
    /// StatusController.AbilityDotWeight.
    /// </summary>
    public static double[] DevelopIdeaWeight = { 5, 1, 3, 2 };

    public static double DevelopPreMaxPercentage = 1000;
    public static double DevelopPreHard = 250;
    public static double[] DevelopPreWeight = { 6, 1, 1, 3 };

    public static double DevelopMajorMaxPercentage = 1000;
    public static double DevelopMajorHard = 250;
    public static double[] DevelopMajorWeight = { 5, 4, 0, 3 };

    public static double SubmitPaperMaxPercentage = 1000;
    public static double SubmitPaperHard = 4;
    public static double[] SubmitPaperWeight = { 5, 1, 6, 4 };

    /// <summary>
    /// Fourteen days is two of the 7-day steps that EventStart advances time by.
    /// </summary>
    public static int SubmitDays = 14;

    public static double ReadPaperMaxPercentage = 1000;
    public static double ReadPaperHard = 0.75;
    public static double[] ReadPaperWeight = { 4, 2, 3, 3 };

    /// <summary>
    /// The MentorChat values are identical to the ReadPaper group's ceiling, Hard and weights.
    /// </summary>
    public static double MentorChatMaxPercentage = 1000;
    public static double MentorChatHard = 0.75;
    public static double[] MentorChatWeight = { 4, 2, 3, 3 };

    public static double MentorUnderstandMaxPercentage = 1000;
    public static double MentorUnderstandHard = 2;
    public static double[] MentorUnderstandWeight = { 4, 2, 8, 2 };

    /// <summary>
    /// Raising the fourth entry of the ability score by one adds 8 to the shower dot product; with
    /// Hard 1 that multiplies the shower chance by e^−8.
    /// </summary>
    public static double[] ShowerWeight = { 2, 1, 2, 8 };
    /// <summary>
    /// With Hard 1, each point of dot product divides the chance by e ≈ 2.72: 5 at 0, about 1.84 at
    /// 1.
    /// </summary>
    public static double ShowerHard = 1;
    /// <summary>
    /// The random weekly events use a 5% ceiling, which ability scales down.
    /// </summary>
    public static double ShowerMaxPercentage = 5;

    public static double[] LabRuinWeight = { 2, 1, 1, 8 };
    public static double LabRuinHard = 1;
    /// <summary>
    /// LabRuin, Quarrel and ExperimentIdea share Shower's ceiling of 5 and Hard of 1, so their
    /// weights are all that sets them apart.
    /// </summary>
    public static double LabRuinPercentage = 5;

    public static double[] QuarrelWeight = { 2, 1, 2, 7 };
    public static double QuarrelHard = 1;
    public static double QuarrelPercentage = 5;

    /// <summary>
    /// Same weights as Quarrel, so these two chances always move together with ability.
    /// </summary>
    public static double[] ExperimentIdeaWeight = { 2, 1, 2, 7 };
    public static double ExperimentIdeaHard = 1;
    public static double ExperimentIdeaPercentage = 5;

    /// <summary>
    /// Flat percent for the lost-game roll after slacking off; BaseEvent applies no ability term to
    /// it.
    /// </summary>
    public static int LoseGamePercentage = 5;

    /// <summary>
    /// Shown by Dormitory.Interact when the dormitory opens.
    /// </summary>
    public static string DormitoryIntro = "The dormitory provides an environment conducive to both relaxation and focused study." +
        "You can dedicate time to and engaging in academic pursuits.\n";
    /// <summary>
    /// Shown by SlackOff.Action.
    /// </summary>
    public static string AfterSlackOff = "After you have slack off for a while, you felt encouraged and regained hope to continue your work.\n";
    /// <summary>
    /// Success and failure text pairs follow for paper reading, mentor chats, mentor checks,
    /// submissions and the three development stages.
    /// </summary>
    public static string ReadPaperGetIdea = "After diligently reading the literature and scratching your head for countless hours, you came up with an idea!\n";
    public static string ReadPaperGetNothing = "Although you worked very hard,after digging through the paper, you still find nothing.\n";
    public static string MentorChatGetIdea = "Under the mentor's guidance, the doctoral student's mind opens up to new possibilities. " +
        "Inspired, they embark on their research journey with a fresh and creative idea. The academic pursuit takes an exciting turn.\n";
    public static string MentorCharGetNothing = "Despite the lack of immediate inspiration, the mentor's advice encourages the doctoral student " +
        "to persevere in their research journey. The path may be challenging, but the potential for a breakthrough remains.\n";
    /// <summary>
    /// The laboratory, mentor, exam-site and submission-place intros follow.
    /// </summary>
    public static string LaboratoryIntro = "The laboratory is where you need to study or work pretty hard struglling for phD degree during your academic career, please check your to-do list.\n";

    public static string MentorIntro = "For a PhD student, the mentor will have a huge impact on his/her career, both in terms of academic guidance and daily life.\n";

    public static string ExamSpotIntro = "The test site includes designated areas for various sections, ensuring a conducive environment for examination.\n";

    public static string MentorCheckBadIdea = "Your mentor doesn't think your ideas are innovative enough to move forward.\n";
    public static string MentorCheckGoodIdea = "Your mentor praises your idea as being very innovative and encourages you to move forward with it," +
        " which means that your mentor is very positive about the idea's prospects.\n";
    public static string MentorDoNotKnow = "Sadly, maybe your mentor can't understand your idea.\n";

    public static string SubmitPaperPlaceIntro = "You can submit your paper here, but it will take some time" +
        " for us to review it and the results will be emailed to you.\n";
    public static string SubmitPaper = "You have successfully submitted your paper, please be patient and wait for the review result.\n";
    public static string SubmitSuccess = "Congratulations! Your paper has been successfully accepted for publication." +
        "You are now one step closer to graduation.\n";
    public static string SubmitFailure = "We regret to inform you that your paper submission has not been accepted for publication. We appreciate your interest and effort, and encourage you to consider revisions or explore other suitable venues for your work. Thank you for your submission.\n";

    public static string DevelopIdeaSuccess = "Great! You obtained encouraging results in the preliminary study, " +
        "indicating the feasibility of your approach and warranting further investigation on a larger scale.\n";
    public static string DevelopIdeaFail = "Don't give up.Your preliminary research did not achieve success as anticipated," +
        " but you have identified the fundamental reasons for the setbacks, guiding improvements for future endeavors.\n";
    public static string DevelopIdeaGiveUp = "Sadly, After careful evaluation, we recognize that" +
        " the preliminary research did not provide sufficient support, leading us to abandon this project in pursuit of" +
        " a more promising research direction.\n";

    public static string DevelopPreSuccess = "Great! Substantial progress has been made based on the preliminary work, " +
        "laying a solid foundation for future doctoral research.You successfully obtained significant major research outcomes.\n";
    public static string DevelopPreFail = "Don't give up. Due to a series of unforeseen issues, you were unable to" +
        " smoothly extend the outcomes of preliminary research into significant major results for the doctoral study.";

    public static string DevelopMajorSuccess = "Great. Your experimental results align with the theoretical expectations outlined in the literature," +
        " demonstrating the effectiveness of the proposed method and contributing substantive findings to further research in the relevant field.\n";
    public static string DevelopMajorFail = "Don't give up. Despite investing significant effort into the experiments," +
        " the results did not yield the anticipated success. Your encountered unforeseen challenges that impacted the quality and interpretability of the data.\n";

    #region sentence when display energy info
    /// <summary>
    /// Five texts ordered from energetic to exhausted.
    /// </summary>
    public static string EnergyInfoDialog0 = "You feel energetic.\n";
    public static string EnergyInfoDialog1 = "You feel slightly weary.\n";
    public static string EnergyInfoDialog2 = "You feel fatigued.";
    public static string EnergyInfoDialog3 = "You feel very tired.";
    public static string EnergyInfoDialog4 = "You feel exhausted.";
    #endregion

    #region  sickness
    /// <summary>
    /// Used by Sickness.SicknessText for rank 0 and for rank 1 outside the cold and heat months.
    /// </summary>
    public static string SicknessDiscomfort = "You're experiencing some discomfort in your body, " +
        "feeling a bit unwell overall. It's not anything major, just a general sense of not feeling quite right physically.\n";
    public static string SicknessHeadache = "You've got a headache, a slight ache in your head. Taking it easy and hoping it passes soon.\n";
    /// <summary>
    /// Rank 1 in months 4–5 and 9–10.
    /// </summary>
    public static string SicknessCold = "You've caught a cold, with sniffles and a sore throat. Taking rest and fluids to feel better soon.\n";
    /// <summary>
    /// Rank 1 in months 6–8.
    /// </summary>
    public static string SicknessHeat = "You suffered from heat exhaustion, feeling a bit dizzy and sick.Taking it easy and hoping it passes soon.\n";
    /// <summary>
    /// Rank 2 picks this or the accident text with equal chance.
    /// </summary>
    public static string SicknessBrainDeath = "You've fallen seriously ill, facing a challenging health condition. " +
        "Seeking proper treatment and support to navigate through this difficult time.\n";
    public static string SicknessTrafficAccident = "Due to a car accident and subsequent fracture, You're unable to work at the moment. \n";
    /// <summary>
    /// Enqueued by Sickness.UpdateSickStatus when the sickness countdown ends.
    /// </summary>
    public static string SicknessRecovery = "You've recovered from illness and you are now able to return to work. " +
        "Grateful for the support during my recovery period.\n";
    #endregion

    #region 
    /// <summary>
    /// Each text in this group is enqueued by the matching BaseEvent roll; LabRecovery is enqueued
    /// when the damage countdown ends.
    /// </summary>
    public static string ShowerIdeaEvent = "Got a sudden idea while taking a shower, " +
        "struck by inspiration unexpectedly during my bathing routine.\n";
    public static string LabRuinEvent = "Lab equipment damage occurred, halting experiments temporarily." +
        " Unable to proceed until repairs are made.\n";
    public static string LabRecovery = "Laboratory damages have been repaired, enabling us to resume experiments" +
        " and research activities as usual. Grateful for the swift restoration.\n";
    public static string QuarrelEvent = "Got into a disagreement with a classmate, but we're working to resolve it through discussion" +
        " and understanding each other's perspectives.\n";
    public static string ExperimentIdeaEvent = "During the experiment, a sudden spark of inspiration struck you unexpectedly." +
        " While conducting the experiment, an innovative idea emerged.\n";
    public static string LoseGameEvent = "Choosing to play computer games during breaks, but failing all the time makes you even" +
        " more exhausted.\n";
    #endregion

    /// <summary>
    /// Enqueued once per countdown by Exam.RemindExam.
    /// </summary>
    public static string RemindExam = "Don't forget, you have your doctoral qualifying exam coming up. Keep up the preparation and focus for success in this crucial milestone.\n";
    /// <summary>
    /// Enqueued in the week the exam window opens, if the exam has not been taken.
    /// </summary>
    public static string ExamNow = "You need to take the PhD qualifying exams now, otherwise you will not be able to continue your PhD studies.\n";
    /// <summary>
    /// Shown by Exam.TakeExam on a pass, together with 10 hope.
    /// </summary>
    public static string PassExam1 = "Congratulations on passing your PhD qualifying exams, it gives you a huge boost of confidence.\n";
    /// <summary>
    /// Shown on the first failure, when the make-up countdown restarts from MakeUpExamDate.
    /// </summary>
    public static string FailExam1 = "We regret to inform you that you did not pass the PhD qualifying examination and that you have an opportunity to" +
        " take a supplementary examination in six months' time.\n";
    /// <summary>
    /// Shown on the second failure, which also marks the exam as done, so no further exam notices
    /// appear.
    /// </summary>
    public static string FailExam2 = "You have failed the supplementary examination for your doctoral qualification and we regret to inform you " +
        "that you will have to drop out of your studies.\n";
    /// <summary>
    /// Shown by PrepareExam.Action.
    /// </summary>
    public static string PrepareExam = "In a crucial phase of their academic journey, the doctoral student prepares for the qualifying exam.\n";

    public static string IdeaRobbery = "You found similar ideas in the latest paper and hade no choice but to abandon the idea.\n";

}
