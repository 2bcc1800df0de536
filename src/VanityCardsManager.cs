using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

// This is the class that handles all the sequences in the Vanity Card scene: the vanity cards,
// the first-run language and team colour choices, and the loading bar shown while the
// First Load scene loads in the background (driven by a Coroutine).

public class VanityCardsManager : MonoBehaviour
{
	public RectTransform rectTransformMASKLoadingBar;
	public RectTransform rectTransformIMGLoadingBar;

	public RectTransform   rectTransformIMGVanityCard;
	public TextMeshProUGUI labelBoilerplate;
	public TextMeshProUGUI decalLoading;

	public TextMeshProUGUI decalEnglish, decalFrench, decalGerman, decalItalian, decalUrdu, decalSpanish,
						   decalPortuguese, decalRussian, decalPolish, decalDutch,
						   decalBlood, decalGold,
						   labelEnglish, labelFrench, labelGerman, labelItalian, labelUrdu, labelSpanish,
						   labelPortuguese, labelRussian, labelPolish, labelDutch;

	public Image buttonEnglish, buttonFrench, buttonGerman, buttonItalian, buttonUrdu, buttonSpanish,
				 buttonPortuguese, buttonRussian, buttonPolish, buttonDutch,
				 buttonBlood, buttonGold,
		         imgVanityCard;

	public Sprite spriteLoadingBlood, spriteLoadingGold, spriteTorvodorLogo;

	public AudioSource audioSource, teamAmbient;

	public AudioClip clipTorvodor, clipLanguageAmbient, clipTeamAmbient, clipChoice;

	public GameObject canvasLanguage, canvasTeamChoice, canvasTeamChoiceBG;

	public Animator animator;

	public Globals globals;

	private Color offwhiteClear = new Color(0.9766f, 0.9375f, 0.9375f, 0f);
	private Color offwhiteOpaque = new Color(0.9766f, 0.9375f, 0.9375f, 1f);
	private Color whiteClear = new Color(1f, 1f, 1f, 0f);
	private Color whiteOpaque = new Color(1f, 1f, 1f, 1f);

	// Boolean variables

	public bool teamChoiceMade;

	private bool transition = false, langButtons = true, teamButtons = true;

	// Integer variables

	private int sequence = 0, barHeight = 64, barRealWidth = 512, barMaskWidth;

	// Float variables

	private float barTenth;

	// Objects

	private AsyncOperation asyncOp;

	// Turn off Canvii

	private void Awake()
	{
		canvasLanguage.SetActive(false);
		canvasTeamChoice.SetActive(false);
		canvasTeamChoiceBG.SetActive(false);

		// The mask is sized to twice the bar's real width of 512. barTenth is integer division, so
		// 1024 / 10 gives 102, not 102.4.
		barMaskWidth = barRealWidth * 2;
		barTenth = barMaskWidth / 10;
	}

	// Start methods: load preferences, set the cursor to suit the colour choice (swapColours), mute if
	// sounds are off (soundsOn) and start loading the First Load scene in the background.

	private void Start()
	{
		// Prefs must be loaded before swapColours, soundsOn and language are read below and in
		// later steps.
		FileIOManager.instance.LoadPrefs();

		string choice = "gold";
		if (Globals.instance.swapColours)
			choice = "red";

		CursorManager.instance.ChangeCursor(choice);

		// Off on start...

		if (!Globals.instance.soundsOn)
			audioSource.volume = 0f;

		// The short wait in the coroutine gives the scene a moment before the async load starts,
		// so the bar starts at barTenth and not empty.
		StartCoroutine("StartFirstLoad");
	}

	// Update methods: the sequence moves on when audio playback ends or a key is pressed
	// (FireFirstSequence() first, then FireSecondSequence()).

	private void Update()
	{
		if (!transition)
		{
			// Once playback has finished _or_ any key has been pressed, move the sequence forward

			if (!audioSource.isPlaying || Input.anyKeyDown)
			{
				// sequence 1 fades out the first card, and every later step calls
				// FireSecondSequence. Setting transition to true in each sequence stops this block
				// from firing again until EndSequence clears it.
				sequence++;
				audioSource.Stop();

				if (sequence == 1)
					FireFirstSequence();
				else
					FireSecondSequence();
			}
		}
	}

	// Loads the First Load scene in the background and sizes the loading bar mask to its progress.

	private System.Collections.IEnumerator StartFirstLoad()
	{
		yield return new WaitForSeconds(0.1f);

		asyncOp = SceneManager.LoadSceneAsync("1 First Load");
		// Activation is held back so the bar can be shown and the language and team choices made
		// first; FireSceneEnd sets it true. While it is false, Unity stops progress at 0.9 and
		// isDone stays false, so this loop keeps running until activation.
		asyncOp.allowSceneActivation = false;

		while (!asyncOp.isDone)
		{
			// Worked example: barMaskWidth is 1024 and barTenth 102, so progress 0 gives a width of 102,
			// and the 0.9 cap gives 0.9 * 1024 + 102 = 1023.6, close to the full 1024.
			Vector2 size = new Vector2((asyncOp.progress * barMaskWidth) + barTenth, barHeight);
			
			if (rectTransformMASKLoadingBar != null)
				rectTransformMASKLoadingBar.sizeDelta = size;
		
			yield return null;
		}
	}

	// The first sequence fades the vanity card out.
	// The 'WaitA' method gives us a brief pause after the fade, just to look pretty

	private void FireFirstSequence()
	{
		transition = true;
		// WaitA is chained on completion so the logo only swaps in after this card is fully
		// transparent.
		LeanTween.alpha(rectTransformIMGVanityCard, 0f, 0.2f).setDelay(0.1f).setOnComplete(WaitA);
	}

	private void WaitA()
	{
		LeanTween.delayedCall(0.2f, DisplayTorvodorCard);
	}

	// If sounds are on, crank it up, start the Torvodor audio clip, load the Torvodor logo sprite and then add in a delay
	// while the logo and the boilerplate text fade in.  End with an 'all done'.

	private void DisplayTorvodorCard()
	{
		if (Globals.instance.soundsOn)
			audioSource.volume = 0.5f;

		audioSource.clip = clipTorvodor;
		audioSource.Play();

		imgVanityCard.sprite = spriteTorvodorLogo;

		float duration = 0.3f, delay = 0.1f;

		LeanTween.alpha(rectTransformIMGVanityCard, 1f, duration).setDelay(delay);

		LeanTween.value(gameObject, offwhiteClear, offwhiteOpaque, duration).setOnUpdate((Color c) =>
		{
			labelBoilerplate.color = c;
		}).setDelay(delay).setOnComplete(EndSequence);
	}

	private void EndSequence()
	{
		transition = false;
	}

	// Fades the logo and the boilerplate text out

	private void FireSecondSequence()
	{
		transition = true;

		float duration = 0.2f, delay = 0.38f;

		LeanTween.alpha(rectTransformIMGVanityCard, 0f, duration).setDelay(delay);

		LeanTween.value(gameObject, offwhiteOpaque, offwhiteClear, duration).setOnUpdate((Color c) =>
		{
			labelBoilerplate.color = c;

		}).setDelay(delay).setOnComplete(WaitB);
	}

	// Another short pause, just to make things tidy

	private void WaitB()
	{
		LeanTween.delayedCall(0.16f, ShowLanguageChoice);
	}

	// Language == "?" means no language has been chosen yet, i.e. this is the first run, so the language
	// choice is faded in.  Otherwise we go straight on to the loading sprite.

	private void ShowLanguageChoice()
	{
		// "?" is the marker for no saved language. Only first-time players go through the language
		// and team choices.
		if (Globals.instance.language == "?")
		{
			audioSource.clip = clipLanguageAmbient;
			audioSource.Play();

			canvasLanguage.SetActive(true);

			float duration = 0.2f;

			LeanTween.value(gameObject, whiteClear, whiteOpaque, duration).setOnUpdate((Color c) =>
			{
				buttonEnglish.color = buttonFrench.color = buttonGerman.color = buttonItalian.color =
					buttonUrdu.color = buttonSpanish.color = buttonPortuguese.color = buttonRussian.color =
						buttonPolish.color = buttonDutch.color = c;
			});

			LeanTween.value(gameObject, offwhiteClear, offwhiteOpaque, duration).setOnUpdate((Color c) =>
			{
				decalEnglish.color = decalDutch.color = decalPolish.color = decalRussian.color =
					decalPortuguese.color = decalSpanish.color = decalUrdu.color = decalItalian.color =
						decalGerman.color = decalFrench.color = labelEnglish.color= labelDutch.color =
							labelPolish.color = labelRussian.color = labelPortuguese.color = labelSpanish.color =
								labelUrdu.color = labelItalian.color = labelGerman.color = labelFrench.color =c;
			}).setOnComplete(SetLanguageButtonInteractivity);
		}
		else
		{
			ShowLoadingSprite();
		}
	}

	// Sets the language buttons to interactive or not, flipping the flag each time it is called:
	// on once they have faded in, off again once a language is chosen.

	private void SetLanguageButtonInteractivity()
	{
		Button btnEnglish = buttonEnglish.GetComponent<Button>();
		Button btnFrench = buttonFrench.GetComponent<Button>();
		Button btnGerman = buttonGerman.GetComponent<Button>();
		Button btnItalian = buttonItalian.GetComponent<Button>();
		Button btnUrdu = buttonUrdu.GetComponent<Button>();
		Button btnSpanish = buttonSpanish.GetComponent<Button>();
		Button btnPortuguese = buttonPortuguese.GetComponent<Button>();
		Button btnRussian = buttonRussian.GetComponent<Button>();
		Button btnPolish = buttonPolish.GetComponent<Button>();
		Button btnDutch = buttonDutch.GetComponent<Button>();

		// The flag is read before it is flipped, so calls alternate. The first call, after the
		// fade-in, enables the buttons, and the second, from SetLanguage, disables them. An extra
		// call would invert the state.
		bool inter = langButtons;

		btnDutch.interactable = inter;
		btnPolish.interactable = inter;
		btnRussian.interactable = inter;
		btnPortuguese.interactable = inter;
		btnSpanish.interactable = inter;
		btnUrdu.interactable = inter;
		btnItalian.interactable = inter;
		btnGerman.interactable = inter;
		btnFrench.interactable = inter;
		btnEnglish.interactable = inter;

		langButtons = !langButtons;
	}

	// This method is the language setting initiated by their click and is in the Editor (linked to the UI button)

	public void SetLanguage(string choice)
	{
		// This is the second call, so it disables the buttons and a double click cannot pick a
		// language twice.
		SetLanguageButtonInteractivity();

		Globals.instance.language = choice;

		audioSource.clip = clipChoice;
		audioSource.Play();

		float duration = 0.2f;

		LeanTween.value(gameObject, whiteOpaque, whiteClear, duration).setOnUpdate((Color c) =>
		{
			buttonEnglish.color = buttonFrench.color = buttonGerman.color = buttonItalian.color =
				buttonUrdu.color = buttonSpanish.color = buttonPortuguese.color = buttonRussian.color =
					buttonPolish.color = buttonDutch.color = c;
		});

		LeanTween.value(gameObject, offwhiteOpaque, offwhiteClear, duration).setOnUpdate((Color c) =>
		{
			decalEnglish.color = decalDutch.color = decalPolish.color = decalRussian.color =
				decalPortuguese.color = decalSpanish.color = decalUrdu.color = decalItalian.color =
					decalGerman.color = decalFrench.color = labelEnglish.color= labelDutch.color =
						labelPolish.color = labelRussian.color = labelPortuguese.color = labelSpanish.color =
							labelUrdu.color = labelItalian.color = labelGerman.color = labelFrench.color =c;
		}).setOnComplete(KillLanguageCanvas);
	}

	// Kill

	private void KillLanguageCanvas()
	{
		// The global texts must be set before ShowTeamChoice reads textChooseBlood and
		// textChooseGold, and before textLoading is shown.
		TranslationManager.instance.SetGlobalTexts();

		Destroy(canvasLanguage);

		ShowTeamChoice();
	}

	private void ShowTeamChoice()
	{
		canvasTeamChoice.SetActive(true);
		canvasTeamChoiceBG.SetActive(true);

		teamAmbient.Play();

		decalBlood.text = Globals.instance.textChooseBlood;
		decalGold.text = Globals.instance.textChooseGold;

		float duration = 0.2f;

		// The decals fade slightly faster than the buttons, so the text is fully shown before the
		// buttons become interactive when the button fade completes.
		LeanTween.value(gameObject, offwhiteClear, offwhiteOpaque, duration - 0.04f).setOnUpdate((Color c) =>
		{
			decalBlood.color = decalGold.color = c;
		});

		LeanTween.value(gameObject, whiteClear, whiteOpaque, duration).setOnUpdate((Color c) =>
		{
			buttonBlood.color = buttonGold.color = c;
		}).setOnComplete(SetTeamButtonInteractivity);
	}

	// Turns the raycast targets of the team buttons' Images on, then sets the buttons to interactive or not,
	// flipping the flag each time it is called.

	private void SetTeamButtonInteractivity()
	{
		Image imgBlood = buttonBlood.GetComponent<Image>();
		Image imgGold = buttonGold.GetComponent<Image>();
		Button btnBlood = buttonBlood.GetComponent<Button>();
		Button btnGold = buttonGold.GetComponent<Button>();

		// This alternates like the language flag: the first call enables the buttons once they
		// have faded in, and the call from SetColour disables them. The raycast targets are set
		// true on both calls.
		bool interactive = teamButtons;

		imgBlood.raycastTarget = true;
		imgGold.raycastTarget = true;
		btnBlood.interactable = interactive;
		btnGold.interactable = interactive;

		teamButtons = !teamButtons;
	}

	// Fades the team choice ambient volume up or down.

	public void ChangeVolume(bool up)
	{
		float vol = 0.04f, duration = 0.1f;
		LeanTweenType type = LeanTweenType.easeInQuad;

		if (up)
		{
			vol = 0.18f;
			duration = 1f;
			type = LeanTweenType.easeOutQuad;
		}

		// This cancels every tween on this GameObject, including colour fades started by
		// ShowTeamChoice or SetColour that are still running, not only an earlier volume tween.
		LeanTween.cancel(gameObject);

		// This looks the canvas up by name on every call. It fails once KillTeamCanvas has
		// destroyed that canvas, or if the object is renamed.
		AudioSource ambient = GameObject.Find("CANVAS Team Choice").GetComponent<AudioSource>();

		LeanTween.value(gameObject, ambient.volume, vol, duration).setOnUpdate((float v) =>
		{
			ambient.volume = v;

		}).setEase(type);
	}

	// This fires at the button press and is bound to the button that calls it.  Stores the colour choice,
	// stops the team sounds and fades the team choice canvas out.

	public void SetColour(bool blood)
	{
		GameObject.Find("CANVAS Team Choice").GetComponent<TeamChoiceFXManager>().ManageFX("off");

		teamChoiceMade = true;
		teamAmbient.Stop();
		SetTeamButtonInteractivity();

		Globals.instance.swapColours = blood;
		// The colour is saved right away, so on the next run swapColours is already set when Start
		// picks the cursor and when the loading sprite is chosen.
		FileIOManager.instance.WritePrefsToFile();

		buttonBlood.GetComponent<AudioSource>().Stop();
		buttonGold.GetComponent<AudioSource>().Stop();

		audioSource.clip = clipChoice;
		audioSource.Play();

		float duration = 0.3f;

		LeanTween.value(gameObject,  offwhiteOpaque, offwhiteClear, duration - 0.04f).setOnUpdate((Color c) =>
		{
			decalBlood.color = decalGold.color = c;
		});

		LeanTween.value(gameObject, whiteOpaque, whiteClear, duration).setOnUpdate((Color c) =>
		{
			buttonBlood.color = buttonGold.color = c;
		}).setOnComplete(KillTeamCanvas);
	}

	private void KillTeamCanvas()
	{
		Destroy(canvasTeamChoice);
		Destroy(canvasTeamChoiceBG);

		// This compares a float for exact equality. It holds only when the background load has
		// reached the 0.9 cap, which happens once activation is held back. Otherwise the loading
		// sprite is shown first and FireSceneEnd runs after it fades in.
		if (asyncOp.progress == 0.9f)
		{
			// When the load is already at the cap, the loading bar is skipped and the scene ends
			// at once.
			Destroy(GameObject.Find("CANVAS Vanity Cards"));
			FireSceneEnd();
		}
		else
		{
			ShowLoadingSprite();
		}
	}

	// Shows the translated loading label and the loading bar in the chosen colours, then ends the scene.

	private void ShowLoadingSprite()
	{
		// The gold loading bar animation is played unless the colours are swapped.

		if (!Globals.instance.swapColours)
			animator.Play("loadingBarAnimGold");

		// There is a translated loading label, using information stored away in the Globals vars

		decalLoading.text = Globals.instance.textLoading;

		// Smaller text size for some languages.

		int size = 58;

		// Only these two languages get the smaller size. Every other value, including unknown
		// ones, keeps 58.
		switch (Globals.instance.language)
		{
			case "german" : size = 48; break;
			case "russian": size = 48; break;
		}

		decalLoading.fontSize = size;

		// Assign gold loading sprite or blood, depending on the colour choice.

		Sprite sprite = spriteLoadingGold;

		if (Globals.instance.swapColours)
			sprite = spriteLoadingBlood;

		imgVanityCard.sprite = sprite;

		// Fade in the loading bar and the card.

		float duration = 0.2f;

		LeanTween.alpha(rectTransformIMGLoadingBar, 1f, duration);
		LeanTween.alpha(rectTransformIMGVanityCard, 1f, duration);

		LeanTween.value(gameObject, offwhiteClear, offwhiteOpaque, duration).setOnUpdate((Color c) =>
		{
			decalLoading.color = c;

		}).setOnComplete(FireSceneEnd);
	}

	// Clear the singletons and Globals so no references are left over when we move on from the scene.

	private void FireSceneEnd()
	{
		// FireSceneEnd runs last in every path, so nothing may use these instances after this
		// point. Activation comes only after they are cleared, so the next scene starts without
		// them.
		Globals.instance = null;
		FileIOManager.instance = null;
		TranslationManager.instance = null;
		CursorManager.instance = null;

		Destroy(globals);

		asyncOp.allowSceneActivation = true;
	}
}
