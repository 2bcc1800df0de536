/*
 * Drives a full-screen Image that fades scenes in and out and blocks clicks while enabled.
 * GoToNewScene turns on the shield, can fade the music, fades the overlay to black and then loads
 * the destination. FadeIn flashes black to white, fades the overlay away, then drops the shield.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneTransitionManager : MonoBehaviour
{
	public static SceneTransitionManager instance;

	public RectTransform rectTransform;
	public Image img;

	float blackToWhiteDuration = 0.1f;
	float whiteFalloffDuration = 0.24f;
	float fadeOutDuration = 0.24f;
	float whiteDelay = 0.12f;

	LeanTweenType tween = LeanTweenType.easeOutCubic;

	void Awake()
	{
		instance = this;
	}
	
	public void ClickShield(bool on)
	{
		img.enabled = on;
	}

	#region Scene Transitions

	public void FadeIn()
	{
		Color black = new Color(0f, 0f, 0f, 1f);
		Color white = new Color(1f, 1f, 1f, 1f);

        LeanTween.value(gameObject,
            black,
            white,
            blackToWhiteDuration)
			.setOnUpdate((Color c) => { img.color = c; })
            .setEase(tween);

        // Starts 0.02 s after the 0.1 s colour tween ends, so the overlay finishes clearing about
        // 0.36 s after FadeIn is called.
        LeanTween.alpha(rectTransform,
            0f,
            whiteFalloffDuration)
			.setDelay(whiteDelay)
			.setEase(tween)
			.setOnComplete(FinishFadeIn);
	}
	
	void FinishFadeIn()
	{
		ClickShield(false);
	}

	public void GoToNewScene(string destination, bool fadeMusic)
	{
		ClickShield(true);

		if (fadeMusic)
		{
			AudioSource _as = BoomboxManager.instance.GetComponent<AudioSource>();

            LeanTween.value(gameObject,
                _as.volume,
                0f,
                fadeOutDuration)
				.setOnUpdate((float v) => { _as.volume = v; })
				.setEase(LeanTweenType.linear);
		}

		// Transparent black, so the alpha tween below fades in black. On completion LeanTween
		// passes destination to LeaveScene as an object, which casts it back to string.
		img.color = new Color(0f, 0f, 0f, 0f);

        LeanTween.alpha(rectTransform,
            1f,
            fadeOutDuration)
			.setEase(tween)
			.setOnComplete(LeaveScene)
			.setOnCompleteParam(destination);
	}

	void LeaveScene(object destination)
	{
		SceneManager.LoadScene(destination as string);
	}

	#endregion
}
