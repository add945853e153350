/*
 * Plays the example's scenes through Program.Load and Program.Command, typing the same commands a
 * player would, and checks what results: active objects, component flags, animator bools, audio
 * sources and static game state. Loading clears and rebuilds every object, but static fields such
 * as Progress.status and the spell flags survive, so Load resets the spell flags and the dialogue
 * test measures from the status it finds. Time is counted in frames at 60 per second: most
 * commands run one frame, press runs two and wait N runs N. Tests run one at a time because they
 * share the engine's static state.
 */
using System.Linq;
using BrokenVector.LowPolyFencePack;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md: the example's scenes, played with the commands a player types.
public class JobTests
{
    /// <summary>
    /// Statics outlive a reload, so the spell flags are cleared here to keep one test's spell from
    /// blocking the next.
    /// </summary>
    static void Load(string scene)
    {
        WaterSpell.WaterSpellIsActive = WindSpell.windSpellIsActive = false;
        Program.Load(scene);
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    /// <summary>
    /// Checks activeInHierarchy, so a child of a hidden parent counts as not shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static AudioSource Sound(string name) => Object.FindObjectOfType<AudioManager>().sounds.First(s => s.name == name).source;

    [Fact]
    public void IntroSlidesMoveOnAreSkippedAfterTheirMinimumAndHideAtTheEnd()
    {
        Load("level_1_house");
        var intro = Get<IntroCutsceneScript>("IntroCutscene");
        bool finished = false;
        intro.onFinished.AddListener(() => finished = true);
        Assert.True(Shown("Slide1") && intro.audioSource.isPlaying);

        // On the second frame after loading, the button is too early and slide 1 stays up.
        Play("button IntroCutscene OnContinueButton");
        Assert.True(Shown("Slide1"));
        // Sixty frames later, one second of Time.time, the same button moves on to slide 2.
        Play("wait 60", "button IntroCutscene OnContinueButton");
        Assert.True(Shown("Slide2") && !Shown("Slide1"));
        // Slide 2 moves on by itself within 250 frames, with no button.
        Play("wait 250");
        Assert.True(Shown("Slide3") && !Shown("Slide2"));
        // The last slide ignores the button even after a second.
        Play("wait 60", "button IntroCutscene OnContinueButton");
        Assert.True(Shown("Slide3") && !finished);
        // The cutscene ends by itself within 200 frames; once the container is hidden, Slide3
        // reads as not shown whatever its own flag.
        Play("wait 200");
        Assert.True(finished && !Shown("IntroContainer") && !Shown("Slide3"));
    }

    [Fact]
    public void ThemesFootstepsSprintAndJumpSound()
    {
        Load("level 2 forest");
        Assert.True(Sound("Theme").isPlaying && !Sound("HouseTheme").isPlaying);
        Play("hold W");
        AudioSource steps = Sound("OutDoorFootsteps");
        Assert.True(steps.isPlaying);
        // Sprinting raises the footstep pitch from 1.1 to 1.45, and letting go restores it.
        Play("hold LeftShift");
        Assert.Equal(1.45f, steps.pitch);
        Play("release LeftShift");
        Assert.Equal(1.1f, steps.pitch);

        Play("press Space");
        Assert.True(Sound("JumpUp").isPlaying);
        // Space's two frames plus 59 more make 61 frames: rise starts at 5 and loses 9.81/60 per
        // frame, so the height after n frames is (5n − 9.81·n(n+1)/120)/60, about 0.013 after 60
        // and clamped to 0 on the 61st. isGrounded is read before each move, so it turns true only
        // one frame later, when the volume returns.
        Play("wait 59");
        Assert.Equal(0f, steps.volume);
        Assert.False(Get<FirstPersonController>("Player").isGrounded);
        Play("wait 1");
        Assert.Equal(1f, steps.volume);
        Play("release W");
        Assert.False(steps.isPlaying);

        // Reloading builds the house: its theme plays and walking uses the indoor footsteps.
        Load("level_1_house");
        Play("hold A");
        Assert.True(Sound("HouseTheme").isPlaying && Sound("InDoorFootsteps").isPlaying);
        Play("release A");
        Assert.False(Sound("InDoorFootsteps").isPlaying);
        // A name not in the list must not throw, or the test fails.
        Object.FindObjectOfType<AudioManager>().Play("NoSuchSound");
    }

    [Fact]
    public void NpcDialogueOpensAdvancesClosesAndAddsProgressOnce()
    {
        Load("level_1_house");
        var box = Get<Animator>("DialogueBox");
        // Progress.status is static and other tests may raise it, so changes are measured from
        // here.
        int progress = Progress.status;
        Play("press F");
        Assert.False(box.GetBool("isOpen"));

        // Entering and pressing F opens the box on sentence one, turns on StandardUI and adds one
        // to Progress; F alone did nothing.
        Play("enter NPC", "press F");
        Assert.True(box.GetBool("isOpen") && Get<Canvas>("StandardUI").enabled);
        Assert.Equal("NPC", Get<Text>("NameText").text);
        Assert.Equal("NPC says one.", Get<Text>("DialogueText").text);
        Assert.Equal(progress + 1, Progress.status);
        Play("click");
        Assert.Equal("NPC says two.", Get<Text>("DialogueText").text);
        // The second click shows sentence three, and the third, with no sentences left, closes the
        // box.
        Play("click", "click");
        Assert.False(box.GetBool("isOpen"));

        // Talking again reopens the box without counting progress twice.
        Play("press F");
        Assert.True(box.GetBool("isOpen"));
        Assert.Equal(progress + 1, Progress.status);
    }

    [Fact]
    public void EachCrowTalksAndOnlyTheNearOneAdvances()
    {
        Load("level 2 forest");
        var prompt = Get<Canvas>("InteractionCanvas");
        foreach (string crow in new[] { "WindCrow", "MushroomCrow", "BunnyCrow" })
        {
            // Entering a crow turns on the shared prompt; F then one click show that crow's second
            // sentence, although all three crows are in the scene.
            Play("enter " + crow);
            Assert.True(prompt.enabled);
            Play("press F", "click");
            Assert.Equal(crow, Get<Text>("NameText").text);
            Assert.Equal(crow + " says two.", Get<Text>("DialogueText").text);
            Play("exit " + crow);
            Assert.False(prompt.enabled);
        }
    }

    [Fact]
    public void NotesShowTheirTextWithAMeow()
    {
        Load("level_1_house");
        Play("enter StartNote");
        // Which of the four meows plays is random, so any one of them playing passes.
        Assert.True(Shown("Panel") && Enumerable.Range(1, 4).Any(i => Sound("Meow" + i).isPlaying));
        Assert.Equal("Find the magic book and the wand.", Get<Text>("Panel").text);
        // The panel stays up for 290 frames and is gone within 20 more, about five seconds.
        Play("wait 290");
        Assert.True(Shown("Panel"));
        Play("wait 20");
        Assert.False(Shown("Panel"));
        // Walking out and back in does not show the start note again, and the other note waits for
        // F.
        Play("exit StartNote", "enter StartNote");
        Assert.False(Shown("Panel"));

        Play("enter Note", "press F");
        Assert.Equal("The way out is behind the house.", Get<Text>("Panel").text);
    }

    [Fact]
    public void HouseDoorOpensOnFAndClosesOnLeaving()
    {
        Load("level_1_house");
        var door = Get<Animator>("Door");
        // Walking through without F opens nothing, so leaving plays no closing sound.
        Play("enter DoorTrigger", "exit DoorTrigger");
        Assert.False(Sound("InDoorClose").isPlaying);
        Play("enter DoorTrigger", "press F");
        Assert.True(door.GetBool("isOpening") && Sound("DoorOpen").isPlaying);
        Play("exit DoorTrigger");
        Assert.True(!door.GetBool("isOpening") && Sound("InDoorClose").isPlaying);
    }

    [Fact]
    public void BookAndWandOpenTheWayToTheForest()
    {
        Load("level_1_house");
        var flags = Get<Flags>("Player");
        // Taking the book hides it with a Plop, but the exit still refuses the forest until the
        // wand is taken too.
        Play("enter MagicBook", "press F");
        Assert.True(flags.bookCollected && Sound("Plop").isPlaying && !Shown("MagicBook"));
        Play("enter ExitTrigger");
        Assert.Equal("level_1_house", SceneManager.GetActiveScene().name);
        Play("enter MagicWand", "press F");
        Assert.True(flags.wandCollected && !Shown("MagicWand"));
        Play("enter ExitTrigger");
        Assert.Equal("level 2 forest", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FenceGateOpensAndClosesOnF()
    {
        Load("level 2 forest");
        var gate = Get<DoorController>("Fence");
        var collider = Get<BoxCollider>("Fence");
        // F toggles the gate, and the fence's collider is off while the gate stands open.
        Play("enter FenceTrigger", "press F");
        Assert.True(gate.IsDoorOpen && !collider.enabled && Sound("DoorOpen").isPlaying);
        Play("press F");
        Assert.True(gate.IsDoorClosed && collider.enabled && Sound("DoorClose").isPlaying);
    }

    [Fact]
    public void WaterSpellLastsItsDurationAndNotDuringWind()
    {
        Load("level 2 forest");
        var water = Get<MeshRenderer>("WaterSpell");
        var icon = Get<Image>("WaterIcon");
        Play("press E");
        Assert.True(water.enabled && Get<BoxCollider>("WaterSpell").enabled && Sound("WaterSpell").isPlaying);
        Assert.Equal(Color.grey, icon.color);
        Play("wait 60");
        Assert.False(water.enabled || Get<BoxCollider>("WaterSpell").enabled);
        Assert.Equal(Color.white, icon.color);

        // While the wind spell runs, E does nothing.
        Play("press Q", "press E");
        Assert.False(water.enabled);
    }

    [Fact]
    public void WindSpellTurnsTheWindmillAndTheRelayPassesItOn()
    {
        Load("level 2 forest");
        var wind = Get<ParticleSystem>("WindSpell");
        // Q does nothing while the water runs; once the water's frames have passed, Q casts wind.
        Play("press E", "press Q");
        Assert.False(wind.isPlaying);
        Play("wait 60", "press Q");
        Assert.True(wind.isPlaying && Get<CapsuleCollider>("WindSpell").enabled && Sound("WindSpell").isPlaying);
        Assert.Equal(Color.grey, Get<Image>("WindIcon").color);

        var windmill = Get<Animator>("Windmill");
        // The windmill turns only while wind is in its trigger.
        Play("enter WindmillTrigger WindSpell");
        Assert.True(windmill.GetBool("windmillIsActive"));
        Play("exit WindmillTrigger WindSpell");
        Assert.False(windmill.GetBool("windmillIsActive"));

        var relay = Get<ParticleSystem>("RelayWind");
        // The relay ignores its own wind and starts only on the spell's wind.
        Play("enter WindRelay RelayWind");
        Assert.False(relay.isPlaying);
        Play("enter WindRelay WindSpell");
        Assert.True(relay.isPlaying && Get<CapsuleCollider>("RelayWind").enabled);
        // The spell's wind stops on its 60th frame, but the relay keeps blowing past 600 frames
        // and stops within 5 more.
        Play("wait 600");
        Assert.True(relay.isPlaying);
        Assert.False(wind.isPlaying || Get<CapsuleCollider>("WindSpell").enabled);
        Assert.Equal(Color.white, Get<Image>("WindIcon").color);
        Play("wait 5");
        Assert.False(relay.isPlaying || Get<CapsuleCollider>("RelayWind").enabled);
    }

    [Fact]
    public void RabbitFleesAndDiesInWetMudWhichDries()
    {
        Load("level 2 forest");
        GameObject rabbit = GameObject.Find("Rabbit");
        var animator = rabbit.GetComponent<Animator>();
        Play("wait 10");
        Assert.Equal(6f, rabbit.transform.position.z);
        // The rabbit stays at z 6 until the player walks toward it, then moves further along z.
        Play("hold W", "wait 30", "release W");
        Assert.True(animator.GetBool("isMoving") && rabbit.transform.position.z > 6f);

        var mud = Get<MatschColliderScript>("Matsch");
        // Dry mud does not kill, and water wets the mud only while the spell is cast.
        Play("enter Matsch Rabbit");
        Assert.False(animator.GetBool("isDead"));
        Play("enter Matsch WaterSpell");
        Assert.False(mud.isWet);
        Play("press E", "enter Matsch WaterSpell");
        Assert.True(mud.isWet);
        Assert.Equal("WetMatsch", Get<MeshRenderer>("Matsch").material.name);
        // Wet mud dries after about 1800 frames (30 seconds): it is still wet 1790 frames on and
        // dry 20 frames later, with the dry material back.
        Play("wait 1790");
        Assert.True(mud.isWet);
        Play("wait 20");
        Assert.False(mud.isWet);
        Assert.Equal("Matsch", Get<MeshRenderer>("Matsch").material.name);

        // In wet mud the rabbit dies, its agent speed drops to 0, and the blue orb appears at full
        // scale with its collider on.
        Play("press E", "enter Matsch WaterSpell", "enter Matsch Rabbit");
        Assert.True(animator.GetBool("isDead") && Get<BoxCollider>("BlueOrb").enabled);
        Assert.Equal(0f, rabbit.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(1f, GameObject.Find("BlueOrb").transform.localScale.x);
    }

    [Fact]
    public void OrbsSwitchAndClearTheirPuzzlesRocks()
    {
        Load("level 2 forest");
        GameObject blue = GameObject.Find("BlueOrb");
        // Created after the load, so the engine registers it with the scene's objects.
        var green = new GameObject("GreenOrb") { tag = "GreenOrb" };
        var stone = new GameObject("Stone");
        // An untagged object is no orb, so switching it changes nothing.
        InventoryScript.switchOrb(stone);
        Assert.False(InventoryScript.getOrbStatus(stone) || InventoryScript.getOrbStatus(green) || InventoryScript.getOrbStatus(blue));

        InventoryScript.switchOrb(green);
        // After a frame, the green orb clears both second-puzzle rocks and leaves the third
        // puzzle's rocks in place.
        Play("wait 1");
        Assert.True(InventoryScript.getOrbStatus(green) && !InventoryScript.getOrbStatus(blue));
        Assert.False(Get<MeshRenderer>("SecondPuzzleRock1").enabled || Get<CapsuleCollider>("SecondPuzzleRock2").enabled);
        Assert.True(Get<MeshRenderer>("ThirdPuzzleRock1").enabled && Get<CapsuleCollider>("ThirdPuzzleRock2").enabled);

        // Blue, after a frame, clears the third puzzle's rocks.
        InventoryScript.switchOrb(blue);
        Play("wait 1");
        Assert.False(Get<MeshRenderer>("ThirdPuzzleRock2").enabled || Get<CapsuleCollider>("ThirdPuzzleRock1").enabled);
        InventoryScript.switchOrb(green);
        Assert.False(InventoryScript.getOrbStatus(green));
    }
}
