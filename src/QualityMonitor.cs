/*
 * Watches a smoothed frame rate while high quality is on. After sixteen low-frame-rate samples in
 * one scene, it switches quality down through QualityToggleManager and shows a notice that fades
 * out.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QualityMonitor : MonoBehaviour
{
	public static QualityMonitor instance;

	public TextMeshProUGUI txtToggleMessage;

	float frameTime;
	float fps;
	float timer;
	float fpsThreshold = 12f;
	float timerDuration = 0.4f;
	int thresholdCount;
	int thresholdMax = 16;
	string sceneAtFirstDing;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		// Exponential moving average: each frame moves 10% toward the latest frame time, so one
		// slow frame barely shifts fps.
		frameTime += (Time.deltaTime - frameTime) * 0.1f;
		fps = 1f / frameTime;

		if (Globals.instance.qualityHigh && fps < fpsThreshold && timer <= 0f)
		{
			if (Globals.instance.currentScene == sceneAtFirstDing)
			{
				thresholdCount++;
			}
			else
			{
				sceneAtFirstDing = Globals.instance.currentScene;
				thresholdCount = 1;
			}
			// Samples are spaced at least 0.4 s apart, so reaching 16 takes at least about 6 s of
			// sustained low fps in one scene.
			timer = timerDuration;
		}

		if (thresholdCount == thresholdMax)
		{
			ResetCount();
			// Forced to true because ToggleQuality flips the flag, which leaves quality low.
			Globals.instance.qualityHigh = true;
			QualityToggleManager.instance.ToggleQuality(true);
			LeanTween.cancel(txtToggleMessage.gameObject);
			txtToggleMessage.text = Globals.instance.textAutoQualityToggle;
			txtToggleMessage.color = Color.white;
			LeanTween.value(txtToggleMessage.gameObject,
				Color.white,
				new Color(1f, 1f, 1f, 0f),
				0.4f)
				.setOnUpdate((Color c) => { txtToggleMessage.color = c; })
				.setDelay(2.8f)
				.setEase(LeanTweenType.easeInQuad);
		}

		if (timer >= 0f)
			timer -= Time.deltaTime;
	}

	public void ResetCount()
	{
		thresholdCount = 0;
	}
}
