/*
 * Drives the DatingSim scene through text commands passed to Program.Run (load, wait, press,
 * click, move) and checks camera and player movement, dialog advance, the Validate cooldown,
 * choice panels, replies and mood icons, the puck stepping toward its targets, and the win and
 * loss endings. The helpers build on each other: OpenDialog loads the scene and waits for the
 * dialog, Validate presses then waits per step, ToChoice validates up to a set's panel, Answer
 * clicks one option, and Play chains these over consecutive sets.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DatingSimTests
{
    /// <summary>
    /// Fails with the command text as message when Program.Run returns false, so a rejected command
    /// is reported by name.
    /// </summary>
    static void Run(string line) => Assert.True(Program.Run(line), line);

    /// <summary>
    /// Positions are compared within 0.01 units rather than exactly, so small float differences
    /// after movement don't fail a check.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, actual + " is not " + expected);

    static DatingSim OpenDialog()
    {
        Run("load DatingSim");
        // Four seconds is ample: the camera test shows the dialog is absent at 2.3 seconds and
        // present at 2.4.
        Run("wait 4");
        return GameObject.Find("Dialog").GetComponent<DatingSim>();
    }

    static void Validate(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Run("press Validate");
            // Half a second per press keeps each press outside the Validate cooldown; the cooldown
            // test shows a second press 0.02 seconds later is ignored.
            Run("wait 0.5");
        }
    }

    /// <summary>Validates to the end of set n and checks its choice panel and focus.</summary>
    static GameObject ToChoice(DatingSim sim, int set)
    {
        // Presses needed to reach each set's panel, counted from the previous answer's reply, or
        // from the opening line for set 1. Set n reads position n−1, so set must be 1 to 5.
        Validate(new[] { 9, 7, 3, 7, 6 }[set - 1]);
        GameObject panel = new[] { sim.choice1, sim.choice2, sim.choice3, sim.choice4, sim.choice5 }[set - 1];
        GameObject focus = new[] { sim.buttonFocusChoice1, sim.buttonFocusChoice2, sim.buttonFocusChoice3, sim.buttonFocusChoice4, sim.buttonFocusChoice5 }[set - 1];
        Assert.True(panel.activeSelf);
        Assert.False(sim.textDialog.gameObject.activeSelf);
        // The set's focus button must be the event system's selected object once its panel opens.
        Assert.Same(focus, EventSystem.current.currentSelectedGameObject);
        return panel;
    }

    static void Answer(int set, int option)
    {
        // Option buttons are clicked by the name pattern Answer_Choice{set}_Option{option} under
        // Dialog, so renaming them in the scene breaks every answering test.
        Run($"click Dialog Answer_Choice{set}_Option{option}");
        Run("wait 0.5");
    }

    /// <summary>Answers each set with the given option, from the start, then validates the last answer.</summary>
    static DatingSim Play(params int[] options)
    {
        DatingSim sim = OpenDialog();
        // Sets are answered in order from 1, so options[0] answers set 1, and at most five options
        // fit ToChoice's tables.
        for (int set = 1; set <= options.Length; set++)
        {
            GameObject panel = ToChoice(sim, set);
            Answer(set, options[set - 1]);
            Assert.False(panel.activeSelf);
        }
        // The reply to the last answer is already showing; one more press reaches the line where
        // the ending tests read the result.
        Validate(1);
        return sim;
    }

    [Fact]
    public void CameraOpensTheDialogOneSecondAfterReachingItsTarget()
    {
        Run("load DatingSim");
        GameObject camera = GameObject.Find("Camera"), target = GameObject.Find("CameraTarget");
        Run("wait 1.5");
        // The camera is within 0.1 units of its target by 1.5 seconds; the two waits that follow
        // pin the dialog's appearance between 2.3 and 2.4 seconds.
        Assert.True(Vector3.Distance(camera.transform.position, target.transform.position) < 0.1f);
        Run("wait 0.8");
        Assert.Null(GameObject.Find("Dialog"));
        Run("wait 0.1");
        Assert.NotNull(GameObject.Find("Dialog"));
    }

    [Fact]
    public void HockeyPlayerSlidesToItsTargetAndStopsForGood()
    {
        Run("load DatingSim");
        GameObject flayer = GameObject.Find("Flayer"), target = GameObject.Find("FlayerTarget");
        Run("wait 2.5");
        Vector3 stop = flayer.transform.position;
        Assert.True(Vector3.Distance(stop, target.transform.position) < 0.1f);
        // Moving the target after arrival must not restart the slide: the player stays where it
        // first stopped.
        Run("move FlayerTarget 5 0 -1");
        Run("wait 1");
        Near(stop, flayer.transform.position);
    }

    [Fact]
    public void ValidateAdvancesTheDialogAndShowsWhoSpeaks()
    {
        DatingSim sim = OpenDialog();
        Assert.Equal("There they are. Facing each other for victory.", sim.textDialog.text);
        Validate(3);
        Assert.Equal("You better be prepared, you Puck !", sim.textDialog.text);
        // The fourth line is spoken by the player, so only its icon shows; the next line switches
        // to the puck with its basic sprite.
        Assert.True(sim.flayerIcon.activeSelf);
        Assert.False(sim.puckIcon.activeSelf);
        Validate(1);
        Assert.StartsWith("You are such a child", sim.textDialog.text);
        Assert.False(sim.flayerIcon.activeSelf);
        Assert.Same(sim.puckIconBasic, sim.puckIcon.GetComponent<UnityEngine.UI.Image>().sprite);
        Validate(5);
        Assert.True(sim.choice1.activeSelf);
        Assert.Same(sim.buttonFocusChoice1, EventSystem.current.currentSelectedGameObject);
    }

    [Fact]
    public void ValidateIsIgnoredWithinItsCooldownWhileAChoiceIsUpAndJustAfterAnAnswer()
    {
        DatingSim sim = OpenDialog();
        Run("press Validate");
        Run("wait 0.02");
        string second = sim.textDialog.text;
        // This second press falls 0.02 seconds after the first, inside the cooldown, so the text
        // must not change.
        Run("press Validate");
        Run("wait 0.02");
        Assert.Equal(second, sim.textDialog.text);
        Run("wait 0.5");
        Validate(8);
        Assert.True(sim.choice1.activeSelf);
        // A press while a choice panel is up leaves the panel open instead of skipping the choice.
        Validate(1);
        Assert.True(sim.choice1.activeSelf);
        Run("click Dialog Answer_Choice1_Option1");
        // A press right after clicking an answer is swallowed too; only a press after the cooldown
        // moves past the reply.
        Run("press Validate");
        Run("wait 0.02");
        Assert.StartsWith("YOU ARE SUCH A PERV'", sim.textDialog.text);
        Run("wait 0.5");
        Validate(1);
        Assert.Equal("Hey, can you move your nicely shaped body ?", sim.textDialog.text);
    }

    [Fact]
    public void AnswersSetTheReplyAndMoodAndGoodOnesCountAndStepThePuck()
    {
        DatingSim sim = OpenDialog();
        PaletDeplacement puck = sim.palet.GetComponent<PaletDeplacement>();
        ToChoice(sim, 1);
        Answer(1, 1);
        Assert.False(sim.choice1.activeSelf);
        Assert.True(sim.textDialog.gameObject.activeSelf);
        Assert.StartsWith("YOU ARE SUCH A PERV'", sim.textDialog.text);
        Assert.Same(sim.puckIconAngry, sim.puckIcon.GetComponent<UnityEngine.UI.Image>().sprite);
        // A bad answer leaves the count at 0 and the puck at the origin; the following good
        // answers raise the count and step the puck to target1, then target2.
        Assert.Equal(0, puck.goodChoice);
        Near(Vector3.zero, puck.transform.position);
        ToChoice(sim, 2);
        Answer(2, 1);
        Assert.Equal("Classic, but still sexy.", sim.textDialog.text);
        Assert.Equal(1, puck.goodChoice);
        Near(puck.target1.transform.position, puck.transform.position);
        ToChoice(sim, 3);
        Answer(3, 2);
        Assert.Same(sim.puckIconLove, sim.puckIcon.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Equal(2, puck.goodChoice);
        Near(puck.target2.transform.position, puck.transform.position);
    }

    [Fact]
    public void PuckStepsThroughItsThreeTargets()
    {
        Run("load DatingSim");
        PaletDeplacement puck = GameObject.Find("Puck").GetComponent<PaletDeplacement>();
        // target3 appears twice: a fourth moveToTarget call must leave the puck at target3.
        foreach (GameObject target in new[] { puck.target1, puck.target2, puck.target3, puck.target3 })
        {
            puck.moveToTarget();
            // 0.6 seconds lets one step finish, the same wait the ending tests use before checking
            // target3.
            Run("wait 0.6");
            Near(target.transform.position, puck.transform.position);
        }
    }

    [Fact]
    public void ThreeGoodAnswersWinAtTheFifthSet()
    {
        // By the test's name, this sequence gives its third good answer only at set 5, after which
        // the win line shows and the puck reaches target3.
        DatingSim sim = Play(2, 2, 1, 2, 2);
        Assert.StartsWith("Oh You shoot me in the heart", sim.textDialog.text);
        Run("wait 0.6");
        Near(sim.palet.GetComponent<PaletDeplacement>().target3.transform.position, sim.palet.transform.position);
    }

    [Fact]
    public void ThreeGoodAnswersByTheThirdSetWinAtOnce()
    {
        DatingSim sim = OpenDialog();
        ToChoice(sim, 1);
        Answer(1, 3);
        ToChoice(sim, 2);
        Answer(2, 3);
        ToChoice(sim, 3);
        Answer(3, 1);
        // After the third good answer the puck is at target2; the next press brings the win line
        // and the final step, so set 4 is never shown.
        Near(sim.palet.GetComponent<PaletDeplacement>().target2.transform.position, sim.palet.transform.position);
        Validate(1);
        Assert.StartsWith("Oh You shoot me in the heart", sim.textDialog.text);
        Run("wait 0.6");
        Near(sim.palet.GetComponent<PaletDeplacement>().target3.transform.position, sim.palet.transform.position);
    }

    [Fact]
    public void OtherwiseTheFifthAnswerLosesFadesAndReloads()
    {
        DatingSim sim = Play(1, 2, 3, 2, 1);
        Assert.StartsWith("You disgust me", sim.textDialog.text);
        // After the loss line a fade is drawn: some alpha shows by 3 seconds, and by 4 the scene
        // has reloaded with a new Puck, no dialog and no fade.
        Run("wait 3");
        Assert.True(GUI.drawnAlpha > 0);
        Run("wait 1");
        Assert.Null(GameObject.Find("Dialog"));
        Assert.Equal(0f, GUI.drawnAlpha);
        Assert.NotSame(sim.palet, GameObject.Find("Puck"));
    }
}
