using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// SoundEngine takes care of all music cues and sound effects in the game
[RequireComponent(typeof(AudioSource))]
public class SoundEngine : MonoBehaviour
{
    // prepare a hookin for other scripts
    public static SoundEngine Instance {
        // Adding the component runs Awake at once, which fills _instance before the return below.
        // The two AudioSources come first, as Start takes the first for music and the second for
        // effects.
        get {
            if(_instance == null) {
                GameObject soundObj = new GameObject("SoundEngine");
                soundObj.AddComponent<AudioSource>();
                soundObj.AddComponent<AudioSource>();
                soundObj.AddComponent<SoundEngine>();
            }
            return _instance;
        }
    }

    // set while a music coroutine is running
    public bool activeCoroutine;

    [Header("Sound Engine")]
    public int currentTrack;

    // soudn track array store all soundtracks on hand
    public AudioClip[] SoundTrack;

    // soundffx or sound effects that play only on hand
    public AudioClip[] SoundFX;

    // values from 0-100
    public int music_volume;
    // values from 0-100
    public int sound_volume;

    // the source of the music
    AudioSource audioSource;
    // the source of the effect
    AudioSource soundfxSource;

    /// <summary>
    /// Set in Awake, so the most recently awakened SoundEngine becomes the shared one.
    /// </summary>
    static SoundEngine _instance;

    public void setLoop (bool loop) {
        if (loop)
            audioSource.loop = true;
        else
            audioSource.loop = false;
    }

    // setMapMusic toggles a specifically timed music cue by map
    public void setMapMusic () {
        // Maps not listed below fall back to track 0.
        int currTrack = 0;

        switch(mapEngine.Instance.CURRENTMAP)
        {
            case (int) MAPINVOLVED.WHISPER_WOODS_ENTRANCE:
                currTrack = 24;
                break;
            case (int) MAPINVOLVED.WHISPER_WOODS:
                currTrack = 14;
                break;
            case (int) MAPINVOLVED.WHISPER_CAVE:
            case (int) MAPINVOLVED.KARST_INTENRIOR:
                currTrack = 1;
                break;
            case (int) MAPINVOLVED.TAZIR:
            case (int) MAPINVOLVED.DERLIN:
                currTrack = 2;
                break;
            case (int) MAPINVOLVED.ICECAP_INTERIOR:
                currTrack = 6;
                break;
            case (int) MAPINVOLVED.LITHOPOLIS:
            case (int) MAPINVOLVED.LITHOPOLIS_GATE:
            case (int) MAPINVOLVED.OUTSKIRTS:
            case (int) MAPINVOLVED.VALLEY_OF_HOWL:
            case (int) MAPINVOLVED.MINE_SHAFT:
                currTrack = 9;
                break;
            case (int) MAPINVOLVED.LITHOPOLIS_HOUSE:
                currTrack = 12;
                break;
            case (int) MAPINVOLVED.INN:
            case (int) MAPINVOLVED.INN_ROOM:
                currTrack = 13;
                break;
            case (int) MAPINVOLVED.TOWNHALL:
            case (int) MAPINVOLVED.TOWNHALL_OFFICE:
                currTrack = 15;
                break;
            case (int) MAPINVOLVED.UNDERGROUND:
            case (int) MAPINVOLVED.UNDERGROUND_PLACE:
                currTrack = 16;
                break;
            case (int) MAPINVOLVED.STEINER:
                currTrack = 17;
                break;
            case (int) MAPINVOLVED.SNIP_SNAP:
            case (int) MAPINVOLVED.SNIP_SNAP_FORT:
                currTrack = 18;
                break;
            case (int) MAPINVOLVED.CHAMBER:
            case (int) MAPINVOLVED.CAVERN:
            case (int) MAPINVOLVED.CROSSROADS:
                currTrack = 20;
                break;
            case (int) MAPINVOLVED.OLAM:
                currTrack = 21;
                break;
        }

        // Re-entering a map with the same track keeps the song going instead of restarting it.
        if(currTrack == currentTrack)
            return;

        // Always loops and fades for map changes.
        StartCoroutine(PlayMusic(currTrack, true, true));
    }

    public void stopMusic () {
        audioSource.Stop();
    }

    public void startMusic() {
        audioSource.Play();
    }

    public void stopEffect() {
        soundfxSource.Stop();
    }


    public bool musicIsON() {
        return audioSource.isPlaying;
    }

    // runs the coroutine for various music cues
    public IEnumerator PlayMusic (int trackID, bool loop=true, bool fade=false, float rate = .1f) {
        // Cleared only when the coroutine reaches its end, including after any fade-in.
        activeCoroutine = true;

        // Recorded before the wait so a second setMapMusic call sees the new track and returns
        // early.
        currentTrack = trackID;
        // wait for audioSource to be ready, Components can be slow to start
        while (audioSource == null)
            yield return null;

        // loops it back for an extended cue
        if(loop)
            audioSource.loop = true;
        else
            audioSource.loop = false;

        // fade takes the volume down and then back up
        if (fade) {
            // Steps down by rate per wait; with rate .1 from full volume that is about ten steps
            // to near silence.
            while(audioSource.volume > .01f) {
                audioSource.volume -= rate;
                yield return new WaitForSeconds(.005f);
            }
        } else {
            // Without a fade the volume is reset directly from the 0-100 setting.
            audioSource.volume = music_volume / 100.0f;
        }

        // stop the song so you can replay it
        audioSource.Stop();

        // give the audio source a sound track
        audioSource.clip = SoundTrack[currentTrack];
        // The clip is swapped while the volume is low so the change is not heard at full level.
        audioSource.Play();

        if (fade) {
            // Fade-in climbs at a fifth of the fade-out rate, e.g. .02 per step, so reaching .8
            // takes about forty steps; it stops within .01 of the target.
            while(audioSource.volume < (music_volume / 100.0f - 0.01f)) {
                audioSource.volume += rate / 5.0f;
                yield return new WaitForSeconds(.005f);
            }
        } 

        activeCoroutine = false;
    }

    public void setMusicVolume (){
        audioSource.volume = music_volume / 100.0f;
    }

    public void setSFXVolume (){
        soundfxSource.volume = sound_volume / 100.0f;
    }


    // lower volume function fron engine
    public void lowerMusicVolume(int value, bool fade) {
        StartCoroutine(LowerMusicVolume(value, fade));
    }

    public void lowerMusicTemp(int value, bool fade = false) {
        StartCoroutine(LowerMusicTemp(value, fade));
    }

    /// <summary>
    /// Shared guard, so lowering, temporary lowering and raising never run at the same time; a
    /// request made while one runs is dropped, not queued.
    /// </summary>
    public bool CHANGINGVOL;
    // lwoer the music before timout
    IEnumerator LowerMusicVolume(int value, bool fade) {
        // A target above the current setting is ignored; raising is handled by RaiseMusicVolume.
        if(CHANGINGVOL)
            yield break;

        if(value > music_volume)
            yield break;

        CHANGINGVOL = true;

        if(fade)
        {
            // This lowers the stored setting itself in steps of 2, so later setMusicVolume calls
            // keep the lower level.
            while(value < music_volume)
            {
                music_volume -= 2;
                audioSource.volume = music_volume / 100.0f;
                yield return new WaitForSeconds(.02f);
            }
            // Steps of 2 can overshoot an odd gap, so the exact target is applied at the end.
            audioSource.volume = value / 100.0f;
        } else {
            music_volume = value;
            audioSource.volume = value / 100.0f;
        }
        CHANGINGVOL = false;
    }

    /// <summary>
    /// Unlike LowerMusicVolume, only the source volume moves and music_volume is kept, so
    /// setMusicVolume can restore it.
    /// </summary>
    IEnumerator LowerMusicTemp(int value, bool fade) {
        if(CHANGINGVOL)
            yield break;

        if(value > music_volume)
            yield break;

        CHANGINGVOL = true;

        if(fade)
        {
            // Compares in whole percent, so the loop ends once the source is at or below value.
            while(value < (int)(audioSource.volume * 100))
            {
                audioSource.volume = audioSource.volume - .02f;
                yield return new WaitForSeconds(.02f);
            }
            audioSource.volume = value / 100.0f;
        } else {
            audioSource.volume = value / 100.0f;
        }
        CHANGINGVOL = false;
    }

    // raise the volume before timeout function
    public void raiseMusicVolume(int value, bool fade) {
        StartCoroutine(RaiseMusicVolume(value, fade));
    }

    IEnumerator RaiseMusicVolume(int value, bool fade) {
        if(CHANGINGVOL)
            yield break;

        // The stored setting is raised in steps of 2 and may end up to 1 above value, e.g. 51 when
        // asked for 50 from 45.
        if(value < music_volume)
            yield break;

        CHANGINGVOL = true;

        if (fade) {
            print("FADING");
            while(value > music_volume) {
                music_volume += 2;
                audioSource.volume = music_volume / 100.0f;
                yield return new WaitForSeconds(.02f);
            }
        } else {
            music_volume = value;
            audioSource.volume = value / 100.0f;
        }

        CHANGINGVOL = false;
    }


    // this plays a sound effect with the music lowered for its length
    public void playTimedEffect (int soundeffect) {
        StartCoroutine(PlayTimedEffect(soundeffect));
    }

    IEnumerator PlayTimedEffect (int sound) {
        // Ducks music to an eighth of its setting, e.g. 80 becomes 10.
        Coroutine duck = StartCoroutine(LowerMusicTemp(music_volume / 8, true));

        soundfxSource.clip = SoundFX[sound];
        soundfxSource.Play();
        print(soundfxSource.clip.length);
        // Waits the clip length, then restores the stored setting, which the temporary lowering left
        // unchanged. A duck still fading is stopped first, and its guard cleared, so it cannot lower
        // the music again after the restore.
        yield return new WaitForSeconds(soundfxSource.clip.length);

        StopCoroutine(duck);
        CHANGINGVOL = false;
        setMusicVolume();
    }

    // this fuction play the sound effects and finds out if they should be played by the timed engine
    public void playEffect (int sound) {
        // Only these attack and spell effects during a battle turn lower the music; every other
        // case plays straight through.
        if(GameManager.Instance.gameState == GAMESTATE.BATTLE && battleEngine.Instance.currentState == battleEngine.BATTLESTATE.TURN)
            if((new List<int>{(int) SOUNDEFFECTS.SWORD_SWISH,
                             (int) SOUNDEFFECTS.CROSSCHOP,
                             (int) SOUNDEFFECTS.FIRE_SPELL,
                             (int) SOUNDEFFECTS.HEAL_SPELL,
                             (int) SOUNDEFFECTS.ROCK_GOLEM,
                             (int) SOUNDEFFECTS.GROUP_TAUNT,
                             (int) SOUNDEFFECTS.APPARATE,
                             (int) SOUNDEFFECTS.SOUL_RAKE,
                             }).Contains(sound)){
                playTimedEffect(sound);
                return;
            }             

        // Playing a new effect replaces any effect still sounding on this source.
        soundfxSource.clip = SoundFX[sound];
        soundfxSource.Play();
    }

    void Start () {
        // Expects the first AudioSource on the object for music and the second for effects; their
        // order decides which is which.
        AudioSource[] all_sources = GetComponents<AudioSource>();

        audioSource = all_sources[0];
        soundfxSource = all_sources[1];

        setMusicVolume();
        setSFXVolume();
    }

    void Awake()
    {
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
