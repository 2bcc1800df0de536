using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Renders the fill glow for spaces piece can move to, re-heating it when spaces change.
/// </summary>
public class GlowFillManager : MonoBehaviour 
{
	// THIS CLASS INSTANCE
	public static GlowFillManager instance;

	// Local reference for all renderers
	public SpriteRenderer[] allRenderers = new SpriteRenderer[25];

	// Local reference for some renderers in a list
	private List<SpriteRenderer> spaceRenderers = new List<SpriteRenderer>();
	/// <summary>
	/// This holds the squares still fading out, so a new selection can heat up while the old one
	/// cools.
	/// </summary>
	private List<SpriteRenderer> oldSpaceRenderers = new List<SpriteRenderer>();

	// Color definitions
	private Color startColor = new Color(1f, 1f, 1f, .42f);
	private Color endColor = new Color(1f, 1f, 1f, .20f);

	private float FadeDuration = 1f;
	private float lastColorChangeTime;

	// Glowing
	private bool glowOn = false;

	// Coroutine tickers
	private float glowAmount, oldGlowAmount;
	
	// ~~~~~
	// Define instance
	// ~~~~~
	private void Awake()
	{
		instance = this;
	}

	// ~~~~~
	// Update the shine and the sparkle
	// ~~~~~
	private void Update () 
	{
		// Only change colors when glowing.
		if (glowOn)
		{
			// t climbs from 0 to 1 over FadeDuration; at 1 the two colors swap, so alpha
			// ping-pongs between 0.42 and 0.20 each second.
			float t = (Time.time - lastColorChangeTime) / FadeDuration;
			t = Mathf.Clamp01(t);
			
			// Loop through all selected spaces
			foreach (SpriteRenderer spaceRenderer in spaceRenderers)
			{
				// Flip flop!
				spaceRenderer.color = Color.Lerp(endColor, startColor, t);
			}
			
			// Reset the shine to the sparkle
			if (t == 1)
			{
				lastColorChangeTime = Time.time;
				Color c = startColor;
				startColor = endColor;
				endColor = c;
			}
		}
	}
	
	// ~~~~~
	// Heats up the fill glow for the piece selected (or the piece there when cursed)
	// ~~~~~
	public void HeatUpGlow(IdentifyMoves selectedPieceMoves, bool replacePreviousMoves)
	{
		// Stop cool-off coroutine first
		StopAllCoroutines();

		// Reset glow
		glowAmount = 0f;
		oldGlowAmount = 0f;
		
		// Clear old references
		oldSpaceRenderers.Clear();
		if (replacePreviousMoves)
			spaceRenderers.Clear();
		
		// Kill alpha on all non-targeted surfaces when replacing pieces
		for (int i = 0; i < 25; i++)
		{
			// HeatUpGlow assumes exactly 25 assigned renderers and blanks every square, which cuts
			// off any cool-off still running.
			allRenderers[i].color = new Color (1f, 1f, 1f, 0f);
		}			
		
		// Show new glow, coming from transparent to semi-transparent
		foreach (GameObject space in selectedPieceMoves.availableMoves)
		{
			// Unless replacePreviousMoves is set, a second HeatUpGlow without a CoolOffGlow in
			// between adds squares on top of the previous set.
			spaceRenderers.Add(space.GetComponent<SpriteRenderer>());
		}
		
		// Start coroutine
		StartCoroutine("WaitForHeatUpGlow", spaceRenderers);
	}

	// ~~~~~
	// Waits for the heating-up coroutine to complete before snapping to specific colorful behavior values
	// ~~~~~
	private IEnumerator WaitForHeatUpGlow(List<SpriteRenderer> spaceRenderers)
	{
		// Run coroutine
		yield return StartCoroutine("HeatUpGlowCoroutine", spaceRenderers);

		// Set start color to sparkle
		startColor = new Color(1f, 1f, 1f, .42f);
		
		// Set end color for lower shine
		endColor = new Color(1f, 1f, 1f, .20f);

		// Enable glowing
		glowOn = true;
	}
	
	// ~~~~~
	// Heats up glow and spins up the tickets to a given point
	// ~~~~~
	private IEnumerator HeatUpGlowCoroutine(List<SpriteRenderer> spaceRenderers)
	{
		// Show halfway grey while it runs
		while (glowAmount < .43f)
		{
			// Define tempColor once
			Color tempColor = new Color(1f, 1f, 1f, glowAmount);

			// Update alpha on every loop
			foreach (SpriteRenderer spaceRenderer in spaceRenderers)
			{
				// Alpha rises by 0.01 per frame, so about 43 frames to reach 0.43, which is then
				// replaced by the 0.42 and 0.20 pulse.
				spaceRenderer.color = tempColor;
			}

			// Increase glowAmount
			glowAmount += 0.01f;

			// Shunt off to do other things
			yield return null;
		}
	}

	// ~~~~~
	// Cools off the fill glow for the space selected
	// ~~~~~
	public void CoolOffGlow()
	{
		// Disable glow shining in Update
		glowOn = false;

		// Stop heat-up coroutine first
		StopAllCoroutines();
		
		// Start the cool off at current level, or at 0 when a piece with no moves heated no squares
		glowAmount = spaceRenderers.Count > 0 ? spaceRenderers[0].color[3] : 0f;
		
		// Move color references while they're accurate
		foreach (SpriteRenderer spaceRenderer in spaceRenderers)
		{
			oldSpaceRenderers.Add(spaceRenderer);
		}

		// Clear the list out
		spaceRenderers.Clear();
		
		// Carry the old glow alpha with me.
		oldGlowAmount = glowAmount;
		
		// Reset base alpha before trying a cool-off
		glowAmount = 0f;
		
		// Start cool-off
		StartCoroutine("WaitForCoolOffGlow");
	}
	
	// ~~~~~
	// Wraps the cool off coroutine
	// ~~~~~
	private IEnumerator WaitForCoolOffGlow()
	{
		// Run coroutine
		yield return StartCoroutine("CoolOffGlowCoroutine");

		// Kill old values
		oldSpaceRenderers.Clear();
		// The loop above stops once alpha falls to 0.001 or below, and a 10% cut per frame takes
		// about 60 frames to get there from 0.42.
		oldGlowAmount = 0f;
	}
	
	// ~~~~~
	// Removes fill glow when no longer needed
	// ~~~~~
	private IEnumerator CoolOffGlowCoroutine()
	{
		while (oldGlowAmount > 0.001f)
		{
			// Read off old glow amount
			Color glowColor = new Color(1f, 1f, 1f, oldGlowAmount);
			
			// Loop through all selected spaces
			foreach (SpriteRenderer spaceRenderer in oldSpaceRenderers)
			{
				// 1 --> 0 :(
				spaceRenderer.color = glowColor;
			}
			
			// Keep going to black
			oldGlowAmount = Mathf.Lerp(oldGlowAmount, 0f, 0.1f);
			
			// Shunt off to do other things
			yield return null;
		}
	}
}
