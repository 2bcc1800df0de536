using UnityEngine;

/// <summary>
/// Pivots the camera by click and drag.
/// </summary>
public class CameraPivotManager : MonoBehaviour 
{
	// House singleton
	public static CameraPivotManager instance;

	// Camera's helm node
	public GameObject helm;

	// Pivots on and off
	public bool pivotOn = true;
	
	// Quarter turn maximums
	private int maxRight = 84;
	/// <summary>
	/// Orbit limits in degrees either side of each player's facing; the Blood side is offset by
	/// 180.
	/// </summary>
	private int maxLeft = 84;
	private int maxHigh = 76;
	/// <summary>
	/// Pitch is stored negated, so the camera tilts down by 16 to 76 degrees.
	/// </summary>
	private int maxLow = 16;
	
	// Drag sensitivities
	private int sensitivityX = 100;
	private int sensitivityY = 90;
	
	// Beginning rotations
	private float rotationOrbit;
	/// <summary>
	/// Stored as a negative value and applied as -rotationPitch, giving a 60 degree downward tilt.
	/// </summary>
	private float rotationPitch = -60f;
	
	// ~~~~~
	// Preset everything.
	// ~~~~~
	private void Awake()
	{
		instance = this;

		if (Globals.instance.singlePlayer)
		{
			rotationOrbit = Globals.instance.camY;
			// The saved X Euler angle is negated because pitch is kept negative throughout this
			// class.
			rotationPitch = -Globals.instance.camX;
		}

		// Apply rotations to ALL THE PERSONNEL
		transform.localEulerAngles = new Vector3(-rotationPitch, rotationOrbit, 0f);	
	}

	// ~~~~~
	// Click and drag to pivot the camera
	// ~~~~~
	private void Update() 
	{
		// Apply changes only when drag starts
		if (pivotOn && Input.GetMouseButton(1))
		{	
			// Get new rotations; read the mouse delta
			rotationOrbit += Input.GetAxis("Mouse X") * sensitivityX * Time.deltaTime;
			rotationPitch += Input.GetAxis("Mouse Y") * sensitivityY * Time.deltaTime;

			// Don't clamp the orbit when it's a local game or gameover
			if (!Globals.instance.singlePlayer && !TheRexmaster2000.instance.gameOver)
			{ 
				// Golds' turn clamp
				if (TheRexmaster2000.instance.goldTurn)
				{
					// Gold may orbit from -84 to 84 degrees.
					rotationOrbit = Mathf.Clamp(rotationOrbit, -maxRight, maxLeft);
				}
				// Bloods' turn clamp
				else
				{
					// Blood uses the same width around 180, which is 96 to 264 degrees.
					rotationOrbit = Mathf.Clamp(rotationOrbit, (-maxRight + 180), (maxLeft + 180));
				}
			}

			// Clamp the pitch
			rotationPitch = Mathf.Clamp(rotationPitch, -maxHigh, -maxLow);

			// Apply changes
			transform.localEulerAngles = new Vector3(-rotationPitch, rotationOrbit, 0f);
		}

		// Close the thing!
		bool showTheHelm = true;

		// Hides the camera's in-game head during forward panning (helps with perspective)
		if (transform.localEulerAngles.y < 330f)
		{
			// Together with the check above, this hides the helm only while the yaw lies strictly
			// between 200 and 330 degrees.
			if (transform.localEulerAngles.y > 200f)
			{
				showTheHelm = false;
			}
		}

		// Basic-quality players shouldn't be distracted by irrelevant details
		if (Globals.instance.qualityHigh)
			helm.SetActive(showTheHelm);
	}
	
	// ~~~~~
	// Resets camera rotation back to completed turn state
	// ~~~~~
	public void ResetCamera(int yRotation, float delay, bool manualReset)
	{
		// Deactivate manual camera
		pivotOn = false;
		
		// Speed up both resets notably
		float resetSpeed = 0f;

		// Don't reset for local games until Customize selection is used.
		if (!Globals.instance.singlePlayer || (Globals.instance.singlePlayer && manualReset)) 
		{
			// Get rotations (as absolutes)
			float absY = transform.localEulerAngles.y;

			// Metering Y correctly
			if (absY > 180)
				absY = 360 - absY;
			
			// Calculate turns to target
			float turnsY = Mathf.Abs(absY - yRotation);
			// A reset always brings the pitch back to 60 degrees, so the remaining distance drives
			// the timing.
			float turnsX = Mathf.Abs(60f - transform.localEulerAngles.x);

			// Calculate zoom turns
			float turnsZoom = Mathf.Abs(CameraZoomManager.instance.GetComponent<Transform>().localPosition.z + 13f);

			// Greatest turn distance determines speed
			float turnBest = turnsY;
			if (turnsY < turnsX)
			{
				turnBest = turnsX;
			}
			
			// Calc speed on bigger turn
			resetSpeed = turnBest * 0.007f;

			// Faster zoom reset
			turnBest = turnsZoom * 0.2f / 2;
			// Zoom distance is measured from the rest position z = -13. For example, z = -3 gives
			// 10 * 0.1 = 1 second, and the longer of the rotation and zoom times wins.
			if (resetSpeed < turnBest)
			{
				resetSpeed = turnBest;
			}
			
			// Reset the zoom at same time as rotations
			CameraZoomManager.instance.ResetZoom(resetSpeed, delay);
		}
		
		// Set the new rotations - never reset yRotation for single player unless called manually
		Vector3 theReset = new Vector3(60f, yRotation, 0f);
		// A single-player reset without manualReset tweens to the current angles, so nothing
		// moves, but ResetComplete still runs and turns clicks back on.
		if (Globals.instance.singlePlayer && !manualReset)
			theReset = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, gameObject.transform.localEulerAngles.z);
		
		// Set a tween
		LeanTween.rotateLocal(gameObject, theReset, resetSpeed).setEase(LeanTweenType.easeInOutCubic).setDelay(delay).setOnComplete(ResetComplete);	
	}
	
	// ~~~~~
	// Reactivate manual rotation after reset completes
	// ~~~~~
	private void ResetComplete()
	{
		// Read the camera back in
		rotationOrbit = transform.localEulerAngles.y;
		// Negated back into the same sign convention that Update uses.
		rotationPitch = -transform.localEulerAngles.x;
		
		// Turn manual rotation back on
		TheRexmaster2000.instance.TurnOnClicks();
	}

	// ~~~~~
	// Call from Home to store new settings
	// ~~~~~
	public void StoreEulers()
	{
		Globals.instance.camX = transform.localEulerAngles.x;
		Globals.instance.camY = transform.localEulerAngles.y;
	}
}
