using UnityEngine;

/// <summary>
/// Zooms camera smoothly with mouse wheel input.
/// </summary>
public class CameraZoomManager : MonoBehaviour 
{
	// House singleton
	public static CameraZoomManager instance;
	
	// ZOOM PARAM
	private int zoomSpeed = 8;
	/// <summary>
	/// With rest at z = -13, the wheel zooms only while z stays within -8 to -16.
	/// </summary>
	private int maxZoomIn = 8;
	private int maxZoomOut = 16;
	
	// ~~~~~
	// Fires the singleton.
	// ~~~~~
	private void Awake()
	{
		instance = this;

		if (Globals.instance.singlePlayer)
		{
			// The saved zoom is an offset from -13, as written by StoreZoom.
			transform.Translate(Vector3.forward * Globals.instance.camZoom);		
		}
	}

	// ~~~~~
	// Checks scroll wheel for zoom operations
	// ~~~~~
	private void Update() 
	{
		// Only do the following when the manager is active
		if (CameraPivotManager.instance != null && CameraPivotManager.instance.pivotOn)
		{
			// detect the delta - play nice with users on trackpad refusing to use scroll wheels
			if (Input.GetAxis("Mouse ScrollWheel") != 0f)
			{
				// read scroll wheel
				float scroll = Input.GetAxis("Mouse ScrollWheel");

				// read & cap zoom speed
				float zoomAmount = scroll * zoomSpeed;
						
				// Either zoom in or out
				if (scroll > 0)
				{
					// Cap at max z when zooming in
					if ((transform.localPosition.z + zoomAmount < -maxZoomIn))
					{
						// zoom in
						transform.Translate(Vector3.forward * zoomAmount);
					}
				}
				else
				{
					// Cap at max z when zooming out
					if ((transform.localPosition.z + zoomAmount > -maxZoomOut))
					{
						// zoom out
						transform.Translate(Vector3.forward * zoomAmount);
					}
				}
			}
		}
	}
	
	// ~~~~~
	// Resets camera zoom back to standard
	// ~~~~~
	public void ResetZoom(float zoomSpeed, float delay)
	{
		// Set a tween
		LeanTween.moveLocal(gameObject, new Vector3(0f, 0f, -13f), zoomSpeed).setEase(LeanTweenType.easeInOutCubic).setDelay(delay);
	}

	// ~~~~~
	// Call from Home to store new settings
	// ~~~~~
	public void StoreZoom()
	{
		// Stores the offset from the rest depth, so 0 means the default zoom.
		Globals.instance.camZoom = transform.localPosition.z + 13f;
	}
}
