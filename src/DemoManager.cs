using UnityStandardAssets.ImageEffects;


using UnityEngine;

/// <summary>
/// Auto-generates a fun demo battle.
/// </summary>
public class DemoManager : MonoBehaviour 
{
	// PUBLIC ASSIGNED IN INSPECTOR
	public Camera cam;
	public DepthOfField dof;
	public AudioClip pickUp;
	public AudioClip setDown;
	public AudioClip setDownGrave;

	// AUDIO SOURCES
	private AudioSource audioSourceA, audioSourceB;
	
	// PIECES (first letter):
	private GameObject goldGuardL, goldGuardR, goldPriestL, goldPriestR, goldKing;
	private GameObject bloodGuardL, bloodGuardR, bloodPriestL, bloodPriestR, bloodKing;
	
	// TILES (first letter = player, second letter = column of space)
	private Transform B2, B4, C3, D2, D3, D4;
	
	// GRAVES (color then order)
	private Transform goldGrave1, goldGrave2, goldGrave3, goldGrave4;
	private Transform bloodGrave1, bloodGrave2, bloodGrave3, bloodGrave4, bloodGrave5;
	
	// MOVE TICKER
	private int moveIndex = 0;
	
	// ~~~~~
	// Preassign game exactly
	// ~~~~~
	private void Start()
	{
		// Hide da mouse
		Cursor.visible = false;

		// Read in audio sources
		AudioSource[] allAudioSources = GetComponents<AudioSource>();
		// The object must have at least two AudioSources so that pickup and set-down sounds can
		// overlap.
		audioSourceA = allAudioSources[0];
		audioSourceB = allAudioSources[1];
		
		// Read in TheLord
		TheRexmaster2000 theLord = TheRexmaster2000.instance;
		
		// Assign pieces from manager
		goldGuardL = theLord.goldGuardL;
		goldGuardR = theLord.goldGuardR;
		goldPriestL = theLord.goldPriestL;
		goldPriestR = theLord.goldPriestR;
		goldKing = theLord.goldKing;
		
		bloodGuardL = theLord.redGuardL;
		bloodGuardR = theLord.redGuardR;
		bloodPriestL = theLord.redPriestL;
		bloodPriestR = theLord.redPriestR;
		bloodKing = theLord.redKing;
		
		// Assign tiles from managers
		B2 = GameObject.Find("B2").GetComponent<Transform>();
		B4 = GameObject.Find("B4").GetComponent<Transform>();
		C3 = GameObject.Find("C3").GetComponent<Transform>();
		D2 = GameObject.Find("D2").GetComponent<Transform>();
		D3 = GameObject.Find("D3").GetComponent<Transform>();
		D4 = GameObject.Find("D4").GetComponent<Transform>();
		
		// Assign graveyards
		goldGrave1 = GameObject.Find("Gold Grave 1").GetComponent<Transform>();
		goldGrave2 = GameObject.Find("Gold Grave 2").GetComponent<Transform>();
		goldGrave3 = GameObject.Find("Gold Grave 3").GetComponent<Transform>();
		goldGrave4 = GameObject.Find("Gold Grave 4").GetComponent<Transform>();

		bloodGrave1 = GameObject.Find("Blood Grave 1").GetComponent<Transform>();
		bloodGrave2 = GameObject.Find("Blood Grave 2").GetComponent<Transform>();
		bloodGrave3 = GameObject.Find("Blood Grave 3").GetComponent<Transform>();
		bloodGrave4 = GameObject.Find("Blood Grave 4").GetComponent<Transform>();
		bloodGrave5 = GameObject.Find("Blood Grave END").GetComponent<Transform>();
		
		// Disable menuing controls
		Destroy(GameObject.Find("SCENE MGMT Table"));
		Destroy(GameObject.Find("CAM PIVOT Table"));
		Destroy(GameObject.Find("CANVAS Table"));
		
		// Disable persistent elements
		Destroy(GameObject.Find("** PERMANENTS **"));
		
		// Slowly change some options in the shader
		LeanTween.value(gameObject, 0.383f, 0.884f, 56f).setOnUpdate((float focSize) => {
			dof.focalSize = focSize;
		});
		
		LeanTween.value(gameObject, 0.788f, 0.658f, 56f).setOnUpdate((float aper) => {
			dof.aperture = aper;
		});

		// Pause before the demo begins
		LeanTween.delayedCall(18f, StartDemo);
	}
	
	// ~~~~~
	// These are narrative choices, whatever.
	// ~~~~~
	private void Update()
	{
		// Read in
		float raw = Time.deltaTime;
		// Half the frame time, so pitch and zoom drift at half the yaw rate.
		float halfTime = raw / 2;

		// Swivel and smoothly zoom
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - halfTime, transform.localEulerAngles.y - raw, 0f);
		cam.transform.localPosition = new Vector3(cam.transform.localPosition.x, cam.transform.localPosition.y, cam.transform.localPosition.z + halfTime);
	}
		
	// ~~~~~
	// Automatically play a game by hitting this one-time-off
	// ~~~~~
	private void StartDemo()
	{
		FireNextMove();
	}
	
	// ~~~~~
	// Drops the next move into play
	// ~~~~~
	private void FireNextMove()
	{	
		// Advance the move
		moveIndex += 1;
		
		// The scripted sequence of moves
		switch (moveIndex)
		{
			// Odd steps lift a piece and even steps place it or capture. Each tween's completion
			// schedules the next step, so after 30 the chain simply stops.
			case 1:
				LiftPiece(goldGuardL);
				break;
			case 2:
				PlacePiece(goldGuardL, B2);
				break;
			case 3:
				LiftPiece(bloodPriestL);
				break;
			case 4:
				PlacePiece(bloodPriestL, D3);
				break;
			case 5:
				LiftPiece(goldPriestL);
				break;
			case 6:
				// In every capture, victim and attacker meet on the same tile, D3 or C3, and the
				// victim is sent to the next grave of its color in order.
				KillPiece(goldPriestL, D3, bloodPriestL, bloodGrave1, 0);
				break;
			case 7:
				LiftPiece(bloodPriestR);
				break;
			case 8:
				KillPiece(bloodPriestR, D3, goldPriestL, goldGrave1, 1);
				break;
			case 9:
				LiftPiece(goldPriestR);
				break;
			case 10:
				KillPiece(goldPriestR, D3, bloodPriestR, bloodGrave2, 0);
				break;
			case 11:
				LiftPiece(bloodGuardL);
				break;
			case 12:
				PlacePiece(bloodGuardL, D4);
				break;
			case 13:
				LiftPiece(goldGuardR);
				break;
			case 14:
				PlacePiece(goldGuardR, D2);
				break;
			case 15:
				LiftPiece(bloodGuardL);
				break;
			case 16:
				KillPiece(bloodGuardL, D3, goldPriestR, goldGrave2, 1);
				break;
			case 17:
				LiftPiece(goldGuardR);
				break;
			case 18:
				KillPiece(goldGuardR, D3, bloodGuardL, bloodGrave3, 0);
				break;
			case 19:
				LiftPiece(bloodGuardR);
				break;
			case 20:
				PlacePiece(bloodGuardR, B4);
				break;
			case 21:
				LiftPiece(goldGuardL);
				break;
			case 22:
				PlacePiece(goldGuardL, C3);
				break;
			case 23:
				LiftPiece(bloodGuardR);
				break;
			case 24:
				KillPiece(bloodGuardR, C3, goldGuardL, goldGrave3, 1);
				break;
			case 25:
				LiftPiece(goldGuardR);
				break;
			case 26:
				KillPiece(goldGuardR, C3, bloodGuardR, bloodGrave4, 0);
				break;
			case 27:
				LiftPiece(bloodKing);
				break;
			case 28:
				KillPiece(bloodKing, C3, goldGuardR, goldGrave4, 1);
				break;
			case 29:
				LiftPiece(goldKing);
				break;
			case 30:
				KillPiece(goldKing, C3, bloodKing, bloodGrave5, 2);
				break;
		}
	}
	
	// ~~~~~
	// Lifts a piece slightly off of the board to drop back in shortly
	// ~~~~~
	private void LiftPiece(GameObject piece)
	{
		// Audio
		audioSourceA.clip = pickUp;
		PlayA();

		// Timing
		float moveTime = 0.36f;
		float moveDelay = 0.164f;
		
		// Fire a "parallel" lift and rise
		LeanTween.rotateX(piece, 10f, moveTime).setEase(LeanTweenType.easeOutBack).setDelay(moveDelay);
		// Only this tween's completion advances the demo, so it must outlast the rotateX tween,
		// which it does because both share the same time and delay.
		LeanTween.moveLocalY(piece, 0.18f, moveTime).setEase(LeanTweenType.easeOutBack).setDelay(moveDelay).setOnComplete(WaitAfterLift);
	}
	
	// ~~~~~
	// Resumes the demo after a moment of pause
	// ~~~~~
	private void WaitAfterLift()
	{
		LeanTween.delayedCall(0.56f, FireNextMove);
	}
	
	// ~~~~~
	// Drops a piece onto the board
	// ~~~~~
	private void PlacePiece(GameObject piece, Transform tile)
	{
		// Audio
		audioSourceB.clip = setDown;
		LeanTween.delayedCall(0.23f, PlayB);
		
		// Set timing
		float moveTime = 0.68f;
		
		// Fire "parallel" tweens
		LeanTween.rotateX(piece, 0f, moveTime).setEase(LeanTweenType.easeInOutCirc);
		// The destination is the tile's localPosition passed to a world-space move, so tiles must
		// sit where the two spaces match.
		LeanTween.move(piece, tile.localPosition, moveTime).setEase(LeanTweenType.easeInOutCirc).setOnComplete(WaitAfterPlace);
	}
	
	// ~~~~~
	// Resumes the demo after a moment of pause
	// ~~~~~
	private void WaitAfterPlace()
	{
		LeanTween.delayedCall(1f, FireNextMove);
	}
	
	// ~~~~~
	// Kills a victim
	// ~~~~~
	private void KillPiece(GameObject attacker, Transform tile, GameObject victim, Transform grave, int spin)
	{
		// Pick a turn direction
		int spinAmount = 270;
		// A spin of 0 turns the victim to 270 degrees, 1 to 90, and 2 to 180; any other value
		// falls back to 270.
		if (spin == 1)
		{
			spinAmount = 90;
		}
		
		if (spin == 2)
		{
			spinAmount = 180;
		}
		
		// Timing A
		float killTimeA = 0.72f;
		float killDelayA = 0.12f;
		
		// Move victim into grave
		// Audio A
		audioSourceA.clip = setDownGrave;
		// audioSourceA is not reused before this fires, because the next lift only comes after
		// WaitAfterKill's delay.
		LeanTween.delayedCall(0.48f, PlayA);
		
		// Fire A
		LeanTween.rotateY(victim, spinAmount, killTimeA).setEase(LeanTweenType.easeInOutCubic).setDelay(killDelayA);
		LeanTween.move(victim, grave.localPosition, killTimeA).setEase(LeanTweenType.easeInOutCubic).setDelay(killDelayA);
		
		// Timing B
		float moveTime = 0.8f;
		
		// And then do the normal "place piece" step, except slowed down for the killer
		// Audio B
		audioSourceB.clip = setDown;
		LeanTween.delayedCall(0.4f, PlayB);
		
		// Fire B
		LeanTween.rotateX(attacker, 0f, moveTime).setEase(LeanTweenType.easeInOutCirc);
		// The attacker's 0.8 second move finishes after the victim's 0.12 + 0.72 = 0.84 second
		// tween? It does not, so the next step can begin up to 0.04 seconds before the victim
		// settles in the grave.
		LeanTween.move(attacker, tile.localPosition, moveTime).setEase(LeanTweenType.easeInOutCirc).setOnComplete(WaitAfterKill);
	}
	
	// ~~~~~
	// Resumes the demo after a moment of pause
	// ~~~~~
	private void WaitAfterKill()
	{
		LeanTween.delayedCall(1f, FireNextMove);
	}
	
	// Audio helpers
	private void PlayA()
	{
		audioSourceA.Play();
	}
	
	private void PlayB()
	{
		audioSourceB.Play();
	}
}
