/*
 * Builds one AudioSource per configured Sound in Awake, then uses the active scene's name in Start
 * to pick a background theme and a looping footstep sound. Each frame, Update starts and stops
 * footsteps from the WASD keys, raises the footstep pitch while Left Shift is held, and mutes
 * footsteps during a jump until the player is grounded again. Play and Stop find a sound by name,
 * and other scripts reach them through FindObjectOfType<AudioManager>(). Awake must run before any
 * Play or Stop call, because the sources only exist after it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{

    public GameObject Player;
    /// <summary>
    /// Names are the keys for Play and Stop. Array.Find returns the first match, so a duplicate
    /// name hides every later entry with that name.
    /// </summary>
    public Sound[] sounds;
    public bool footsteps;
    public bool jumped;
    /// <summary>
    /// Assigned in Start only for the two scene names checked there. Update changes its source's
    /// pitch and volume directly.
    /// </summary>
    public Sound footstepSound;
    /// <summary>
    /// Counts frames since the jump, not seconds.
    /// </summary>
    public int wait;
    private Scene scene; 
    public int scenerie;

    void Awake()
    {
        foreach (Sound s in sounds)
        {
            // Each Sound gets its own AudioSource on this object, so several clips can play at
            // once and each keeps its own volume and pitch.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop= s.loop;
        }

        scenerie++;
    }

    void Start()
    {
        scene = SceneManager.GetActiveScene();
        Debug.Log(scene.name);

        if(scene.name == "level_1_house")
        { 
            Play("HouseTheme");

            footstepSound = Array.Find(sounds, sound => sound.name == "InDoorFootsteps");
        }

        if(scene.name == "level 2 forest")
        { 
            Play("Theme");

            footstepSound = Array.Find(sounds, sound => sound.name == "OutDoorFootsteps");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the press frame. The footsteps flag stops a second movement
        // key from restarting the looping clip from the beginning.
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D))
        {
            if (!footsteps)
            {

                if (scene.name == "level_1_house")
                {
                    Play("InDoorFootsteps");
                }
                
                if(scene.name == "level 2 forest")
                { 
                    Play("OutDoorFootsteps");
                }

                footsteps = true;
            }
            
        }
        // Footsteps stop only when all four keys are up, so switching from W to D keeps the loop
        // playing without a gap.
        if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.D))
        {
            if (footsteps)
            {
                if (scene.name == "level_1_house")
                {
                    Stop("InDoorFootsteps");
                }
                
                if(scene.name == "level 2 forest")
                { 
                    Stop("OutDoorFootsteps");
                }
                
                footsteps = false;

            }
        }

        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // Sprint pitch is 1.45, and releasing Shift sets 1.1. This overwrites the pitch copied
            // from the Sound in Awake.
            footstepSound.source.pitch = 1.45f;
        }

        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            footstepSound.source.pitch = 1.1f;
        }

        // Muting the volume instead of stopping the source keeps the loop running, so footsteps
        // come back mid-clip after landing.
        if(Input.GetKeyDown(KeyCode.Space) && Player.GetComponent<FirstPersonController>().isGrounded == true)
        {
            footstepSound.source.volume = 0f;
            
            Debug.Log("Player has jumped");
            Play("JumpUp");

            jumped = true;

        }

        if (jumped)
        {
            wait++;

            // At 60 fps, more than 60 frames is about one second. The grounded check keeps a long
            // fall muted until the player lands.
            if(wait > 60 && Player.GetComponent<FirstPersonController>().isGrounded == true)
            {
                footstepSound.source.volume = 1f;

                jumped = false;

                wait = 0;
            }

        }
        
    }

    public void Play(string name)
    {
        // Linear search by name each call. A missing name only logs a warning and returns.
        Sound s = Array.Find(sounds, sound => sound.name == name);
       
        if (s == null)
        {
            Debug.LogWarning("Sound with the name " + name + " was not found and could not be played");
            return;
        }
        
        s.source.Play();        
    }

    public void Stop(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound with the name " + name + " was not found and could not be stopped");
            return;
        }
        s.source.Stop();
    }
}
