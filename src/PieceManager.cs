/*
 * Animates a board piece and plays its sounds on selection, deselection and moves, using LeanTween
 * tweens and the piece's AudioSource.
 */
using UnityEngine;
using System.Collections;

public class PieceManager : MonoBehaviour
{
  private AudioSource audioSource;
	public AudioClip pickUp;
	public AudioClip putDown;
	public AudioClip die;

  /// <summary>
  /// Base tween duration in seconds for every animation here.
  /// </summary>
  private float moveSpeed = 0.3f;

	private void Awake ()
  {
    audioSource = gameObject.GetComponent<AudioSource>();
  }

	public void BeSelected ()
  {
  	PlayClip(pickUp, 0f);
		// Cancelling first stops any tween still running on this piece, so an older tween doesn't
		// fight the new lift and tilt.
		LeanTween.cancel(gameObject);
		LeanTween.moveLocalY(gameObject, 0.18f, moveSpeed).setEase(LeanTweenType.easeOutBack);
		LeanTween.rotateX(gameObject, 10f, moveSpeed).setEase(LeanTweenType.easeOutBack);
	}

	public void BeDeselected ()
  {
		LeanTween.cancel(gameObject);
		LeanTween.moveLocalY(gameObject, 0f, moveSpeed).setEase(LeanTweenType.easeInOutCirc);
		LeanTween.rotateX(gameObject, 0f, moveSpeed).setEase(LeanTweenType.easeInOutCirc);
    PlayClip(putDown, 0.025f);
	}

	public void MoveToNewSquare (Vector3 destination, bool turn, bool isGold)
  {
		LeanTween.cancel(gameObject);
    if (!turn) {
      PlayClip(putDown, 0.25f);
      LeanTween.move(gameObject, destination, moveSpeed).setEase(LeanTweenType.easeInOutCirc);
      LeanTween.rotateX(gameObject, 0f, moveSpeed).setEase(LeanTweenType.easeInOutCirc);
    }
    else {
      PlayClip(die, 0.3f);
      // With turn true the move takes 0.6 s (twice moveSpeed), the die clip plays after 0.3 s, and
      // the piece turns about Y to 90° for gold or 270° otherwise.
      LeanTween.move(gameObject, destination, moveSpeed * 2f).setEase(LeanTweenType.easeInOutCirc);
      if (isGold) {
        LeanTween.rotateY(gameObject, 90f, moveSpeed).setEase(LeanTweenType.easeInOutCirc);
      }
      else {
        LeanTween.rotateY(gameObject, 270f, moveSpeed).setEase(LeanTweenType.easeInOutCirc);
      }
    }
	}

  private void PlayClip (AudioClip clip, float delay)
  {
    // Does nothing when sounds are off. A positive delay defers Play through the PlayWithDelay
    // coroutine, started by name so it can take the delay argument.
    if (Globals.instance.soundsOn) {
      audioSource.clip = clip;
      if (delay > 0) {
          StartCoroutine("PlayWithDelay", delay);
      }
      else {
          audioSource.Play();
      }
    }
  }

  private IEnumerator PlayWithDelay (float waitDuration)
  {
    yield return new WaitForSeconds(waitDuration);
    audioSource.Play();
  }
}
