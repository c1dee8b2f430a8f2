// The engine's part: each scene's objects, scripts and inspector values, built in code as the
// editor's scene files would hold them. Sprites and textures are blank placeholders.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Hands the scene list, in build order, to the stand-in's SceneManager.</summary>
    public static void Register()
    {
        // Calling this twice would add duplicates, so a non-empty list means it has already run.
        // Load calls it on every load.
        if (SceneManager.scenes.Count > 0) return;
        // Adding in build order keeps each scene's list index equal to its buildIndex, which Load
        // relies on when it passes the found index to LoadScene.
        SceneManager.scenes.Add(new Scene { name = "Casse-brique", buildIndex = 0, build = CasseBrique });
        SceneManager.scenes.Add(new Scene { name = "DatingSim", buildIndex = 1, build = DatingSimScene });
        SceneManager.scenes.Add(new Scene { name = "Light", buildIndex = 2, build = LightScene });
    }

    /// <summary>Loads a scene by its name at once, as the engine does at startup; false if there is none.</summary>
    public static bool Load(string name)
    {
        Register();
        int index = SceneManager.scenes.FindIndex(scene => scene.name == name);
        if (index < 0) return false;
        // LoadScene only marks the scene as pending. Calling EndFrame at once clears the old
        // objects, builds the new ones and wakes their scripts before Load returns, instead of at
        // the end of the next frame.
        SceneManager.LoadScene(index);
        Engine.EndFrame();
        return true;
    }

    static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
    {
        // The position is a world position. The parent link only makes the child inactive with its
        // parent, and moving the parent never moves the child.
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        made.transform.parent = parent?.transform;
        return made;
    }

    static void CasseBrique()
    {
        GameObject camera = Make("Camera", 0, 10, 0);
        // AddComponent wakes each script at once, so Awake runs before the fields set here and
        // only Start, on the first frame, sees them. PauseMenu's Awake also makes this camera's
        // script the static m_pauseMenu that the tests read.
        camera.AddComponent<PauseMenu>().audioSourceWall = camera.AddComponent<AudioSource>();
        camera.AddComponent<fadeOut>().fadeOutTexture = new Texture2D { name = "Black" };

        GameObject player = Make("Player", 0, 0, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider>();
        Deplacement_CB move = player.AddComponent<Deplacement_CB>();
        // The tests expect speedMax 5 to cap the player's speed while the Horizontal axis is held.
        move.speedForce = 500;
        move.speedMax = 5;
        move.impulseForce = 5;

        // The racket has neither Collider nor Rigidbody. The tests expect it to take the player's
        // position.
        Make("Racket", 0, 0, 0).AddComponent<CB_RaquetCollision>().player = player;

        GameObject puck = Make("Puck", 1, 0, 0);
        // The walls only break for a "Palet"-tagged body. A test breaks a Light-scene wall only
        // after giving its zombie this tag, while the untagged Player breaks nothing.
        puck.tag = "Palet";
        puck.AddComponent<Rigidbody>();
        puck.AddComponent<Collider>();
        puck.AddComponent<Palet>();
        Palet_CB launch = puck.AddComponent<Palet_CB>();
        // speed 3 gives the launch velocity (3, 0, 0) after the first frame, and speedMax 12 is
        // the cap the tests expect after boosts.
        launch.speed = 3;
        launch.speedMax = 12;
        launch.player = player;

        for (int i = 1; i <= 3; i++)
        {
            // Bricks stand at x 8 with z = 2i - 4, so i = 1 to 3 puts Brick1 to Brick3 at z -2, 0
            // and 2.
            GameObject brick = Make("Brick" + i, 8, 0, 2 * i - 4);
            brick.AddComponent<Collider>();
            brick.AddComponent<CB_breakwall>();
        }
        // The breakable wall sits at z 4, next along the same line after Brick3.
        GameObject wall = Make("Wall", 8, 0, 4);
        wall.AddComponent<Collider>();
        wall.AddComponent<BreakableWall>();

        GameObject endZone = Make("EndZone", -3, 0, 0);
        // Scale z 20 gives a box from z -10 to 10 around x -3, covering every z that the bricks
        // use.
        endZone.transform.localScale = new Vector3(1, 1, 20);
        endZone.AddComponent<Collider>().isTrigger = true;
        EndZone lives = endZone.AddComponent<EndZone>();
        lives.lifePoint = 3;
        // The life count is written into the Text of a separate Lives object, which has no parent.
        lives.canvasLifePoint = Make("Lives", 0, 0, 0).AddComponent<Text>();
    }

    static void DatingSimScene()
    {
        GameObject dialog = Make("Dialog", 0, 0, 0);
        // The dialog starts inactive, and so does every child made below. Until it is activated,
        // Find cannot see them, and DatingSim neither wakes nor gets frame calls.
        dialog.SetActive(false);
        DatingSim sim = dialog.AddComponent<DatingSim>();

        GameObject camera = Make("Camera", 0, 5, -10);
        CameraDatingSim approach = camera.AddComponent<CameraDatingSim>();
        approach.target = Make("CameraTarget", 0, 2, -4);
        approach.canvasDialog = dialog;
        approach.speedMovement = 5;
        camera.AddComponent<PauseDatingSim>();
        camera.AddComponent<fadeOut>().fadeOutTexture = new Texture2D { name = "Black" };

        sim.textDialog = Make("DialogText", 0, 0, 0, dialog).AddComponent<Text>();
        GameObject[] panels = new GameObject[5], focus = new GameObject[5];
        // Panel i is named Choice(i + 1) and holds one child named Choice(i + 1)_Option1, so i = 0
        // gives Choice1 and Choice1_Option1. All panels start hidden.
        for (int i = 0; i < 5; i++)
        {
            panels[i] = Make("Choice" + (i + 1), 0, 0, 0, dialog);
            panels[i].SetActive(false);
            focus[i] = Make("Choice" + (i + 1) + "_Option1", 0, 0, 0, panels[i]);
        }
        sim.choice1 = panels[0]; sim.choice2 = panels[1]; sim.choice3 = panels[2]; sim.choice4 = panels[3]; sim.choice5 = panels[4];
        sim.buttonFocusChoice1 = focus[0]; sim.buttonFocusChoice2 = focus[1]; sim.buttonFocusChoice3 = focus[2];
        sim.buttonFocusChoice4 = focus[3]; sim.buttonFocusChoice5 = focus[4];
        sim.flayerIcon = Make("FlayerIcon", 0, 0, 0, dialog);
        sim.puckIcon = Make("PuckIcon", 0, 0, 0, dialog);
        // Only the puck icon has an Image, so only it can show a sprite in the listing. Both icons
        // start hidden.
        sim.puckIcon.AddComponent<Image>();
        sim.flayerIcon.SetActive(false);
        sim.puckIcon.SetActive(false);
        sim.puckIconBasic = new Sprite { name = "PuckBasic" };
        sim.puckIconAngry = new Sprite { name = "PuckAngry" };
        sim.puckIconLove = new Sprite { name = "PuckLove" };
        sim.puckIconEmbarrass = new Sprite { name = "PuckEmbarrass" };

        // This Puck has neither Collider nor Rigidbody. Its three targets lie along z at 1, 2 and
        // 3, and the last is named Net.
        sim.palet = Make("Puck", 0, 0, 0);
        PaletDeplacement path = sim.palet.AddComponent<PaletDeplacement>();
        path.target1 = Make("PuckTarget1", 0, 0, 1);
        path.target2 = Make("PuckTarget2", 0, 0, 2);
        path.target3 = Make("Net", 0, 0, 3);
        path.speedMovement = 2;

        // The Flayer starts 2 units along x from its target at (-1, 0, -1).
        HockeyDeplacementDatingSim slide = Make("Flayer", -3, 0, -1).AddComponent<HockeyDeplacementDatingSim>();
        slide.target = Make("FlayerTarget", -1, 0, -1);
        slide.speedMovement = 1;

        // Its Awake sets EventSystem.current. Each load clears that, so the other scenes have no
        // current event system.
        Make("EventSystem", 0, 0, 0).AddComponent<EventSystem>();
    }

    static void LightScene()
    {
        GameObject spotlight = Make("Spotlight", 0, 1, 0);
        spotlight.AddComponent<Light>().range = 10;
        GameObject cone = Make("LightCone", 0, 1, 5);
        // Layer 8 is bit 256 (1 << 8) of a raycast mask, so a mask can include the cone or leave
        // it out.
        cone.layer = 8;
        cone.AddComponent<Collider>().isTrigger = true;

        lightWallStop stop = Make("Lamp", 0, 1, 0).AddComponent<lightWallStop>();
        stop.spotlight = spotlight;
        stop.colliderLight = cone;

        GameObject wall = Make("Wall", 0, 1, 6);
        // The wall's box spans x -5 to 5, y -1 to 3 and z 5.5 to 6.5, touching the cone's box,
        // which spans z 4.5 to 5.5.
        wall.transform.localScale = new Vector3(10, 4, 1);
        wall.AddComponent<Collider>();
        GameObject zombie = Make("Zombie", 3, 1, 3);
        zombie.tag = "zombie";
        // The zombie's box spans x 2.5 to 3.5, y 0 to 2 and z 2.5 to 3.5, between the lamp and the
        // cone.
        zombie.transform.localScale = new Vector3(1, 2, 1);
        zombie.AddComponent<Collider>();
    }
}
