using UnityEngine;

//============================================================
// File:		PASystemManager.cs
// Game:		Labyrinth of the Old Ones
// Release:     V1.2.3 [build 125] - 2021-07-20
//============================================================
// This script is the game's "PA System" which controls both
// music and sound effects. Since nearly all sounds in the game
// arrive through this script, the PlaySound function is where
// the Sounds on/off switch is enforced. Sounds played here are
// held in a common pool of 6 audio sources that cyle as each
// new sound is played.
//============================================================

public class PASystemManager : MonoBehaviour {

    /// <summary>
    /// Other scripts, including Globals and GameJoltManager, reach the pool through this reference.
    /// </summary>
    public static PASystemManager instance;       // Declare variables

    /// <summary>
    /// Each clip name here must match a string in PlaySound's if chain. A clip left unassigned in
    /// the Inspector stays null and is never played.
    /// </summary>
    public AudioClip AIOfferDraw;
    public AudioClip backDrum;
    public AudioClip cameraReset;
    public AudioClip cameraResetFail;
    public AudioClip gameJoltRequired;
    public AudioClip gameJoltSignIn;
    public AudioClip gameJoltSignInError;
    public AudioClip gameJoltSignInSuccess;
    public AudioClip gameJoltSignInCancelled;
    public AudioClip gameJoltSignOut;
    public AudioClip gameJoltThunder;
    public AudioClip gameJoltTrophy;
    public AudioClip gameJoltTypewriter;
    public AudioClip guiClickRuby;
    public AudioClip guiMouseOver;
    public AudioClip guiMouseOverRuby;
    public AudioClip guiMouseOverNewGame;
    public AudioClip guiMouseOverNewGameOff;
    public AudioClip guiMouseOverSettings;
    public AudioClip modalDismiss;
    public AudioClip modeChange1;
    public AudioClip modeChange2;
    public AudioClip newBattle;
    public AudioClip newDuel;
    public AudioClip newGame;
    public AudioClip optionSwitch;
    public AudioClip pageTurn1;
    public AudioClip pageTurn2;
    public AudioClip piecePickUp;
    public AudioClip pieceSetDown;
    public AudioClip settingsHide;
    public AudioClip settingsShow;
    public AudioClip trumpetDraw;
    public AudioClip trumpetLose;
    public AudioClip trumpetWin;
    public AudioClip tutorialBell;
    public AudioClip tutorialSlab;
    public AudioClip tutorialSnare;
    public AudioClip tutorialSwish;
    public AudioClip undo;

    /// <summary>
    /// The six pooled voices, in Inspector order. They are searched in this order for a free one.
    /// </summary>
    private AudioSource voice0;
    private AudioSource voice1;
    private AudioSource voice2;
    private AudioSource voice3;
    private AudioSource voice4;
    private AudioSource voice5;

    //========================================================
    // At first load                                          
    //========================================================
    void Awake() {

        // Create singleton

        instance = this;

        // Build availablce audio source pool

        AudioSource[] myAudioSources = gameObject.GetComponents<AudioSource>();     // Returns array of sources as they are ordered
                                                                                        // (not randomly) in the Inspector UI

        voice0 = myAudioSources[0];
        // The GameObject must carry at least six AudioSource components, or Awake throws an index
        // error. Any sources beyond six are unused.
        voice1 = myAudioSources[1];
        voice2 = myAudioSources[2];
        voice3 = myAudioSources[3];
        voice4 = myAudioSources[4];
        voice5 = myAudioSources[5];

    }       // End Awake

    //========================================================
    // Toggle Sounds switch and call audible feedback         
    //========================================================
    public void ToggleSounds() {

        // Flipped before the sources are flushed and before feedback, so the feedback sound plays
        // only when sounds are being turned on.
        Globals.instance.soundsOn = !Globals.instance.soundsOn;     // The Sounds on/off switch

        // Stopping every voice means nothing keeps playing after sounds are switched off.
        voice0.Stop();      // Flush audio sources immediately
        voice1.Stop();
        voice2.Stop();
        voice3.Stop();
        voice4.Stop();
        voice5.Stop();

        PlaySound("optionSwitch");      // Audible feedback

        // The preference is saved on every toggle, so the new setting is written to disk straight
        // away.
        FileIOManager.instance.SavePrefs();     // Save preferences

    }       // End ToggleSounds

    //========================================================
    // Play sounds from the voice pool. Most vulnerable to    
    // problems is the 'if' chain below since it must be kept 
    // in sync from both ends with the list of AudioClips     
    // asigned to each variable at the top of this script.    
    //========================================================
    public void PlaySound(string soundName) {

        // This is the single on/off gate for pooled sounds. When sounds are off, nothing is looked
        // up and no name is logged.
        if (Globals.instance.soundsOn) {

            AudioClip soundNameTarget = null;

            // The lookup is by exact, case-sensitive string. A new clip needs both a field above
            // and a branch here.
            if (soundName == "AIOfferDraw") {
                soundNameTarget = AIOfferDraw;
            } else if (soundName == "backDrum") {
                soundNameTarget = backDrum;
            } else if (soundName == "cameraReset") {
                soundNameTarget = cameraReset;
            } else if (soundName == "cameraResetFail") {
                soundNameTarget = cameraResetFail;
            } else if (soundName == "gameJoltRequired") {
                soundNameTarget = gameJoltRequired;
            } else if (soundName == "gameJoltSignIn") {
                soundNameTarget = gameJoltSignIn;
            } else if (soundName == "gameJoltSignInCancelled") {
                soundNameTarget = gameJoltSignInCancelled;
            } else if (soundName == "gameJoltSignInError") {
                soundNameTarget = gameJoltSignInError;
            } else if (soundName == "gameJoltSignInSuccess") {
                soundNameTarget = gameJoltSignInSuccess;
            } else if (soundName == "gameJoltSignOut") {
                soundNameTarget = gameJoltSignOut;
            } else if (soundName == "gameJoltThunder") {
                soundNameTarget = gameJoltThunder;
            } else if (soundName == "gameJoltTrophy") {
                soundNameTarget = gameJoltTrophy;
            } else if (soundName == "gameJoltTypewriter") {
                soundNameTarget = gameJoltTypewriter;
            } else if (soundName == "guiClickRuby") {
                soundNameTarget = guiClickRuby;
            } else if (soundName == "guiMouseOver") {
                soundNameTarget = guiMouseOver;
            } else if (soundName == "guiMouseOverRuby") {
                soundNameTarget = guiMouseOverRuby;
            } else if (soundName == "guiMouseOverNewGame") {
                soundNameTarget = guiMouseOverNewGame;
            } else if (soundName == "guiMouseOverNewGameOff") {
                soundNameTarget = guiMouseOverNewGameOff;
            } else if (soundName == "guiMouseOverSettings") {
                soundNameTarget = guiMouseOverSettings;
            } else if (soundName == "modalDismiss") {
                soundNameTarget = modalDismiss;
            } else if (soundName == "modeChange1") {
                soundNameTarget = modeChange1;
            } else if (soundName == "modeChange2") {
                soundNameTarget = modeChange2;
            } else if (soundName == "newBattle") {
                soundNameTarget = newBattle;
            } else if (soundName == "newDuel") {
                soundNameTarget = newDuel;
            } else if (soundName == "newGame") {
                soundNameTarget = newGame;
            } else if (soundName == "optionSwitch") {
                soundNameTarget = optionSwitch;
            } else if (soundName == "pageTurn1") {
                soundNameTarget = pageTurn1;
            } else if (soundName == "pageTurn2") {
                soundNameTarget = pageTurn2;
            } else if (soundName == "piecePickUp") {
                soundNameTarget = piecePickUp;
            } else if (soundName == "pieceSetDown") {
                soundNameTarget = pieceSetDown;
            } else if (soundName == "settingsHide") {
                soundNameTarget = settingsHide;
            } else if (soundName == "settingsShow") {
                soundNameTarget = settingsShow;
            } else if (soundName == "trumpetWin") {
                soundNameTarget = trumpetWin;
            } else if (soundName == "trumpetLose") {
                soundNameTarget = trumpetLose;
            } else if (soundName == "trumpetDraw") {
                soundNameTarget = trumpetDraw;
            } else if (soundName == "tutorialBell") {
                soundNameTarget = tutorialBell;
            } else if (soundName == "tutorialSlab") {
                soundNameTarget = tutorialSlab;
            } else if (soundName == "tutorialSnare") {
                soundNameTarget = tutorialSnare;
            } else if (soundName == "tutorialSwish") {
                soundNameTarget = tutorialSwish;
            } else if (soundName == "undo") {
                soundNameTarget = undo;
            } else {

                // An unknown name leaves the target null. It is logged and nothing plays.
                Debug.Log("PASystemManager.PlaySound failed! No AudioClip '" + soundName + "' exists");

            }   // End if chain

            // "Play" sound

            if (soundNameTarget != null) {      // Whether the if chain catches bad input or not
                                                // we must prevent Play from being called with
                                                // a null AudioClip

                if (voice0.isPlaying == false) {
                    voice0.clip = soundNameTarget;
                    voice0.Play();
                } else if (voice1.isPlaying == false) {
                    voice1.clip = soundNameTarget;
                    voice1.Play();
                } else if (voice2.isPlaying == false) {
                    voice2.clip = soundNameTarget;
                    voice2.Play();
                } else if (voice3.isPlaying == false) {
                    voice3.clip = soundNameTarget;
                    voice3.Play();
                } else if (voice4.isPlaying == false) {
                    voice4.clip = soundNameTarget;
                    voice4.Play();
                } else if (voice5.isPlaying == false) {
                    voice5.clip = soundNameTarget;
                    voice5.Play();
                } else {    // None available - attempt to grab one anyway,
                            // won't break anything but might sound weird

                    voice0.clip = soundNameTarget;
                    voice0.Play();
                }

            }   // End if

        }   // End if

    }       // End PlaySound

}       // End PASystemManager
