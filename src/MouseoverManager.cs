/*
 * Gives menu buttons their hover feedback by branching on the hovered object's name and its
 * parent's name. On enter it picks and plays a hover sound through PASystemManager, scales the
 * difficulty buttons, and shows the matching TXT LABEL text found with GameObject.Find. For the
 * Gold and Blood buttons it also starts the team choice effects, cursor and audio. On exit it
 * undoes these: it sets the scale back to 1, hides labels, turns the team effects off, and fades
 * and then stops the button's audio. Both handlers need the named scene objects to exist, and they
 * share no fields.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MouseoverManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    /// <summary>
    /// Sets an absolute uniform scale, not one relative to the current scale. It first cancels
    /// every tween on this object, so a new scale wins over one still running. A duration of 0
    /// applies the scale at once.
    /// </summary>
    private void ChangeSize(float multiplier, float duration) {
        LeanTween.cancel(gameObject);
        LeanTween.scale(gameObject, new Vector3(multiplier, multiplier, multiplier), duration).setEase(LeanTweenType.easeOutCirc);
    }
    
    public void OnPointerEnter(PointerEventData eventData) {
        // Read once per enter; it decides both the sound branch and the text the Leaderboards and
        // Trophies labels get.
        bool button_interactable = GetComponent<Button>().interactable ? true : false;
        // Hover sounds are skipped in the "0 Vanity Cards" scene and on disabled buttons.
        if (button_interactable && Globals.instance.currentScene != "0 Vanity Cards") {
            string sound_name = "guiMouseOver";
            // Name checks take precedence in order; the parent-name check only applies when none
            // of the button names match.
            if (gameObject.name == "IMG BTN Yes" || gameObject.name == "IMG BTN No" || gameObject.name == "IMG BTN Accept" || gameObject.name == "IMG BTN Decline" || gameObject.name == "IMG BTN OK") {
                sound_name = "guiMouseOverRuby";
            } else if (gameObject.name == "IMG BTN Dunce" || 
                       gameObject.name == "IMG BTN Novice" || 
                       gameObject.name == "IMG BTN Apprentice" || 
                       gameObject.name == "IMG BTN Jockey" || 
                       gameObject.name == "IMG BTN Expert" || 
                       gameObject.name == "IMG BTN Master" || 
                       gameObject.name == "IMG BTN Grandmaster" || 
                       gameObject.name == "IMG BTN Champion" ||
                       gameObject.name == "IMG BTN Two-Player") {
                sound_name = "guiMouseOverNewGame";
                // Enlarges the button to 1.008 at once; OnPointerExit returns it to 1.
                ChangeSize(1.008f, 0);
            } else if (transform.parent.gameObject.name == "DRIVER NULL LEFT" || transform.parent.gameObject.name == "DRIVER NULL RIGHT" || transform.parent.gameObject.name == "DRIVER NULL BOTTOM") {
                sound_name = "guiMouseOverSettings";
            }
            PASystemManager.instance.PlaySound(sound_name);
        } else if (gameObject.name == "IMG BTN Novice" || gameObject.name == "IMG BTN Apprentice" || gameObject.name == "IMG BTN Jockey" || gameObject.name == "IMG BTN Expert" || gameObject.name == "IMG BTN Master" || gameObject.name == "IMG BTN Grandmaster" || gameObject.name == "IMG BTN Champion") {
            ChangeSize(0.992f, 0);
            PASystemManager.instance.PlaySound("guiMouseOverNewGameOff");
        }
        // This label chain runs on every enter, independent of the sound branch above, so a button
        // can both play a sound and show a label.
        if (gameObject.name == "IMG BTN Leaderboards") {
            TextMeshProUGUI text = GameObject.Find("TXT LABEL Leaderboards").GetComponent<TextMeshProUGUI>();
            if (button_interactable) {
                text.text = Globals.instance.textLeaderboards;
            } else {
                text.text = Globals.instance.textGameJoltRequired;
                PASystemManager.instance.PlaySound("gameJoltRequired");
            }
            text.enabled = true;
        } else if (gameObject.name == "IMG BTN Trophies") {
            TextMeshProUGUI text = GameObject.Find("TXT LABEL Trophies").GetComponent<TextMeshProUGUI>();
            if (button_interactable) {
                text.text = Globals.instance.textTrophies;
            } else {
                text.text = Globals.instance.textGameJoltRequired;
                PASystemManager.instance.PlaySound("gameJoltRequired");
            }
            text.enabled = true;
        } else if (gameObject.name == "IMG BTN Main Menu") {
            GameObject.Find("TXT LABEL Main Menu").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "IMG BTN New Game Menu") {
            GameObject.Find("TXT LABEL New Game Menu").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "IMG BTN Toggle View") {
            GameObject.Find("TXT LABEL Toggle View").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "IMG BTN Settings") {
            GameObject.Find("TXT LABEL Settings").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "IMG BTN Reset Cam") {
            GameObject.Find("TXT LABEL Reset Cam").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "IMG BTN Undo" && button_interactable) {
            GameObject.Find("TXT LABEL Undo").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "IMG BTN Toggle Mode") {
            GameObject.Find("TXT LABEL Toggle Mode").GetComponent<TextMeshProUGUI>().enabled = true;
        } else if (gameObject.name == "TXT BTN GameJolt" && Globals.instance.soundsOn) {
            GetComponent<AudioSource>().Play();
        } else if (gameObject.name == "IMG BTN Gold" || gameObject.name == "IMG BTN Blood") {
            // Team hover effects run only until VanityCardsManager reports the choice is made; the
            // exit handler checks the same flag.
            if (!GameObject.Find("SCENE MGMT Vanity Cards").GetComponent<VanityCardsManager>().teamChoiceMade) {
                ChangeSize(1.018f, 0.18f);
                // Defaults to "gold"; only the Blood button switches to "red". The same string
                // drives both the FX mode and the cursor.
                string team_choice_color = "gold";
                if (gameObject.name == "IMG BTN Blood") {
                    team_choice_color = "red";
                }
                GameObject.Find("CANVAS Team Choice").GetComponent<TeamChoiceFXManager>().ManageFX(team_choice_color);
                CursorManager.instance.ChangeCursor(team_choice_color);
                // Called with false here and with true on exit.
                GameObject.Find("SCENE MGMT Vanity Cards").GetComponent<VanityCardsManager>().ChangeVolume(false);
                AudioSource source = GetComponent<AudioSource>();
                // Volume is reset on every enter because exit fades it to 0. ChangeSize above also
                // cancels any fade tween still running on this object.
                source.volume = 0.72f;
                source.Play();
            }
        } else if (gameObject.name == "IMG BTN English" || 
                   gameObject.name == "IMG BTN Spanish" || 
                   gameObject.name == "IMG BTN French" || 
                   gameObject.name == "IMG BTN German" ||
                   gameObject.name == "IMG BTN Italian" || 
                   gameObject.name == "IMG BTN Portuguese" || 
                   gameObject.name == "IMG BTN Russian" || 
                   gameObject.name == "IMG BTN Polish" ||
                   gameObject.name == "IMG BTN Dutch" || 
                   gameObject.name == "IMG BTN Urdu") {
            GetComponent<AudioSource>().Play();
        }
    }
    
    public void OnPointerExit(PointerEventData eventData) {
        // Resets the nine difficulty buttons to scale 1, which covers both the enlarged 1.008 and
        // the shrunk 0.992 state.
        if (gameObject.name == "IMG BTN Dunce" || 
            gameObject.name == "IMG BTN Novice" || 
            gameObject.name == "IMG BTN Apprentice" || 
            gameObject.name == "IMG BTN Jockey" || 
            gameObject.name == "IMG BTN Expert" || 
            gameObject.name == "IMG BTN Master" || 
            gameObject.name == "IMG BTN Grandmaster" || 
            gameObject.name == "IMG BTN Champion" ||
            gameObject.name == "IMG BTN Two-Player") {
            ChangeSize(1, 0);
        }
        if (gameObject.name == "IMG BTN Leaderboards") {
            GameObject.Find("TXT LABEL Leaderboards").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Trophies") {
            GameObject.Find("TXT LABEL Trophies").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Main Menu") {
            GameObject.Find("TXT LABEL Main Menu").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN New Game Menu") {
            GameObject.Find("TXT LABEL New Game Menu").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Toggle View") {
            GameObject.Find("TXT LABEL Toggle View").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Settings") {
            GameObject.Find("TXT LABEL Settings").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Reset Cam") {
            GameObject.Find("TXT LABEL Reset Cam").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Undo") {
            GameObject.Find("TXT LABEL Undo").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "IMG BTN Toggle Mode") {
            GameObject.Find("TXT LABEL Toggle Mode").GetComponent<TextMeshProUGUI>().enabled = false;
        } else if (gameObject.name == "TXT BTN GameJolt") {
            EndAudio();
        } else if (gameObject.name == "IMG BTN Gold" || gameObject.name == "IMG BTN Blood") {
            if (!GameObject.Find("SCENE MGMT Vanity Cards").GetComponent<VanityCardsManager>().teamChoiceMade) {
                // Shrinks back over 0.08 s, faster than the 0.18 s enlarge on enter.
                ChangeSize(1f, 0.08f);
                CursorManager.instance.ChangeCursor("silver");
                GameObject.Find("SCENE MGMT Vanity Cards").GetComponent<VanityCardsManager>().ChangeVolume(true);
                AudioSource sound = GetComponent<AudioSource>();
                // Fades the current volume to 0 over 0.14 s and then stops the source. The tween
                // is bound to this object, so the LeanTween.cancel in a later ChangeSize stops the
                // fade early.
                LeanTween.value(gameObject, sound.volume, 0, 0.14f).setOnUpdate(
                    (float vol) => {
                        sound.volume = vol;
                    }).setOnComplete(EndAudio).setEase(LeanTweenType.easeOutCirc);
            
                GameObject.Find("CANVAS Team Choice").GetComponent<TeamChoiceFXManager>().ManageFX("off");
            }
        }
    }
	
    /// <summary>
    /// Used directly for the text button and as the completion callback of the team-button fade.
    /// </summary>
    private void EndAudio() {
        GetComponent<AudioSource>().Stop();
    }
}
