using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Runs once on the first-load scene: forces sound and music on after loading prefs, fades the
/// intro card, then hands off to the main menu.
/// </summary>
public class FirstLoadManager : MonoBehaviour {

  public Image imgSettingsShadow;
  public Button imgSettingsButton;
	
  // Start is called before the first frame update
  void Start () {
    // Set the current scene
    Globals.instance.currentScene = "1 First Load";
      
    // Set the AudioSource of the BoomBox to play on awake
    // Set before anything else so the music player starts on its own when it is next enabled.
    BoomboxManager.instance.GetComponent<AudioSource>().playOnAwake = true;
    
    // Check saved Game Settings
    FileIOManager.instance.LoadPrefs ();
    
    // Audio is on by default.
    // Make sure the PA System is up, for loading sounds
    if (Globals.instance.soundsOn == false) {
      // The flag is set before the toggle, matching the order the music block below uses.
      Globals.instance.soundsOn = true;
      PASystemManager.instance.ToggleSounds ();
    }
    
    // Same behaviour for music. Make sure we have the Boombox for the next scene.
    if (Globals.instance.musicOn == false) {
      Globals.instance.musicOn = true;
      BoomboxManager.instance.ToggleMusic(true);
    }
    
    // Update languages from save
    TranslationManager.instance.UpdateSettingsTexts();
    
    // Show the vanity card
    // 1. Get the "IMG SPRITE Vanity Card" and "TXT DECAL Loading" object
    GameObject vanityObject = GameObject.Find("IMG SPRITE Vanity Card");
    GameObject loadingTxtObj = GameObject.Find("TXT DECAL Loading");
    GameObject loadingImgObj = GameObject.Find("IMG ANIM Loading Bar");

    // Stays zero when the vanity card is absent, so the scene change then fires after only 0.04
    // seconds.
    float duration = 0f;

    // 2. Fade out, shortly after we get to the next scene
    if (vanityObject != null) 
    {
      RectTransform rT = vanityObject.GetComponent<RectTransform>();
      // Only the card is null-checked; if it exists but the loading text or bar does not, these
      // lines throw.
      TextMeshProUGUI words = loadingTxtObj.GetComponent<TextMeshProUGUI>();
      RectTransform rTimg = loadingImgObj.GetComponent<RectTransform>();

      duration = 0.3f;
      LeanTween.alpha(rT, 0f, duration);
      
      // Only alpha differs between start and end, so the text keeps its tint while fading out over
      // the same 0.3 seconds.
      Color startColor = new Color(0.9766f, 0.9375f, 0.9375f, 1f);
      Color endColor = new Color(0.9766f, 0.9375f, 0.9375f, 0f);
      LeanTween.value(this.gameObject, startColor, endColor, duration).setOnUpdate((Color c) =>
        words.color = c);
      LeanTween.alpha(rTimg, 0f, duration);
    }

    // 3. Load the main menu scene
    LeanTween.delayedCall(duration + 0.04f, FireSceneEnd);
  }
		
  // Fire when done with the vanity card
  void FireSceneEnd()
  {
    // Blocks clicks while the next scene loads.
    SceneTransitionManager.instance.ClickShield(true);

    Destroy(GameObject.Find("CANVAS Vanity Cards"));

    imgSettingsShadow.color = new Color(0f,0f,0f,1f);
    imgSettingsButton.interactable = true;

    
    // Load up our progess
    FileIOManager.instance.LoadProgress ();
    
    // Save current settings in case a crash happens.
    FileIOManager.instance.WriteSystemReport(false);
    
    // And go to the main menu!
    SceneManager.LoadScene("2 Main Menu");
  }
}
