/*
 * Runs a branching dialogue in which the text shown in textDialog is the only record of progress.
 * Each Validate press calls Change_Text, which finds the current line, replaces it with the next
 * one and swaps the speaker icon; at the end of each arc it hides the text and opens that arc's
 * choice panel. The public Answer_ methods handle a pick: they hide all panels, show the reply
 * and, on a good pick, raise goodChoice on the palet's PaletDeplacement and step it toward its
 * next target. Three good picks lead to the win line, and a fifth reply without them reloads the
 * scene after a fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class DatingSim : MonoBehaviour
{
    /// <summary>
    /// Shows the current line and also holds the dialogue state: Change_Text compares its text with
    /// the strings below, and does nothing while its object is inactive.
    /// </summary>
    public Text textDialog;
    /// <summary>
    /// Choice panels for the five arcs; btnPressed hides all of them, and Change_Text shows one at
    /// the end of its arc.
    /// </summary>
    public GameObject choice1, choice2, choice3, choice4, choice5;
    /// <summary>
    /// Must carry a PaletDeplacement component, which is fetched on each use; its goodChoice count
    /// decides between the win and lose lines.
    /// </summary>
    public GameObject palet;
    /// <summary>
    /// Each is passed to EventSystem.current.SetSelectedGameObject when the matching panel opens,
    /// so that object starts out selected.
    /// </summary>
    public GameObject buttonFocusChoice1, buttonFocusChoice2, buttonFocusChoice3, buttonFocusChoice4, buttonFocusChoice5;
    /// <summary>
    /// FlayerSpeak and PuckSpeak each leave exactly one of these two icons active.
    /// </summary>
    public GameObject flayerIcon;
    public GameObject puckIcon;
    /// <summary>
    /// Sprites that PuckSpeak places on puckIcon's Image component with each Puck line.
    /// </summary>
    public Sprite puckIconBasic, puckIconAngry, puckIconLove, puckIconEmbarrass;

    /// <summary>
    /// True from the moment a choice panel opens until 0.4 s after a reply is shown; while it is
    /// set, Change_Text leaves a reply in place instead of moving on to the next arc.
    /// </summary>
    private bool isChoice;
    /// <summary>
    /// False for 0.4 s after Start and after each handled Validate press, so Update ignores presses
    /// in that window.
    /// </summary>
    private bool canNextDialog=true;
    /// <summary>
    /// These strings double as state keys, so each must differ from every other. For example,
    /// choice4_dialog1 and choice5_dialog1 differ only in their last word; if they were equal, the
    /// arc five block would advance the first line of arc four in the same call.
    /// </summary>
    private string choice1_dialog1 = "There they are. Facing each other for victory.";
    private string choice1_dialog2 = "The sound around them fade away letting the bumping beat of their fast beating hearts becoming the new music of their life.";
    private string choice1_dialog3 = "Everyone can feel the tension, but it's with little -kind of ludicrous- humor that you, Flayer, break it.";
    private string choice1_dialog4 = "You better be prepared, you Puck !";
    private string choice1_dialog5 = "You are such a child, Flayer. I won't move anymore. I'm done.";
    private string choice1_dialog6 = "Puck... *You are starting to whisper* I'm kidding, OK? I'm just playing for the entertainment. Let me score you. Just once more, please babe.";
    private string choice1_dialog7 = "Don't call me that! *He blush, embarrassed* You keep hurting me on this icy floor, don't you know that?";
    private string choice1_dialog8 ="Believe me ... I do that for us. If I score now I won, but so do you.";
    private string choice1_dialog9 = "Oh yeah? And in which way exactly?";    

    private string choice2_dialog1 = "Hey, can you move your nicely shaped body ?";
    private string choice2_dialog2 = "Well... Only if you can tell me more.";
    private string choice2_dialog3 = "This white ice put your pretty black strongness in such a highlight that I can keep my eyes off you.";
    private string choice2_dialog4 = "Not to bad. But not convincing enough.";
    private string choice2_dialog5 = "You know that I can go further with my words but I can't risk myself to turn you on right know, right there.";
    private string choice2_dialog6 = "Think about it. The melting ice under me could only make me faster. Yet, you're right. You can't do that here. So... I need you to paint me as a color. ";

    private string choice3_dialog1 = "Can you move, just a bit, please ?";
    private string choice3_dialog2 = "MAKE ME. In just one sentence.";

    private string choice4_dialog1 = "Listen, if you go in the net I will show you something funny!";
    private string choice4_dialog2 = "Tell me what it is. AND I'll move. Maybe.";
    private string choice4_dialog3 = "It is about some of our team members. I can't be more specific so trust me, it's worth it.";
    private string choice4_dialog4 = "I do not care about any of your freakshow team. I will see them by myself in the credits. If I WANT to.";
    private string choice4_dialog5 = "Alright, alright, alright. Then, I can promise you something else...";
    private string choice4_dialog6 = "Like... ?";

    private string choice5_dialog1 = "Listen, if you go in the net I will show you something fun!";
    private string choice5_dialog2 = "Oh, drop the \"us\" already. We are not a thing, we'll never be.";
    private string choice5_dialog3 = "Out of OURS 99 match, we always have fight together. We have lost more then once. But we've won too. That is \"us\". The relative loosers.";
    private string choice5_dialog4 = "You are an idiot. Your words won't change anything. I'm tired of you and hockey.";
    private string choice5_dialog5 = "This is our hundredth match. And for this special occasion, I need you to stay by my side. Listen, I...";

    /// <summary>
    /// The answerN strings close arc N; Change_Text recognises any of the three to start arc N+1,
    /// or to reach an ending after panels three to five.
    /// </summary>
    private string answer1option1 = "YOU ARE SUCH A PERV'. I'm sorry but my body won't slide away in your goal, not today.";
    private string answer1option2 = "I just want to be happy... I don't want to quit hockey. I accept your sweet words.";
    private string answer1option3 = "I can be important ? I want to be part of this story with you Flayer, thanks.";

    private string answer2option1 = "Classic, but still sexy.";
    private string answer2option2 = "What do you take me for? A duck ? A sponge? A shooting star in daytime?";
    private string answer2option3 = "I'll accept to be your ocean, this time only.";

    private string answer3option1 = "That's... That's cute, kind of.";
    private string answer3option2 = "Nice and Cheeeesy.";
    private string answer3option3 = "Do I look like a f**cking shortbread biscuit ?";

    private string answer4option1 = "I would love to became a piece in a checker game. Fighting in the black team. Being a part of a family, you know?";
    private string answer4option2 = "What make you think that I actually need YOUR human like shaped body?";
    private string answer4option3 = "I don't know why but... It's appealing, actually.";

    private string answer5option1 = "Yeah... I hope you could understand that I am more then my appearance.";
    private string answer5option2 = "And so am I counting on you Flayer.";
    private string answer5option3 = "I love you too, big dumb idiot.";

    /// <summary>
    /// Shown once goodChoice is 3; no block in Change_Text matches it, so later presses change
    /// nothing.
    /// </summary>
    private string dialogWin = "Oh You shoot me in the heart, I'll go where you tell me to go.";
    /// <summary>
    /// Shown when a fifth-panel reply is advanced with goodChoice other than 3, just before
    /// waitLose reloads the scene.
    /// </summary>
    private string dialogLose = "You disgust me with your redneck phrases, I'll find someone else to hit me";

    /// <summary>
    /// Bad pick on panel one: shows the angry reply and leaves goodChoice and the palet as they
    /// are. Every Answer_ method starts with btnPressed and ends with wait_choice.
    /// </summary>
    public void Answer_Choice1_Option1()
    {
        btnPressed();
        PuckSpeak(puckIconAngry);
        textDialog.text = answer1option1;
        StartCoroutine("wait_choice");
    }
    /// <summary>
    /// Good pick on the first two panels: the palet always moves and goodChoice rises, since at
    /// most two good picks can exist by this point.
    /// </summary>
    public void Answer_Choice1_Option2()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().moveToTarget();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        PuckSpeak(puckIconLove);
        textDialog.text = answer1option2;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice1_Option3()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().moveToTarget();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        PuckSpeak(puckIconLove);
        textDialog.text = answer1option3;
        StartCoroutine("wait_choice");
    }

    public void Answer_Choice2_Option1()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().moveToTarget();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        PuckSpeak(puckIconBasic);
        textDialog.text = answer2option1;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice2_Option2()
    {
        btnPressed();
        PuckSpeak(puckIconAngry);
        textDialog.text = answer2option2;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice2_Option3()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().moveToTarget();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        PuckSpeak(puckIconLove);
        textDialog.text = answer2option3;
        StartCoroutine("wait_choice");
    }

    /// <summary>
    /// Good pick from panel three on: goodChoice is raised first, and the palet moves only while
    /// the new count is under 3, which leaves the third move to the win branch of Change_Text.
    /// Example: good, good, good gives counts 1, 2, 3; the palet goes to target1, then target2, and
    /// reaches target3 on the win line.
    /// </summary>
    public void Answer_Choice3_Option1()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        if(palet.GetComponent<PaletDeplacement>().goodChoice <3)
        {
            palet.GetComponent<PaletDeplacement>().moveToTarget();
        }
        PuckSpeak(puckIconEmbarrass);
        textDialog.text = answer3option1;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice3_Option2()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        if (palet.GetComponent<PaletDeplacement>().goodChoice < 3)
        {
            palet.GetComponent<PaletDeplacement>().moveToTarget();
        }
        PuckSpeak(puckIconLove);
        textDialog.text = answer3option2;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice3_Option3()
    {
        btnPressed();
        PuckSpeak(puckIconAngry);
        textDialog.text = answer3option3;
        StartCoroutine("wait_choice");
    }

    /// <summary>
    /// Same counting rule as the good picks on panel three.
    /// </summary>
    public void Answer_Choice4_Option1()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        if (palet.GetComponent<PaletDeplacement>().goodChoice < 3)
        {
            palet.GetComponent<PaletDeplacement>().moveToTarget();
        }
        PuckSpeak(puckIconLove);
        textDialog.text = answer4option1;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice4_Option2()
    {
        btnPressed();
        PuckSpeak(puckIconAngry);
        textDialog.text = answer4option2;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice4_Option3()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        if (palet.GetComponent<PaletDeplacement>().goodChoice < 3)
        {
            palet.GetComponent<PaletDeplacement>().moveToTarget();
        }
        PuckSpeak(puckIconEmbarrass);
        textDialog.text = answer4option3;
        StartCoroutine("wait_choice");
    }

    /// <summary>
    /// Bad pick on the last panel; goodChoice is not raised, so Change_Text shows dialogLose unless
    /// the count is already 3.
    /// </summary>
    public void Answer_Choice5_Option1()
    {
        btnPressed();
        PuckSpeak(puckIconAngry);
        textDialog.text = answer5option1;
        StartCoroutine("wait_choice");
    }
    /// <summary>
    /// Wins only if this pick brings goodChoice to 3, that is, from 2. Starting from 1 it becomes
    /// 2, the palet moves once more, and the reply still leads to dialogLose.
    /// </summary>
    public void Answer_Choice5_Option2()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        if (palet.GetComponent<PaletDeplacement>().goodChoice < 3)
        {
            palet.GetComponent<PaletDeplacement>().moveToTarget();
        }
        PuckSpeak(puckIconLove);
        textDialog.text = answer5option2;
        StartCoroutine("wait_choice");
    }
    public void Answer_Choice5_Option3()
    {
        btnPressed();
        palet.GetComponent<PaletDeplacement>().addGoodChoice();
        if (palet.GetComponent<PaletDeplacement>().goodChoice < 3)
        {
            palet.GetComponent<PaletDeplacement>().moveToTarget();
        }
        PuckSpeak(puckIconLove);
        textDialog.text = answer5option3;
        StartCoroutine("wait_choice");
    }

    /// <summary>
    /// Shows the text box again and hides every panel; Change_Text acts only while the text box is
    /// active, so the caller's reply can then be advanced.
    /// </summary>
    private void btnPressed()
    {
        textDialog.gameObject.SetActive(true);
        choice1.SetActive(false);
        choice2.SetActive(false);
        choice3.SetActive(false);
        choice4.SetActive(false);
        choice5.SetActive(false);
    }

    /// <summary>
    /// Called from Update on each handled Validate press. The arc blocks run in sequence rather
    /// than as one else-if chain, so each block sees text set by the blocks above it. Each move
    /// into a new arc sits in the last else-if of that arc's own block, after the checks for its
    /// lines, so the new first line waits for the next press.
    /// </summary>
    public void Change_Text()
    {
        // While a choice panel is open the text box is hidden, so presses do nothing until an
        // Answer_ method shows it again.
        if (textDialog.gameObject.activeSelf)
        {
            // Arc one: each line maps to the next and sets who is speaking; Start puts its first
            // line in place.
            if (textDialog.text == choice1_dialog1)
            {
                textDialog.text = choice1_dialog2;
            }
            else if (textDialog.text == choice1_dialog2)
            {
                textDialog.text = choice1_dialog3;
            }
            else if (textDialog.text == choice1_dialog3)
            {
                textDialog.text = choice1_dialog4;
                FlayerSpeak();
            }
            else if (textDialog.text == choice1_dialog4)
            {
                textDialog.text = choice1_dialog5;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice1_dialog5)
            {
                textDialog.text = choice1_dialog6;
                FlayerSpeak();
            }
            else if (textDialog.text == choice1_dialog6)
            {
                textDialog.text = choice1_dialog7;
                PuckSpeak(puckIconEmbarrass);
            }
            else if (textDialog.text == choice1_dialog7)
            {
                textDialog.text = choice1_dialog8;
                FlayerSpeak();
            }
            else if (textDialog.text == choice1_dialog8)
            {
                textDialog.text = choice1_dialog9;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice1_dialog9)
            {
                // End of arc one: the text keeps choice1_dialog9, but its object is inactive, so
                // no later block or press matches it until an answer is picked.
                textDialog.gameObject.SetActive(false);
                choice1.SetActive(true);
                EventSystem.current.SetSelectedGameObject(buttonFocusChoice1);
                FlayerSpeak();
                isChoice = true;
            }

            // Arc two follows the same pattern and ends on panel two.
            if (textDialog.text == choice2_dialog1)
            {
                textDialog.text = choice2_dialog2;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice2_dialog2)
            {
                textDialog.text = choice2_dialog3;
                FlayerSpeak();
            }
            else if (textDialog.text == choice2_dialog3)
            {
                textDialog.text = choice2_dialog4;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice2_dialog4)
            {
                textDialog.text = choice2_dialog5;
                FlayerSpeak();
            }
            else if (textDialog.text == choice2_dialog5)
            {
                textDialog.text = choice2_dialog6;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice2_dialog6)
            {
                textDialog.gameObject.SetActive(false);
                choice2.SetActive(true);
                EventSystem.current.SetSelectedGameObject(buttonFocusChoice2);
                FlayerSpeak();
                isChoice = true;
            }
            else if (textDialog.text == answer1option1 || textDialog.text == answer1option2 || textDialog.text == answer1option3)
            {
                // Any reply on panel one opens arc two, unless isChoice is still set because the
                // reply appeared less than 0.4 s ago.
                if (!isChoice)
                {
                    textDialog.text = choice2_dialog1;
                    FlayerSpeak();
                }
            }

            // Arc three is two lines long before panel three opens.
            if (textDialog.text == choice3_dialog1)
            {
                textDialog.text = choice3_dialog2;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice3_dialog2)
            {
                textDialog.gameObject.SetActive(false);
                choice3.SetActive(true);
                EventSystem.current.SetSelectedGameObject(buttonFocusChoice3);
                FlayerSpeak();
                isChoice = true;
            }
            else if (textDialog.text == answer2option1 || textDialog.text == answer2option2 || textDialog.text == answer2option3)
            {
                // Every reply on panel two leads into arc three, whichever option was picked.
                if (!isChoice)
                {
                    textDialog.text = choice3_dialog1;
                    FlayerSpeak();
                }
            }

            if (textDialog.text == choice4_dialog1) { 
                textDialog.text = choice4_dialog2;
                PuckSpeak(puckIconBasic); 
            }
                else if (textDialog.text == choice4_dialog2) { 
                textDialog.text = choice4_dialog3;
                FlayerSpeak();
            }
            else if (textDialog.text == choice4_dialog3)
            {
                textDialog.text = choice4_dialog4;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice4_dialog4)
            {
                textDialog.text = choice4_dialog5;
                FlayerSpeak();
            }
            else if (textDialog.text == choice4_dialog5)
            {
                textDialog.text = choice4_dialog6;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice4_dialog6)
            {
                    textDialog.gameObject.SetActive(false);
                    choice4.SetActive(true);
                    EventSystem.current.SetSelectedGameObject(buttonFocusChoice4);
                    FlayerSpeak();
                isChoice = true;
            }
            else if (textDialog.text == answer3option1 || textDialog.text == answer3option2 || textDialog.text == answer3option3)
            {
                if (!isChoice)
                {
                    // After panel three, the count decides. A count of 3 ends on dialogWin and
                    // sends the palet to its last target; any other count starts arc four.
                    // Example: good picks on panels one to three give 3, while a bad pick on panel
                    // one leaves at most 2, so arc four follows.
                    if(palet.GetComponent<PaletDeplacement>().goodChoice != 3)
                        {
                        textDialog.text = choice4_dialog1;
                        FlayerSpeak();
                    } else if (palet.GetComponent<PaletDeplacement>().goodChoice == 3)
                    {
                        textDialog.text = dialogWin;
                        PuckSpeak(puckIconLove);
                        // This is the third moveToTarget call, because the third good pick skipped
                        // its own move, so the palet goes from target2 to target3.
                        palet.GetComponent<PaletDeplacement>().moveToTarget();
                    }

                }
            }

            // Arc five runs through five lines before panel five opens.
            if (textDialog.text == choice5_dialog1)
            {
                textDialog.text = choice5_dialog2;
                PuckSpeak(puckIconBasic);
            }
            else if (textDialog.text == choice5_dialog2)
            {
                textDialog.text = choice5_dialog3;
                FlayerSpeak();
            }
            else if (textDialog.text == choice5_dialog3)
            {
                textDialog.text = choice5_dialog4;
                    PuckSpeak(puckIconAngry);
            }
            else if (textDialog.text == choice5_dialog4)
            {
                    textDialog.text = choice5_dialog5;
                    FlayerSpeak();
            }
                else if (textDialog.text == choice5_dialog5)
            {
                    textDialog.gameObject.SetActive(false);
                    choice5.SetActive(true);
                    EventSystem.current.SetSelectedGameObject(buttonFocusChoice5);
                    FlayerSpeak();
                isChoice = true;
            }
                else if (textDialog.text == answer4option1 || textDialog.text == answer4option2 || textDialog.text == answer4option3)
            {
                if (!isChoice)
                {
                    // Same test after panel four: 3 wins, anything else begins arc five.
                    if (palet.GetComponent<PaletDeplacement>().goodChoice != 3)
                    {
                        textDialog.text = choice5_dialog1;
                        FlayerSpeak();
                    }
                    else if (palet.GetComponent<PaletDeplacement>().goodChoice == 3)
                    {
                        textDialog.text = dialogWin;
                        PuckSpeak(puckIconLove);
                        palet.GetComponent<PaletDeplacement>().moveToTarget();
                    }
                }
            }

            // Final step: advancing a reply from panel five always ends on either the win line or
            // the lose line.
            if (textDialog.text == answer5option1 || textDialog.text == answer5option2 || textDialog.text == answer5option3)
            {
                if (!isChoice)
                {
                    if (palet.GetComponent<PaletDeplacement>().goodChoice == 3)
                    {
                        textDialog.text = dialogWin;
                        PuckSpeak(puckIconLove);
                        palet.GetComponent<PaletDeplacement>().moveToTarget();
                    } else {
                        // dialogLose matches no block, so presses after this do nothing while
                        // waitLose runs.
                        textDialog.text = dialogLose;
                        PuckSpeak(puckIconAngry);
                        StartCoroutine("waitLose");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits 2.6 s with dialogLose on screen, sets fadeSpeed to 0.5 on the fadeOut component of
    /// PauseDatingSim.m_pauseMenu and calls BeginFade(1). After 1.2 s more it reloads the active
    /// scene by build index, which restores the scene's saved state, including goodChoice.
    /// </summary>
    IEnumerator waitLose()
    {   
        yield return new WaitForSeconds(2.6f);
        PauseDatingSim.m_pauseMenu.gameObject.GetComponent<fadeOut>().fadeSpeed = 0.5f;
        PauseDatingSim.m_pauseMenu.gameObject.GetComponent<fadeOut>().BeginFade(1);
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    // Start is called before the first frame update
    void Start()
    {
        // Seeds the state: Change_Text recognises only the strings it knows, so the first line
        // must be one of them.
        textDialog.text = choice1_dialog1;
        // Ignores Validate for the first 0.4 s.
        StartCoroutine("wait_dialog");
    }

    // Update is called once per frame
    void Update()
    {
        // GetButtonDown is true only on the frame of the press, and canNextDialog limits handled
        // presses to one per 0.4 s.
        if (Input.GetButtonDown("Validate")&& canNextDialog)
        {
            Change_Text();
            StartCoroutine("wait_dialog");
        }
    }

    IEnumerator wait_dialog()
    {
        canNextDialog = false;
        yield return new WaitForSeconds(0.4f);
        canNextDialog = true;
    }
    IEnumerator wait_choice()
    {
        yield return new WaitForSeconds(0.4f);
        isChoice=false;
    }

    /// <summary>
    /// Shows only the Flayer icon; it is called for Flayer lines and whenever a choice panel opens.
    /// </summary>
    private void FlayerSpeak()
    {
        flayerIcon.SetActive(true);
        puckIcon.SetActive(false);
    }

    /// <summary>
    /// Shows only the Puck icon and sets its sprite through ChangeHumor.
    /// </summary>
    private void PuckSpeak(Sprite spriteHumor)
    {
        flayerIcon.SetActive(false);
        puckIcon.SetActive(true);
        ChangeHumor(spriteHumor);
    }

    private void ChangeHumor(Sprite spriteHumor)
    {
        puckIcon.GetComponent<Image>().sprite = spriteHumor;
    }
}
