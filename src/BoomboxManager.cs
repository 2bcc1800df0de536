/*
 * Chooses and plays background music through one AudioSource, reached through the static instance
 * set in Awake. PlaySong maps a track name to a clip and a per-track volume ceiling. ToggleMusic
 * flips the global music flag, enables or disables the source to match, and asks FileIOManager for
 * a delayed save.
 */
using UnityEngine;

public class BoomboxManager : MonoBehaviour
{
	public static BoomboxManager instance;

	public AudioClip musicMenu;
	public AudioClip musicTutorial;
	public AudioClip musicGameplay0;
	public AudioClip musicGameplay1;
	public AudioClip musicGameplay2;
	public AudioClip musicGameplay3;
	public AudioClip musicGameplay4;
	public AudioClip musicGameplay5;
	public AudioClip musicGameplay6;
	public AudioClip musicGameplay7;
	public AudioClip musicCredits;
	public AudioClip davisDroz;

	public AudioSource audioSource;
	/// <summary>
	/// Scales every track's ceiling: the applied volume is volumeMax times this value, read at the
	/// moment PlaySong runs.
	/// </summary>
	public float volumePot = 1.0f;
	public float volumeMax = 1.0f;

	void Awake()
	{
		instance = this;
	}

	public void ToggleMusic(bool suppressSound)
	{
		if(!suppressSound)
			PASystemManager.instance.PlaySound("optionSwitch");

		// The flag is flipped before SavePrefs so that the scheduled write records the new state.
		// Disabling the source silences any clip that is playing.
		Globals.instance.musicOn = !Globals.instance.musicOn;
		if(Globals.instance.musicOn)
			audioSource.enabled = true;
		else
			audioSource.enabled = false;

		FileIOManager.instance.SavePrefs();
	}

	public void PlaySong(string songName)
	{
		AudioClip clipToPlay = null;

		// Each matched case sets volumeMax along with the clip. An unknown name leaves the
		// previous ceiling in place.
		switch(songName)
		{
			case "Menu":
                {
					clipToPlay = musicMenu;
					volumeMax = 1.0f;
					break;
				}

			case "Tutorial":
				{
					clipToPlay = musicTutorial;
					volumeMax = 1.0f;
					break;
				}

			case "Gameplay0":
				{
					clipToPlay = musicGameplay0;
					volumeMax = 0.28f;
					break;
				}

			case "Gameplay1":
				{
					clipToPlay = musicGameplay1;
					volumeMax = 0.36f;
					break;
				}

			case "Gameplay2":
				{
					clipToPlay = musicGameplay2;
					volumeMax = 0.46f;
					break;
				}

			case "Gameplay3":
				{
					clipToPlay = musicGameplay3;
					volumeMax = 0.24f;
					break;
				}

			case "Gameplay4":
				{
					clipToPlay = musicGameplay4;
					volumeMax = 0.46f;
					break;
				}

			case "Gameplay5":
				{
					clipToPlay = musicGameplay5;
					volumeMax = 0.48f;
					break;
				}

			case "Gameplay6":
				{
					clipToPlay = musicGameplay6;
					volumeMax = 0.2f;
					break;
				}

			case "Gameplay7":
				{
					clipToPlay = musicGameplay7;
					volumeMax = 0.58f;
					break;
				}

			case "Credits":
				{
					clipToPlay = musicCredits;
					volumeMax = 0.36f;
					break;
				}

            case "DavisDroz":
                {
					clipToPlay = davisDroz;
					volumeMax = 0.36f;
					break;
                }

			default:
				{
					Debug.Log("BoomboxManager.PlaySong failed! No AudioClip '" + songName + "' exists");
					break;
				}
        }

		// A null clip, from an unknown name or an unassigned slot, leaves the current clip
		// untouched. Example: Gameplay0 with volumePot 0.5 gives 0.28 × 0.5 = 0.14. With music off
		// the clip is still assigned but not started.
		if(clipToPlay != null)
		{
			audioSource.clip = clipToPlay;
			audioSource.volume = volumeMax * volumePot;
			if(Globals.instance.musicOn)
				audioSource.Play();
		}
	}
}
