using UnityEngine;

/// <summary>
/// Renders the edge glow white for chess-players without good eyesight.
/// </summary>
public class GlowEdgeManager : MonoBehaviour 
{
	// Adjacent space colliders
	public BoxCollider primaryAdjacent, secondaryAdjacent;
	
	// Local renderers
	private SpriteRenderer myRenderer, primaryRenderer, secondaryRenderer;
	
	// ~~~~~
	// Preassigns some elements at board creation
	// ~~~~~
	private void Awake()
	{
		// The arrow sprite and both adjacent colliders need SpriteRenderers; Awake throws if
		// either adjacent is unassigned.
		myRenderer = gameObject.GetComponent<SpriteRenderer>();
		primaryRenderer = primaryAdjacent.GetComponent<SpriteRenderer>();
		secondaryRenderer = secondaryAdjacent.GetComponent<SpriteRenderer>();
	}

	// ~~~~~
	// Applies the right color arrow, if available.
	// ~~~~~
	private void Update () 
	{
		// Read active adjacents
		if (primaryAdjacent.enabled)
		{			
			// Match primary
			myRenderer.color = primaryRenderer.color;
		}
		else if (secondaryAdjacent.enabled)
		{
			// Match secondary
			myRenderer.color = secondaryRenderer.color;			
		}
		else
		{
			// Be clear when there's no arrows to show
			myRenderer.color = new Color (1f, 1f, 1f, 0f);
		}
	}
}
