using UnityEngine;

/// <summary>
/// Renders the board's selector face naturally to the player.
/// </summary>
public class BillboardManager : MonoBehaviour 
{
	// ~~~~~
	// Faces the same way as the main camera every frame.
	// ~~~~~
	private void Update () 
	{
		// Copying the camera's forward vector keeps the marker facing the viewer without any tilt
		// of its own.
		transform.forward = Camera.main.transform.forward;
	}
}
