/*
 * Runs the main menu scene. Awake registers the static instance, forces high-quality graphics on
 * and starts the menu music, and Start fills the credits text, applies translations, sets the
 * cursor and fades the scene in. Every frame, Update mirrors the GameJolt sign-in state onto the
 * trophy and leaderboard buttons and, while credits are open, scrolls the credits crawl upward.
 * Button handlers toggle the credits panel, forward to the social features, quit, or leave the
 * scene through FireSceneEnd.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using GameJolt.API;

public class MainMenuManager : MonoBehaviour {

  public static MainMenuManager instance;
	
  public TextMeshProUGUI textBTNWatchTutorial;
  public TextMeshProUGUI textBTNNewGame;
  public TextMeshProUGUI textBTNGameJolt;
  public TextMeshProUGUI textBTNCredits;
  public TextMeshProUGUI textBTNQuit;
  public TextMeshProUGUI textCreditsCrawl;
  public TextMeshProUGUI textGameJoltConnect;

  public RectTransform rectTransformCreditsSprite;
  public RectTransform rectTransformCreditsCrawl;
  public RectTransform rectTransformCreditsBackdrop;

  public Button buttonTrophies;
  public Button buttonLeaderboards;
  public Image imageTrophiesShadow;
  public Image imageLeaderboardsShadow;

  public TextAsset credits;
  /// <summary>
  /// Shared between Update, which scrolls the crawl while it is true, and ToggleCredits, which
  /// flips it and picks the tween direction from it.
  /// </summary>
  bool creditsOut = false;
  public float creditsSpeed = 26f;
  public int creditsMaxHeight = 3096;
  /// <summary>
  /// Y position the crawl wraps back to once it rises past creditsMaxHeight.
  /// </summary>
  int creditsOriginalHeight = -256;

  void Awake()
  {
    instance = this;
    Globals.instance.currentScene = "2 Main Menu";
    
    // Make sure high quality graphics are on at start.
    if (Globals.instance.qualityHigh == false) {
      Globals.instance.qualityHigh = true;
      QualityToggleManager.instance.ToggleQuality (true);
    }

    imageTrophiesShadow.enabled = false;
    imageLeaderboardsShadow.enabled = false;

    // Play menu music
    BoomboxManager.instance.PlaySong("Menu");
  }

  // Start is called before the first frame update
  void Start () 
  {
    textCreditsCrawl.text = credits.text;
    TranslationManager.instance.UpdateSceneTexts();
    CursorManager.instance.SetCursor();
    SceneTransitionManager.instance.FadeIn();
  }
  
  void Update()
  {
    // Polled every frame, so a sign-in or sign-out made elsewhere updates these buttons without
    // any event wiring.
    if (GameJolt.API.Core.MonoSingleton<GameJolt.API.Manager>.Instance.CurrentUser != null) {
      textBTNGameJolt.text = Globals.instance.textGameJoltSignOut;
      buttonTrophies.interactable = true;
      buttonLeaderboards.interactable = true;

      imageTrophiesShadow.enabled = true;
      imageLeaderboardsShadow.enabled = true;
    } else {
      textBTNGameJolt.text = Globals.instance.textGameJoltSignIn;
      buttonTrophies.interactable = false;
      buttonLeaderboards.interactable = false;

      imageTrophiesShadow.enabled = false;
      imageLeaderboardsShadow.enabled = false;
    }

    if (creditsOut)
    {
      // With creditsSpeed 26 and a 60 fps frame of about 0.0167 s, the crawl rises about 0.43
      // units per frame. Hiding the credits does not reset the position, so the crawl resumes
      // where it stopped.
      float newY = rectTransformCreditsCrawl.anchoredPosition.y + (creditsSpeed * Time.deltaTime);
      if (newY > creditsMaxHeight)
      {
        newY = creditsOriginalHeight;
      }
      rectTransformCreditsCrawl.anchoredPosition = new Vector3(0f, newY, 0f);

      textBTNCredits.text = Globals.instance.textHideCredits;
    }
    else
    {
      textBTNCredits.text = Globals.instance.textShowCredits;
    }
  }
  
  public void FireSceneEnd(string destination)
  {
    // Clears the static reference before the transition starts, so lookups through instance stop
    // reaching this manager while the scene is left.
    instance = null;

    bool black = true; // Fade to black or to transparency?
    string chirp = "tutorialBell";
    // Only the New Game destination fades to transparency with the newGame sound. Every other
    // destination fades to black with tutorialBell.
    if (destination == "4 New Game Menu")
    {
      black = false;      
      chirp = "newGame";
    }
    PASystemManager.instance.PlaySound(chirp);
    SceneTransitionManager.instance.GoToNewScene(destination, black);
  }

  public void SocialSignIn()
  {
    SocialManager.instance.SignIn();
  }

  public void ToggleCredits()
  {
    creditsOut = !creditsOut;
    // Cancelling the running tweens lets a quick second click reverse the panel instead of
    // competing with the earlier tween.
    LeanTween.cancel(rectTransformCreditsSprite);
    LeanTween.cancel(rectTransformCreditsBackdrop);

    float t = 0.4f;
    LeanTweenType leanType = LeanTweenType.easeInBack;
    LeanTweenType bgLeanType = LeanTweenType.easeInQuad;
    // The defaults describe hiding: the sprite moves to y 518, the backdrop fades to alpha 0 and
    // the menu song plays. Showing overrides these with y -50, alpha 0.8 and the Credits song.
    int cY = 518;
    float cBG = 0f;
    string chirp = "settingsHide";
    string song = "Menu";

    if (creditsOut)
    {
      leanType = LeanTweenType.easeOutBack;
      bgLeanType = LeanTweenType.easeOutQuad;
      cY = -50;
      cBG = 0.8f;
      chirp = "settingsShow";
      song = "Credits";
    }

    PASystemManager.instance.PlaySound(chirp);
    BoomboxManager.instance.PlaySong(song);

    // Sprite comes out of the top of the screen.
    LeanTween.move(rectTransformCreditsSprite, new Vector3(0f, cY, 0f), t).setEase(leanType); 
    // Backdrop fades
    LeanTween.alpha(rectTransformCreditsBackdrop, cBG, t/2f).setEase(bgLeanType);
  }

  public void QuitGame()
  {
    Globals.instance.QuitGame();
  }

  public void SocialTrophies()
  {
    SocialManager.instance.ShowTrophies();
  }

  public void SocialLeaderboards()
  {
    SocialManager.instance.ShowLeaderboards();
  }
}
