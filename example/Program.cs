// The engine's part for the game: loads scene 0, then runs frames of 0.02 s from typed commands,
// one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Invariant culture makes float.Parse accept "0.02" and makes Show print decimals with a
        // dot, whatever the machine's locale. Without it, a comma-decimal locale would reject the
        // typed numbers.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Loading before the first command means the scene's objects exist and their Awake has
        // run, but Start only runs on the first frame, which comes with the first wait.
        Scenes.Load("Casse-brique");
        string line;
        // ReadLine gives null only at the end of input, which ends the program. An empty line is
        // not null and still goes to Run.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Run(line)) Console.WriteLine("unknown command: " + line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                // Only these three failures are reported, and reading goes on. A missing word
                // gives IndexOutOfRangeException, a bad number gives FormatException, and an
                // unknown object or scene gives ArgumentException. Any other exception ends the
                // program.
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>Runs one typed command; false if there is no such command.</summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so several spaces separate words like one. A blank line gives
        // no words, so FirstOrDefault is null and the line counts as a known command that does
        // nothing.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case null:
                break;
            case "load":
                if (!Scenes.Load(word[1])) throw new ArgumentException("unknown scene: " + word[1]);
                break;
            case "press":
                Input.Press(word[1]);
                break;
            case "axis":
                Input.SetAxis(word[1], float.Parse(word[2]));
                break;
            case "wait":
                // Seconds become a frame count by dividing by the 0.02 s step and rounding. "wait
                // 1" runs 50 frames, but "wait 0.01" gives 0.5, which Math.Round takes to the even
                // 0, so no frame runs. Zero or negative times also run none.
                for (int frames = (int)Math.Round(float.Parse(word[1]) / Time.deltaTime); frames > 0; frames--) Engine.Frame();
                break;
            case "click":
                // The third word is a method name called on every script of the object, private
                // methods included. A name that no script has does nothing and prints nothing.
                Find(word[1]).SendMessage(word[2]);
                break;
            case "hit":
                GameObject a = Find(word[1]), b = Find(word[2]);
                // Each side gets a Collision naming the other, a before b, at once and outside any
                // frame, so the game reacts before the next wait.
                a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
                b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
                break;
            case "enter":
                Collider entering = Find(word[1]).GetComponent<Collider>() ?? throw new ArgumentException(word[1] + " has no Collider");
                // Only the second object is told, and it receives the first object's Collider.
                // Neither collider's isTrigger is checked.
                Find(word[2]).SendMessage("OnTriggerEnter", entering);
                break;
            case "velocity":
                (Find(word[1]).GetComponent<Rigidbody>() ?? throw new ArgumentException(word[1] + " has no Rigidbody")).velocity = Vector(word);
                break;
            case "move":
                Find(word[1]).transform.position = Vector(word);
                break;
            case "show":
                Show();
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Only active objects are found, so an inactive or destroyed name is reported as unknown.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("unknown object: " + name);

    static Vector3 Vector(string[] word) => new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4]));

    /// <summary>What a player would see: each active object, the selected button and the screen's fade.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            // Objects appear in creation order. The parts after the position are added only for
            // components the object has.
            string seen = "  " + o.name + " at " + o.transform.position;
            if (o.GetComponent<Text>() is Text text) seen += " text \"" + text.text + "\"";
            if (o.GetComponent<Image>() is Image image) seen += " sprite " + image.sprite?.name;
            if (o.GetComponent<Light>() is Light light) seen += " range " + light.range.ToString("0.##");
            Vector3 scale = o.transform.localScale;
            // Scale is listed only when it differs from (1, 1, 1), as with the EndZone's (1, 1,
            // 20).
            if (scale.x != 1 || scale.y != 1 || scale.z != 1) seen += " scale " + scale;
            if (o.GetComponent<Rigidbody>() is Rigidbody body) seen += " velocity " + body.velocity;
            if (o.GetComponent<Animator>()?.lastTrigger is string trigger) seen += " animation " + trigger;
            // isPlaying is never reset, so an object whose sound played keeps showing it.
            if (o.GetComponent<AudioSource>() is { isPlaying: true }) seen += " sound played";
            Console.WriteLine(seen);
        }
        if (EventSystem.current?.currentSelectedGameObject is GameObject selected) Console.WriteLine("selected " + selected.name);
        // This is the alpha of the last texture drawn. Every scene load resets it to 0.
        Console.WriteLine("fade " + GUI.drawnAlpha.ToString("0.##"));
    }
}
