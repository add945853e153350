// The host's part of Unity for Branch: builds the two scenes from the game's classes in code, as their scene files would
// hold them, and turns typed commands into keys, clicks and walking into triggers (see the README).
using System;
using System.Collections.Generic;
using System.Linq;
using BrokenVector.LowPolyFencePack;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Arguments are joined with spaces, so a scene name such as level 2 forest may arrive as
        // three arguments; with none, the house loads.
        Load(args.Length > 0 ? string.Join(" ", args) : "level_1_house");
        // Reads until the input ends, when ReadLine returns null; each line runs its own frames
        // through Command.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Registers both builders first, overwriting the same keys on each call, because LoadScene
    /// resolves only registered names; LoadScene merely marks the scene, and the Frame that follows
    /// builds it and gives its scripts their first Awake, Start and Update.
    /// </summary>
    public static void Load(string scene)
    {
        Engine.scenes["level_1_house"] = House;
        Engine.scenes["level 2 forest"] = Forest;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Extra spaces are dropped, so the first word is the verb and the second is the object or
        // key name.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "press" or "hold" or "release":
                if (!Enum.TryParse(name, true, out KeyCode key))
                {
                    Console.WriteLine("unknown key: " + name);
                    return;
                }
                // press holds the key and runs a frame in which GetKeyDown sees it, then releases
                // it so the closing frame below sees GetKeyUp: two frames in all. hold and release
                // each do one half and run one frame.
                if (words[0] != "release") Engine.Hold(key);
                if (words[0] == "press") Engine.Frame();
                if (words[0] != "hold") Engine.Release(key);
                break;
            case "click":
                Engine.Click();
                break;
            case "enter" or "exit":
                // The second name defaults to Player, so enter NPC means the player walked into
                // the NPC; if either object is missing or hidden, Find has printed why and no
                // frame runs.
                if (Find(name) is not GameObject thing || Find(words.Length > 2 ? words[2] : "Player") is not GameObject other) return;
                string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                // Both sides get the message, each with the other's Collider, which is null when
                // that object has none, as with MagicBook and NPC here.
                thing.SendMessage(message, other.GetComponent<Collider>());
                other.SendMessage(message, thing.GetComponent<Collider>());
                break;
            // Calls the named method on every component of the object; a line with no method name
            // falls through to default.
            case "button" when words.Length > 2:
                if (Find(name) is not GameObject target) return;
                target.SendMessage(words[2]);
                break;
            // Runs one frame less here because the shared frame below adds the last one: wait 60
            // runs 60 frames, one second of Time.time. Zero, negative or non-numeric counts reach
            // default.
            case "wait" when int.TryParse(name, out int frames) && frames > 0:
                for (int i = 1; i < frames; i++) Engine.Frame();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                // Unknown input returns before the frame, so it leaves the game untouched.
                return;
        }
        // Every accepted command ends on a frame, so its effect is processed before the next line
        // is read.
        Engine.Frame();
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden object is also reported as missing.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject thing = GameObject.Find(name);
        if (thing == null) Console.WriteLine("no object " + name);
        return thing;
    }

    /// <summary>
    /// The constructor already registers the object with the engine. The parent is set before
    /// SetActive so that a hidden parent hides the child through activeInHierarchy; while a scene
    /// is built nothing is printed, so starting hidden is silent.
    /// </summary>
    static GameObject Thing(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var thing = new GameObject(name) { tag = tag };
        if (parent != null) thing.transform.parent = parent.transform;
        thing.SetActive(active);
        return thing;
    }

    static Dialogue Talk(string name) =>
        new Dialogue { name = name, sentences = new[] { name + " says one.", name + " says two.", name + " says three." } };

    static Sound Audio(string name, bool loop = false, float pitch = 1f) =>
        new Sound { name = name, clip = new AudioClip { name = name }, volume = 1f, pitch = pitch, loop = loop };

    /// <summary>
    /// Builds what both scenes share and returns the player for the scripts that need it; each load
    /// clears the engine's objects and runs this again, so nothing carries over between scenes.
    /// </summary>
    static GameObject Common()
    {
        GameObject player = Thing("Player", "Player");
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<FirstPersonController>();
        player.AddComponent<Flags>();

        var audio = Thing("AudioManager").AddComponent<AudioManager>();
        audio.Player = player;
        // Themes and footsteps loop, with the footsteps at pitch 1.1; the eleven effects after
        // them play once at pitch 1.
        audio.sounds = new[] { Audio("HouseTheme", true), Audio("Theme", true), Audio("InDoorFootsteps", true, 1.1f), Audio("OutDoorFootsteps", true, 1.1f) }
            .Concat("JumpUp DoorOpen DoorClose InDoorClose Plop Meow1 Meow2 Meow3 Meow4 WaterSpell WindSpell".Split(' ').Select(n => Audio(n))).ToArray();

        var dialogue = Thing("DialogueManager").AddComponent<DialogueManager>();
        dialogue.nameText = Thing("NameText").AddComponent<Text>();
        dialogue.dialogueText = Thing("DialogueText").AddComponent<Text>();
        dialogue.animator = Thing("DialogueBox").AddComponent<Animator>();
        return player;
    }

    static void House()
    {
        GameObject player = Common();

        var intro = Thing("IntroCutscene").AddComponent<IntroCutsceneScript>();
        intro.showOnStart = true;
        intro.audioSource = intro.gameObject.AddComponent<AudioSource>();
        // Container and slides start hidden; only the first slide has a voice clip, and the third
        // cannot be skipped because canBeSkipped is i < 3.
        intro.container = Thing("IntroContainer", active: false);
        intro.onFinished = new UnityEvent();
        intro.slides = new List<IntroCutsceneScript.Slide>();
        for (int i = 1; i <= 3; i++)
        {
            intro.slides.Add(new IntroCutsceneScript.Slide
            {
                slide = Thing("Slide" + i, parent: intro.container, active: false),
                clip = i == 1 ? new AudioClip { name = "IntroVoice" } : null,
                canBeSkipped = i < 3
            });
        }

        var standardUI = Thing("StandardUI").AddComponent<Canvas>();
        standardUI.enabled = false;
        var npc = Thing("NPC").AddComponent<NPCTrigger>();
        npc.dialogue = Talk("NPC");
        npc._standartui = standardUI;

        GameObject houseDoor = Thing("HouseDoor");
        // Door is added before DoorTrigger, so it is child 0 of the HouseDoor transform.
        Thing("Door", parent: houseDoor).AddComponent<Animator>();
        Thing("DoorTrigger", parent: houseDoor).AddComponent<HouseDoorScript>();

        var book = Thing("MagicBook").AddComponent<MagicBookScript>();
        book.player = player;
        book.magicBook = book.gameObject;
        var wand = Thing("MagicWand").AddComponent<magicWandScript>();
        wand.player = player;
        wand.magicWand = wand.gameObject;

        var panel = Thing("TextPanel").AddComponent<DisplayText>();
        // Panel starts hidden under TextPanel and carries the panel's one Text.
        panel.textpanel = Thing("Panel", parent: panel.gameObject, active: false);
        panel.text = panel.textpanel.AddComponent<Text>();
        // Each note carries its message in its own Text and points at the shared panel object.
        GameObject startNote = Thing("StartNote");
        startNote.AddComponent<Text>().text = "Find the magic book and the wand.";
        startNote.AddComponent<StartText>().textPanel = panel.gameObject;
        GameObject note = Thing("Note");
        note.AddComponent<Text>().text = "The way out is behind the house.";
        note.AddComponent<InputText>().textPanel = panel.gameObject;

        Thing("ExitTrigger").AddComponent<LoadingScene2Script>().player = player;
    }

    static void Forest()
    {
        GameObject player = Common();

        // One prompt canvas, starting disabled, is shared by all three crows.
        var prompt = Thing("InteractionCanvas").AddComponent<Canvas>();
        prompt.enabled = false;
        // Each crow gets the prompt trigger from Crow plus its own trigger, which holds a dialogue
        // named after it.
        Crow("WindCrow", prompt).AddComponent<CrowWindTrigger>().dialogueWind = Talk("WindCrow");
        Crow("MushroomCrow", prompt).AddComponent<CorwMushroomTrigger>().dialogueMushroom = Talk("MushroomCrow");
        Crow("BunnyCrow", prompt).AddComponent<CrowBunnyTrigger>().dialogueBunny = Talk("BunnyCrow");

        GameObject fence = Thing("Fence");
        fence.AddComponent<DoorController>();
        fence.AddComponent<BoxCollider>();
        Thing("FenceTrigger").AddComponent<FenceCollider>().fence = fence;

        // Tagged WaterSpell, with renderer and collider off until the spell is cast.
        GameObject water = Thing("WaterSpell", "WaterSpell");
        water.AddComponent<MeshRenderer>().enabled = false;
        water.AddComponent<BoxCollider>().enabled = false;
        water.AddComponent<WaterSpell>().UI = Thing("WaterIcon").AddComponent<Image>();

        GameObject wind = Thing("WindSpell", "normalWind");
        // WindSpell's Start fetches the ParticleSystem and CapsuleCollider from this object, so
        // both must sit on it; the collider starts off.
        wind.AddComponent<ParticleSystem>();
        wind.AddComponent<CapsuleCollider>().enabled = false;
        wind.AddComponent<WindSpell>().UI = Thing("WindIcon").AddComponent<Image>();

        GameObject matsch = Thing("Matsch");
        matsch.AddComponent<MeshRenderer>().material = new Material { name = "Matsch" };
        var mud = matsch.AddComponent<MatschColliderScript>();
        mud.matsch = matsch;
        mud.wetMatschMat = new Material { name = "WetMatsch" };

        GameObject rabbit = Thing("Rabbit", "Rabbit");
        // Six units along z from the player, who starts at the origin.
        rabbit.transform.position = new Vector3(0f, 0f, 6f);
        rabbit.AddComponent<CapsuleCollider>();
        rabbit.AddComponent<Animator>();
        rabbit.AddComponent<NavMeshAgent>();
        rabbit.AddComponent<RabbitRunaway>().Player = player;

        GameObject blueOrb = Thing("BlueOrb", "BlueOrb");
        // Zero scale and a disabled collider keep the orb out of play until it is revealed.
        blueOrb.transform.localScale = Vector3.zero;
        blueOrb.AddComponent<BoxCollider>().enabled = false;

        var inventory = Thing("Inventory").AddComponent<InventoryScript>();
        inventory.barrierSecondPuzzleFirstRock = Rock("SecondPuzzleRock1");
        inventory.barrierSecondPuzzleSecondRock = Rock("SecondPuzzleRock2");
        inventory.barrierThirdPuzzleFirstRock = Rock("ThirdPuzzleRock1");
        inventory.barrierThirdPuzzleSecondRock = Rock("ThirdPuzzleRock2");

        GameObject windmill = Thing("Windmill");
        windmill.AddComponent<Animator>();
        Thing("WindmillTrigger", parent: windmill).AddComponent<WindmillCollider>().windmill = windmill;

        GameObject relay = Thing("WindRelay");
        // RelayWind carries the normalWind tag like the spell's wind, starts with its collider
        // off, and hands its particles to the relay's WindCollider.
        GameObject relayWind = Thing("RelayWind", "normalWind", relay);
        relayWind.AddComponent<CapsuleCollider>().enabled = false;
        relay.AddComponent<WindCollider>().particleSystem = relayWind.AddComponent<ParticleSystem>();
    }

    static GameObject Crow(string name, Canvas prompt)
    {
        GameObject crow = Thing(name);
        crow.AddComponent<CrowTigger>().interactionCanvas = prompt;
        return crow;
    }

    /// <summary>
    /// Renderer and collider both start enabled; the orb puzzles switch them off.
    /// </summary>
    static GameObject Rock(string name)
    {
        GameObject rock = Thing(name);
        rock.AddComponent<MeshRenderer>();
        rock.AddComponent<CapsuleCollider>();
        return rock;
    }
}
