using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TheRexmaster2000 : MonoBehaviour
{
	/* -- Public -- */
	public static TheRexmaster2000 instance;

	public GameObject goldGuardL; //objects set in inspector to avoid
	public GameObject goldPriestL; // the expensive GameObject.Find
	public GameObject goldKing;
	public GameObject goldPriestR;
	public GameObject goldGuardR;
	public GameObject redGuardL;
	public GameObject redPriestL;
	public GameObject redKing;
	public GameObject redPriestR;
	public GameObject redGuardR;

	public GameObject goldGrave1; //Graveyard objects.
	public GameObject goldGrave2;
	public GameObject goldGrave3;
	public GameObject goldGrave4;
	public GameObject goldGraveEND; //Instaplay end position.
	public GameObject redGrave1;
	public GameObject redGrave2;
	public GameObject redGrave3;
	public GameObject redGrave4;
	public GameObject redGraveEND;

	public GameObject modalThinking; //Thinking modal.
	public GameObject modalGameOver;
	public RectTransform rectTransformBackdropGameOver;
	public Image imgBackdropGameOver;
	public Image imgBackdropThinking;
	public Image imgSpriteGameOverAngel;
	public Sprite spriteGameOverWin; //All variations of the game over
	public Sprite spriteGameOverLose; // gravestone.
	public Sprite spriteGameOverDraw;
	
	[NonSerialized]
	public string goldGuardLpos = "A1"; //Top left piece is called Gold Guard L
	[NonSerialized]
	public string goldPriestLpos = "B1"; // 2nd from left on top is called Gold Priest L
	[NonSerialized]
	public string goldKingpos = "C1"; //Centre piece is Gold King
	[NonSerialized]
	public string goldPriestRpos = "D1"; //2nd from right on top is called Gold Priest R
	[NonSerialized]
	public string goldGuardRpos = "E1"; //Top right piece is called Gold Guard R
	[NonSerialized]
	public string redGuardLpos = "E5"; //Opposite naming conventions for red team
	[NonSerialized]
	public string redPriestLpos = "D5";
	[NonSerialized]
	public string redKingpos = "C5";
	[NonSerialized]
	public string redPriestRpos = "B5";
	[NonSerialized]
	public string redGuardRpos = "A5";

	[NonSerialized]
	public bool goldTurn = true; //Alternates between gold (starting) and red
	[NonSerialized]
	public bool clicksOn = true; //Allow player to interact with the game
	[NonSerialized]
	public string selectedPiece;
	[NonSerialized]
	public string endingType; //Either draw, lose, win
	[NonSerialized]
	public bool gameOver;
	[NonSerialized]
	public bool mouseOverGUI;
	[NonSerialized]
	public bool drawDeclined;
	[NonSerialized]
	public bool goldWinner;
	[NonSerialized]
	public bool thinking;
	/* -- Private -- */
	private bool goldAImove; // is the 2nd gold move by AI
	private bool tempRed; //tells AI if it was red or not
	/// <summary>
	/// True after a capture or an undo; while true, undo is blocked.
	/// </summary>
	bool undoDeath = true; //moving out of death state won't reset
	/// <summary>
	/// Next grave slot, from 1 to 4; 5 means the graveyard is full.
	/// </summary>
	int freeGraveRed = 1; //fills pieces at next grave slot for defeated red team
	int freeGraveGold = 1; //fills pieces at next grave slot for defeated gold team
	float deathDelay = 0.6f; //Piece moves to grave before game ends
	string undoPreviousFriendlyPos; //The position pointer
	private string undoPreviousFriendlyName; //The name of the piece the pointer points to
	/// <summary>
	/// Filled from TorvodorEngine.moveString in Update and cleared once the move has been read.
	/// </summary>
	private string moveLocalCopy; //string is a signal from Torvodor to return back to this script
	/// <summary>
	/// Counts moves made while exactly two pieces remain; a draw is offered when it reaches 5.
	/// </summary>
	private int drawCounterCouple; // draw can only happen if a pair of opponent pieces is alive
	private int goldTurns; //number of times gold has played its turn
	private int redTurns; //number of times red has played its turn
	private float thinkingModalTimer;
	private float thinkingModalDuration;
	//Colliders used on gold team
	MeshCollider goldGuardLcoll;
	MeshCollider goldGuardLbaseColl;
	MeshCollider goldPriestLcoll;
	MeshCollider goldPriestLbaseColl;
	MeshCollider goldKingColl;
	MeshCollider goldKingBaseColl;
	SphereCollider goldKingGemColl;
	MeshCollider goldPriestRcoll;
	MeshCollider goldPriestRbaseColl;
	MeshCollider goldGuardRcoll;
	MeshCollider goldGuardRbaseColl;
	//Colliderd used on red team
	MeshCollider redGuardLcoll;
	MeshCollider redGuardLbaseColl;
	MeshCollider redPriestLcoll;
	MeshCollider redPriestLbaseColl;
	MeshCollider redKingcoll;
	MeshCollider redKingBaseColl;
	SphereCollider redKingGemColl;
	MeshCollider redPriestRcoll;
	MeshCollider redPriestRbaseColl;
	MeshCollider redGuardRcoll;
	MeshCollider redGuardRbaseColl; //up to here
	IdentifyMoves selectedPieceMoves;

	void Awake()
	{
		instance = this;
	}

	// Start is called before the first frame update
	void Start()
	{
		// Backdrop clicks are only turned on while the engine is thinking.
		TableManager.instance.imgBackdropThinking.raycastTarget = false; //Backdrop lets player
		modalThinking.SetActive(false); // swap sides by clicking on backdrop
		modalGameOver.SetActive(false);

		goldGuardLcoll = goldGuardL.GetComponent<MeshCollider>(); //Colliders of each chess
		// Index 1 is taken to be the base collider, since GetComponentsInChildren returns the
		// object's own collider first.
		goldGuardLbaseColl = goldGuardL.GetComponentsInChildren<MeshCollider>()[1]; //piece are
		goldPriestLcoll = goldPriestL.GetComponent<MeshCollider>(); // grabbed at first frame
		goldPriestLbaseColl = goldPriestL.GetComponentsInChildren<MeshCollider>()[1]; // so we can
		goldKingColl = goldKing.GetComponent<MeshCollider>(); // later swap between teams
		goldKingBaseColl = goldKing.GetComponentsInChildren<MeshCollider>()[1]; // when colliders
		goldKingGemColl = goldKing.GetComponentInChildren<SphereCollider>(); // for either team are off
		goldPriestRcoll = goldPriestR.GetComponent<MeshCollider>();
		goldPriestRbaseColl = goldPriestR.GetComponentsInChildren<MeshCollider>()[1];
		goldGuardRcoll = goldGuardR.GetComponent<MeshCollider>();
		goldGuardRbaseColl = goldGuardR.GetComponentsInChildren<MeshCollider>()[1];
		redGuardLcoll = redGuardL.GetComponent<MeshCollider>();
		redGuardLbaseColl = redGuardL.GetComponentsInChildren<MeshCollider>()[1];
		redPriestLcoll = redPriestL.GetComponent<MeshCollider>();
		redPriestLbaseColl = redPriestL.GetComponentsInChildren<MeshCollider>()[1];
		redKingcoll = redKing.GetComponent<MeshCollider>();
		redKingBaseColl = redKing.GetComponentsInChildren<MeshCollider>()[1];
		redKingGemColl = redKing.GetComponentInChildren<SphereCollider>();
		redPriestRcoll = redPriestR.GetComponent<MeshCollider>();
		redPriestRbaseColl = redPriestR.GetComponentsInChildren<MeshCollider>()[1];
		redGuardRcoll = redGuardR.GetComponent<MeshCollider>();
		redGuardRbaseColl = redGuardR.GetComponentsInChildren<MeshCollider>()[1];
		TableManager.instance.ToggleUndoButton(false);
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// In single-player only gold turns take mouse input; red turns are played by the
			// engine.
			if (!Globals.instance.singlePlayer || (Globals.instance.singlePlayer && goldTurn))
			{
				if (clicksOn && !mouseOverGUI && !SettingsManager.instance.settingsOut)
				{
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						RaycastHit hit = new RaycastHit();
						// A click on nothing with a collider clears the selection.
						if (Physics.Raycast(ray, out hit, 100f))
						{
							SomethingHasBeenClicked(hit.collider.gameObject.name);
						}
						else
						{
							UnselectPiece();
						}
				}
			}
		}

		//Prevent spamming of clicking undo button, so player checks previous move if they are maybe hoping to redo the piece back to where it was before.
		if (TableManager.instance != null)
		{
			// The Undo button follows undoDeath: it is on after a plain move and off after a
			// capture or an undo has been used.
			if (!undoDeath && !TableManager.instance.buttonUndo.interactable)
			{
				TableManager.instance.ToggleUndoButton(true);
			}
			else if (undoDeath && TableManager.instance.buttonUndo.interactable)
			{
				TableManager.instance.ToggleUndoButton(false);
			}
		}

		//TORVODOR RETURNS HOME
		if (TorvodorEngine.instance != null)
		{
			// The engine sets moveString when its move is ready; clearing it at once makes sure
			// each move is played only once.
			if (TorvodorEngine.instance.moveString != null)
			{
				moveLocalCopy = TorvodorEngine.instance.moveString;
				TorvodorEngine.instance.moveString = null;
				AIisFinishedThinking(tempRed);
			}
		}
	}

	void UnselectPiece()
	{
		if (!String.IsNullOrEmpty(selectedPiece))
		{
			GameObject go = GameObject.Find(selectedPiece);
			go.GetComponent<PieceManager>().BeDeselected();
			go.GetComponent<MeshCollider>().enabled = true;
			go.GetComponentsInChildren<MeshCollider>()[1].enabled = true;
			// Kings also have a gem sphere collider that has to be turned back on.
			if (selectedPiece == "Gold King" || selectedPiece == "Red King")
			{
				go.GetComponentInChildren<SphereCollider>().enabled = true;
			}
			ClearPreviousSelection();
		}
	}

	void SomethingHasBeenClicked(string hitObjectName)
	{
		//This is to deal with base
		switch (hitObjectName)
		{
			// Clicks on a base or gem are mapped to the piece itself, so every part of a piece
			// selects it.
			case "Gold Guard L base":
				hitObjectName = "Gold Guard L";
				break;
			case "Gold Priest L base":
				hitObjectName = "Gold Priest L";
				break;
			case "Gold King base":
				hitObjectName = "Gold King";
				break;
			case "Gold gem":
				hitObjectName = "Gold King";
				break;
			case "Gold Priest R base":
				hitObjectName = "Gold Priest R";
				break;
			case "Gold Guard R base":
				hitObjectName = "Gold Guard R";
				break;
			case "Red Guard L base":
				hitObjectName = "Red Guard L";
				break;
			case "Red Priest L base":
				hitObjectName = "Red Priest L";
				break;
			case "Red King base":
				hitObjectName = "Red King";
				break;
			case "Red gem":
				hitObjectName = "Red King";
				break;
			case "Red Priest R base":
				hitObjectName = "Red Priest R";
				break;
			case "Red Guard R base":
				hitObjectName = "Red Guard R";
				break;
		}

		//Player can click on one of the following piece
		switch (hitObjectName)
		{
			case "Gold Guard L":
			case "Gold Priest L":
			case "Gold King":
			case "Gold Priest R":
			case "Gold Guard R":
			case "Red Guard L":
			case "Red Priest L":
			case "Red King":
			case "Red Priest R":
			case "Red Guard R":
				PieceHasBeenClicked(hitObjectName);
				break;
			// Any other collider name is treated as a board square; only square colliders for
			// legal moves are turned on in PieceHasBeenClicked.
			default:
				SquareHasBeenClicked(hitObjectName);
				break;
		}
	}

	void PieceHasBeenClicked(string hitObjectName)
	{
		GameObject go = GameObject.Find(hitObjectName);
		if (!String.IsNullOrEmpty(selectedPiece))
		{
			GameObject goTemp = GameObject.Find(selectedPiece);
			goTemp.GetComponent<PieceManager>().BeDeselected();
			goTemp.GetComponent<MeshCollider>().enabled = true;
			goTemp.GetComponentsInChildren<MeshCollider>()[1].enabled = true;
			if (selectedPiece == "Gold King" || selectedPiece == "Red King")
			{
				goTemp.GetComponentInChildren<SphereCollider>().enabled = true;
			}
			ClearPreviousSelection();
		}
		go.GetComponent<PieceManager>().BeSelected();
		// The selected piece's own colliders are turned off so a click on its square reaches the
		// square's collider and not the piece.
		go.GetComponent<MeshCollider>().enabled = false;
		go.GetComponentsInChildren<MeshCollider>()[1].enabled = false;
		if (hitObjectName == "Gold King" || hitObjectName == "Red King")
		{
			go.GetComponentInChildren<SphereCollider>().enabled = false;
		}
		selectedPiece = hitObjectName;

		string goPos = null;
		switch (hitObjectName)
		{
			case "Gold Guard L":
				goPos = goldGuardLpos;
				break;
			case "Gold Priest L":
				goPos = goldPriestLpos;
				break;
			case "Gold King":
				goPos = goldKingpos;
				break;
			case "Gold Priest R":
				goPos = goldPriestRpos;
				break;
			case "Gold Guard R":
				goPos = goldGuardRpos;
				break;
			case "Red Guard L":
				goPos = redGuardLpos;
				break;
			case "Red Priest L":
				goPos = redPriestLpos;
				break;
			case "Red King":
				goPos = redKingpos;
				break;
			case "Red Priest R":
				goPos = redPriestRpos;
				break;
			case "Red Guard R":
				goPos = redGuardRpos;
				break;
		}

		// The board square object is found by the piece's position name, e.g. "C1".
		GameObject goSquare = GameObject.Find(goPos);

		selectedPieceMoves = go.GetComponent<IdentifyMoves>();
		selectedPieceMoves.LookForMoves(goSquare);
		// Only legal target squares get their box colliders turned on, so a click elsewhere cannot
		// move the piece.
		foreach (var i in selectedPieceMoves.availableMoves)
		{
			i.GetComponent<BoxCollider>().enabled = true;
		}

		GlowFillManager.instance.HeatUpGlow(selectedPieceMoves, false);
	}

	/// <summary>
	/// Needs a piece to have been selected before, because selectedPieceMoves is used without a
	/// null check.
	/// </summary>
	void ClearPreviousSelection()
	{
		selectedPiece = null;
		foreach (var i in selectedPieceMoves.availableMoves)
		{
			i.GetComponent<BoxCollider>().enabled = false;
		}
		GlowFillManager.instance.CoolOffGlow();
		selectedPieceMoves.availableMoves.Clear();
	}

	void SquareHasBeenClicked(string hitObjectName)
	{
		// Input stays locked until the camera turn finishes and TurnOnClicks runs.
		clicksOn = false;
		// Clearing undoDeath lets Update turn the Undo button on after a plain move.
		undoDeath = false;

		//selected is piece
		if (goldTurn)
		{
			goldTurns++;
			if (hitObjectName == redGuardLpos || hitObjectName == redPriestLpos
				|| hitObjectName == redKingpos || hitObjectName == redPriestRpos || hitObjectName == redGuardRpos)
			{
				//This is a kill on a square with a red piece on it
				undoDeath = true;
				// A fifth red capture has no grave slot (only slots 1 to 4 exist), so the game
				// ends at once and the captured piece goes to the END position instead.
				if (freeGraveRed == 5)
				{
					//There are no free graves left for a piece to go, so end is instant and random piece goes to grave
					KillLastPiece(true, hitObjectName);
					GameEnd(true, "defeat", deathDelay); //You win! 
					return;
				}
				//determine what the next free grave is
				Vector3 graveDestination = FindNextFreeGrave();
				//Move to next available grave and freeze destroyed chess piece wherever it dies in 3D space
				if (hitObjectName == redGuardLpos)
				{
					//red guard is moved to space
					SocialManager.instance.KillTrophyCheck("guard", selectedPiece);
					// The grave move is given before the position string becomes "dead", so later
					// lookups by square name no longer find this piece.
					redGuardL.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn); 
					redGuardLpos = "dead"; //red guard is no longer on board
					// Both the body and base colliders are destroyed so the buried piece can never
					// be raycast again; FlipColliders null-checks these fields for that reason.
					Destroy(redGuardL.GetComponentsInChildren<MeshCollider>(true)[1]); //in place of collider, coll keeps
					Destroy(redGuardL.GetComponentsInChildren<MeshCollider>(true)[0]); // these are located in base as well
				}
				else if (hitObjectName == redPriestLpos)
				{
					//red priest is moved to space
					SocialManager.instance.KillTrophyCheck("priest", selectedPiece);
					redPriestL.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					redPriestLpos = "dead";
					Destroy(redPriestL.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(redPriestL.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
				else if (hitObjectName == redKingpos)
				{
					//red king is moved to space
					SocialManager.instance.KillTrophyCheck("king", selectedPiece);
					// Outside battle mode a king capture ends the game straight away; in battle
					// mode the king is buried like any other piece and play goes on.
					if (!Globals.instance.battleMode)
					{
						KillLastPiece(true, hitObjectName);
						GameEnd(true, "defeat", deathDelay);
						return;
					}
					redKing.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					redKingpos = "dead";
					Destroy(redKing.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(redKing.GetComponentsInChildren<MeshCollider>(true)[0]);
					Destroy(redKing.GetComponentsInChildren<SphereCollider>(true)[0]);
				}
				else if (hitObjectName == redPriestRpos)
				{
					//red priest is moved to space
					SocialManager.instance.KillTrophyCheck("priest", selectedPiece);
					redPriestR.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					redPriestRpos = "dead";
					Destroy(redPriestR.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(redPriestR.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
				else
				{
					//red guard is moved to space
					SocialManager.instance.KillTrophyCheck("guard", selectedPiece);
					redGuardR.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					redGuardRpos = "dead";
					Destroy(redGuardR.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(redGuardR.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
			}
		}

		//RED TURN
		else
		{
			redTurns++;
			if (hitObjectName == goldGuardLpos || hitObjectName == goldPriestLpos
				|| hitObjectName == goldKingpos || hitObjectName == goldPriestRpos || hitObjectName == goldGuardRpos)
			{
				//This is a kill on a square with a gold piece on it
				undoDeath = true;
				if (freeGraveGold == 5)
				{
					//There are no free graves left for a piece to go, so end is instant and random piece goes to grave
					KillLastPiece(false, hitObjectName);
					GameEnd(false, "defeat", deathDelay);
					return;
				}
				Vector3 graveDestination = FindNextFreeGrave();
				//Move to next available grave and freeze destroyed chess piece wherever it dies in 3D space
				if (hitObjectName == goldGuardLpos)
				{
					//gold guard is moved to space
					goldGuardL.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					goldGuardLpos = "dead";
					Destroy(goldGuardL.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(goldGuardL.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
				else if (hitObjectName == goldPriestLpos)
				{
					//gold priest is moved to space
					goldPriestL.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					goldPriestLpos = "dead";
					Destroy(goldPriestL.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(goldPriestL.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
				else if (hitObjectName == goldKingpos)
				{
					//gold king is moved to space
					if (!Globals.instance.battleMode)
					{
						KillLastPiece(false, hitObjectName);
						GameEnd(false, "defeat", deathDelay);
						return; //execute this only in duel mode
					}
					goldKing.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					goldKingpos = "dead";
					Destroy(goldKing.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(goldKing.GetComponentsInChildren<MeshCollider>(true)[0]);
					Destroy(goldKing.GetComponentsInChildren<SphereCollider>(true)[0]);
				}
				else if (hitObjectName == goldPriestRpos)
				{
					//gold priest is moved to space
					goldPriestR.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					goldPriestRpos = "dead";
					Destroy(goldPriestR.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(goldPriestR.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
				else
				{
					//gold guard is moved to space
					goldGuardR.GetComponent<PieceManager>().MoveToNewSquare(graveDestination, true, !goldTurn);
					goldGuardRpos = "dead";
					Destroy(goldGuardR.GetComponentsInChildren<MeshCollider>(true)[1]);
					Destroy(goldGuardR.GetComponentsInChildren<MeshCollider>(true)[0]);
				}
			}
		}

		// The selected piece is found by object name, so selectedPiece must still be set here;
		// ClearPreviousSelection only runs further down.
		GameObject goSelected = GameObject.Find(selectedPiece); //We are moving selected to hit object current position
		Vector3 currentPos = GameObject.Find(hitObjectName).transform.position;
		goSelected.GetComponent<PieceManager>().MoveToNewSquare(currentPos, false, !goldTurn);

		//Save info for Undo coroutine in Table Manager
		string goSelectedPos = String.Empty;
		if (goSelected == goldGuardL)
		{
			// The square the piece came from is kept before its position is overwritten, so Undo
			// can move it back.
			undoPreviousFriendlyPos = goldGuardLpos;
			undoPreviousFriendlyName = "Gold Guard L";
			goSelectedPos = goldGuardLpos;
			goldGuardLpos = hitObjectName;
		}
		else if (goSelected == goldPriestL)
		{
			undoPreviousFriendlyPos = goldPriestLpos;
			undoPreviousFriendlyName = "Gold Priest L";
			goSelectedPos = goldPriestLpos;
			goldPriestLpos = hitObjectName;
		}
		else if(goSelected == goldKing)
		{
			undoPreviousFriendlyPos = goldKingpos;
			undoPreviousFriendlyName = "Gold King";
			goSelectedPos = goldKingpos;
			goldKingpos = hitObjectName;
		}
		else if (goSelected == goldPriestR)
		{
			undoPreviousFriendlyPos = goldPriestRpos;
			undoPreviousFriendlyName = "Gold Priest R";
			goSelectedPos = goldPriestRpos;
			goldPriestRpos = hitObjectName;
		}
		else if (goSelected == goldGuardR)
		{
			undoPreviousFriendlyPos = goldGuardRpos;
			undoPreviousFriendlyName = "Gold Guard R";
			goSelectedPos = goldGuardRpos;
			goldGuardRpos = hitObjectName;
		}
		else if (goSelected == redGuardL)
		{
			undoPreviousFriendlyPos = redGuardLpos;
			undoPreviousFriendlyName = "Red Guard L";
			redGuardLpos = hitObjectName;
		}
		else if (goSelected == redPriestL)
		{
			undoPreviousFriendlyPos = redPriestLpos;
			undoPreviousFriendlyName = "Red Priest L";
			redPriestLpos = hitObjectName;
		}
		else if (goSelected == redKing)
		{
			undoPreviousFriendlyPos = redKingpos;
			undoPreviousFriendlyName = "Red King";
			redKingpos = hitObjectName;
		}
		else if (goSelected == redPriestR)
		{
			undoPreviousFriendlyPos = redPriestRpos;
			undoPreviousFriendlyName = "Red Priest R";
			redPriestRpos = hitObjectName;
		}
		else
		{
			undoPreviousFriendlyPos = redGuardRpos;
			undoPreviousFriendlyName = "Red Guard R";
			redGuardRpos = hitObjectName;
		}

		//is this a single player game and it's the gold team playing
		if (goldTurn && Globals.instance.singlePlayer && !goldAImove)
		{
			//Adapt move information from UI to a bit number version that Torvodor will
			//be able to generate correct single-line string moves with
			switch (goSelectedPos)
			{
				case "A1":
					goSelectedPos = "40";
					break;
				case "B1":
					goSelectedPos = "41";
					break;
				case "C1":
					goSelectedPos = "42";
					break;
				case "D1":
					goSelectedPos = "43";
					break;
				case "E1":
					goSelectedPos = "44";
					break;
				case "A2":
					goSelectedPos = "30";
					break;
				case "B2":
					goSelectedPos = "31";
					break;
				case "C2":
					goSelectedPos = "32";
					break;
				case "D2":
					goSelectedPos = "33";
					break;
				case "E2":
					goSelectedPos = "34";
					break;
				case "A3":
					goSelectedPos = "20";
					break;
				case "B3":
					goSelectedPos = "21";
					break;
				case "C3":
					goSelectedPos = "22";
					break;
				case "D3":
					goSelectedPos = "23";
					break;
				case "E3":
					goSelectedPos = "24";
					break;
				case "A4":
					goSelectedPos = "10";
					break;
				case "B4":
					goSelectedPos = "11";
					break;
				case "C4":
					goSelectedPos = "12";
					break;
				case "D4":
					goSelectedPos = "13";
					break;
				case "E4":
					goSelectedPos = "14";
					break;
				case "A5":
					goSelectedPos = "00";
					break;
				case "B5":
					goSelectedPos = "01";
					break;
				case "C5":
					goSelectedPos = "02";
					break;
				case "D5":
					goSelectedPos = "03";
					break;
				case "E5":
					goSelectedPos = "04";
					break;
			}

			switch (hitObjectName)
			{
				case "A1":
					goSelectedPos += "40";
					break;
				case "B1":
					goSelectedPos += "41";
					break;
				case "C1":
					goSelectedPos += "42";
					break;
				case "D1":
					goSelectedPos += "43";
					break;
				case "E1":
					goSelectedPos += "44";
					break;
				case "A2":
					goSelectedPos += "30";
					break;
				case "B2":
					goSelectedPos += "31";
					break;
				case "C2":
					goSelectedPos += "32";
					break;
				case "D2":
					goSelectedPos += "33";
					break;
				case "E2":
					goSelectedPos += "34";
					break;
				case "A3":
					goSelectedPos += "20";
					break;
				case "B3":
					goSelectedPos += "21";
					break;
				case "C3":
					goSelectedPos += "22";
					break;
				case "D3":
					goSelectedPos += "23";
					break;
				case "E3":
					goSelectedPos += "24";
					break;
				case "A4":
					goSelectedPos += "10";
					break;
				case "B4":
					goSelectedPos += "11";
					break;
				case "C4":
					goSelectedPos += "12";
					break;
				case "D4":
					goSelectedPos += "13";
					break;
				case "E4":
					goSelectedPos += "14";
					break;
				case "A5":
					goSelectedPos += "00";
					break;
				case "B5":
					goSelectedPos += "01";
					break;
				case "C5":
					goSelectedPos += "02";
					break;
				case "D5":
					goSelectedPos += "03";
					break;
				case "E5":
					goSelectedPos += "04";
					break;
			}
			// The trailing underscore finishes the move string, e.g. C1 to C2 gives "4232_".
			goSelectedPos += "_";
			TorvodorEngine.instance.ExecuteFoundMove(goSelectedPos);
		}

		//This code is here in case you execute a move as gold in the game
		goldAImove = false;

		ClearPreviousSelection();

		// Each move made with only two pieces left counts toward the draw offer; the counter never
		// resets, so it keeps climbing after 5.
		if (DrawCheck())
		{
			//there is a couple of opponent pieces alive
			drawCounterCouple++;
		}

		if (!drawDeclined)
		{
			//offer a draw after the 5th draw condition or when Torvodor detects one
			if (drawCounterCouple == 5 || TorvodorEngine.instance.CheckForDraw())
			{
				if (Globals.instance.singlePlayer)
				{
					//You are playing Torvodor Advisor
					TableManager.instance.OfferDraw(true);
				}
				else
				{
					//You are playing player2
					ChangeSides(0.5f);
				}
			}
			else
			{
				ChangeSides(0.5f);
			}
		}
		else
		{
			//a draw has been declined, just move on with the game
			ChangeSides(0.5f);
		}
	}

	public void DeclineDraw()
	{
		mouseOverGUI = false;
		drawDeclined = true;
		TableManager.instance.imgConcedeAngel.sprite = TableManager.instance.altConcedeAngel;
		TableManager.instance.labelNewGameMenu.text = Globals.instance.textAcceptDraw;
		ChangeSides(0.5f);
	}

	/// <summary>
	/// Counts living pieces on both sides and returns true when exactly two remain, for example one
	/// king on each side.
	/// </summary>
	bool DrawCheck()
	{
		// Each team starts with 2 guards, 2 priests and 1 king, 5 pieces in all; each piece at
		// "dead" takes one away.
		int goldGuards = 2;
		int goldPriests = 2;
		int goldKings = 1;
		int goldTotalChess = 0;
		int redGuards = 2;
		int redPriests = 2;
		int redKings = 1;
		int redTotalChess = 0;

		if (goldGuardLpos == "dead")
		{
			goldGuards--;
		}

		if (goldPriestLpos == "dead")
		{
			goldPriests--;
		}

		if (goldKingpos == "dead")
		{
			goldKings--;
		}

		if (goldPriestRpos == "dead")
		{
			goldPriests--;
		}

		if (goldGuardRpos == "dead")
		{
			goldGuards--;
		}

		if (redGuardLpos == "dead")
		{
			redGuards--;
		}

		if (redPriestLpos == "dead")
		{
			redPriests--;
		}

		if (redKingpos == "dead")
		{
			redKings--;
		}

		if (redPriestRpos == "dead")
		{
			redPriests--;
		}

		if (redGuardRpos == "dead")
		{
			redGuards--;
		}

		goldTotalChess = goldGuards + goldPriests + goldKings;
		redTotalChess = redGuards + redPriests + redKings;

		int total = goldTotalChess + redTotalChess;

		//only 2 left
		if (total == 2) return true;

		return false;
	}

	/// <summary>
	/// Gives the position of the capturing side's opponent's next grave and moves the counter on;
	/// callers must have ruled out slot 5, since that case would return Vector3.zero.
	/// </summary>
	Vector3 FindNextFreeGrave()
	{
		Vector3 graveDestination = Vector3.zero;
		if (goldTurn)
		{
			//destination is red team graveyard
			switch (freeGraveRed)
			{
				case 1:
					graveDestination = redGrave1.transform.position;
					break;
				case 2:
					graveDestination = redGrave2.transform.position;
					break;
				case 3:
					graveDestination = redGrave3.transform.position;
					break;
				case 4:
					graveDestination = redGrave4.transform.position;
					break;
			}
			freeGraveRed++;
		}
		else
		{
			//destination is gold team graveyard
			switch (freeGraveGold)
			{
				case 1:
					graveDestination = goldGrave1.transform.position;
					break;
				case 2:
					graveDestination = goldGrave2.transform.position;
					break;
				case 3:
					graveDestination = goldGrave3.transform.position;
					break;
				case 4:
					graveDestination = goldGrave4.transform.position;
					break;
			}
			freeGraveGold++;
		}
		return graveDestination;
	}

	/// <summary>
	/// Moves only the last piece that moved back to its previous square; graves and turn counters
	/// are left as they are.
	/// </summary>
	public void Undo()
	{
		//determine current position of moved piece
		string undoCurrentPos = null; 
		switch (undoPreviousFriendlyName)
		{
			case "Gold Guard L":
				undoCurrentPos = goldGuardLpos;
				break;
			case "Gold Priest L":
				undoCurrentPos = goldPriestLpos;
				break;
			case "Gold King":
				undoCurrentPos = goldKingpos;
				break;
			case "Gold Priest R":
				undoCurrentPos = goldPriestRpos;
				break;
			case "Gold Guard R":
				undoCurrentPos = goldGuardRpos;
				break;
			case "Red Guard L":
				undoCurrentPos = redGuardLpos;
				break;
			case "Red Priest L":
				undoCurrentPos = redPriestLpos;
				break;
			case "Red King":
				undoCurrentPos = redKingpos;
				break;
			case "Red Priest R":
				undoCurrentPos = redPriestRpos;
				break;
			case "Red Guard R":
				undoCurrentPos = redGuardRpos;
				break;
		}
		// A no-op undo (piece already home) or one while input is locked plays the fail sound
		// instead.
		if (clicksOn && !undoDeath && undoCurrentPos != undoPreviousFriendlyPos)
		{
			PASystemManager.instance.PlaySound("undo");
			clicksOn = false;
			undoDeath = true; //You can't undo two moves in a row, you can repeat an undo if you misclick
							  //but the moved piece will remain where it is until another move is made.
			GameObject.Find("TXT LABEL Undo").GetComponent<TextMeshProUGUI>().enabled = false;
			Vector3 previousPos = GameObject.Find(undoPreviousFriendlyPos).transform.position;
			// The moved piece is found by its object name; its position field is restored below so
			// the board state matches the scene.
			GameObject.Find(undoPreviousFriendlyName).GetComponent<PieceManager>().MoveToNewSquare(previousPos, false, !goldTurn);
			switch (undoPreviousFriendlyName)
			{
				case "Gold Guard L":
					goldGuardLpos = undoPreviousFriendlyPos;
					break;
				case "Gold Priest L":
					goldPriestLpos = undoPreviousFriendlyPos;
					break;
				case "Gold King":
					goldKingpos = undoPreviousFriendlyPos;
					break;
				case "Gold Priest R":
					goldPriestRpos = undoPreviousFriendlyPos;
					break;
				case "Gold Guard R":
					goldGuardRpos = undoPreviousFriendlyPos;
					break;
				case "Red Guard L":
					redGuardLpos = undoPreviousFriendlyPos;
					break;
				case "Red Priest L":
					redPriestLpos = undoPreviousFriendlyPos;
					break;
				case "Red King":
					redKingpos = undoPreviousFriendlyPos;
					break;
				case "Red Priest R":
					redPriestRpos = undoPreviousFriendlyPos;
					break;
				case "Red Guard R":
					redGuardRpos = undoPreviousFriendlyPos;
					break;
			}
			UnselectPiece();
			// A zero delay hands the turn back at once to the side that made the move.
			ChangeSides(0f);
		}
		else
		{
			PASystemManager.instance.PlaySound("cameraResetFail");
		}
	}

	/// <summary>
	/// Flips the turn, turns the camera to 180 degrees about z for red and 0 for gold, and only
	/// lets the new side's pieces be clicked.
	/// </summary>
	void ChangeSides(float delay)
	{
		goldTurn = !goldTurn;
		int zAngle = 0;
		if (!goldTurn)
		{
			zAngle = 180;
		}
		CursorManager.instance.ChangeCursor("silver");
		CameraPivotManager.instance.ResetCamera(zAngle, delay, false);
		FlipColliders(goldTurn);
	}

	public void TurnOnClicks()
	{
		// In single-player the red side is always the engine, so a red turn starts it instead of
		// allowing clicks.
		if (Globals.instance.singlePlayer && !goldTurn)
		{
			//black player can use Torvodor, white can't
			StartAI(true);
		}
		else
		{
			CameraPivotManager.instance.pivotOn = true;
			clicksOn = true;
			string whatColour = "gold";
			if ((!goldTurn && !Globals.instance.singlePlayer) || (Globals.instance.singlePlayer && Globals.instance.swapColours))
				whatColour = "red"; //for p1 vs p2 or Torvodor top player
			CursorManager.instance.ChangeCursor(whatColour);
		}
	}

	/// <summary>
	/// flip true lets gold pieces be clicked and stops red pieces; false does the reverse. Null
	/// checks skip colliders already destroyed on capture.
	/// </summary>
	void FlipColliders(bool flip)
	{
		bool redEnabled = !flip;
		if (goldGuardLcoll != null)
		{
			goldGuardLcoll.enabled = flip;
		}
		if (goldGuardLbaseColl != null)
		{
			goldGuardLbaseColl.enabled = flip;
		}
		if (goldPriestLcoll != null)
		{
			goldPriestLcoll.enabled = flip;
		}
		if (goldPriestLbaseColl != null)
		{
			goldPriestLbaseColl.enabled = flip;
		}
		if (goldKingColl != null)
		{
			goldKingColl.enabled = flip;
		}
		if (goldKingBaseColl != null)
		{
			goldKingBaseColl.enabled = flip;
		}
		if (goldKingGemColl != null)
		{
			goldKingGemColl.enabled = flip;
		}
		if (goldPriestRcoll != null)
		{
			goldPriestRcoll.enabled = flip;
		}
		if (goldPriestRbaseColl != null)
		{
			goldPriestRbaseColl.enabled = flip;
		}
		if (goldGuardRcoll != null)
		{
			goldGuardRcoll.enabled = flip;
		}
		if (goldGuardRbaseColl != null)
		{
			goldGuardRbaseColl.enabled = flip;
		}
		if (redGuardLcoll != null)
		{
			redGuardLcoll.enabled = redEnabled;
		}
		if (redGuardLbaseColl != null)
		{
			redGuardLbaseColl.enabled = redEnabled;
		}
		if (redPriestLcoll != null)
		{
			redPriestLcoll.enabled = redEnabled;
		}
		if (redPriestLbaseColl != null)
		{
			redPriestLbaseColl.enabled = redEnabled;
		}
		if (redKingcoll != null)
		{
			redKingcoll.enabled = redEnabled;
		}
		if (redKingBaseColl != null)
		{
			redKingBaseColl.enabled = redEnabled;
		}
		if (redKingGemColl != null)
		{
			redKingGemColl.enabled = redEnabled;
		}
		if (redPriestRcoll != null)
		{
			redPriestRcoll.enabled = redEnabled;
		}
		if (redPriestRbaseColl != null)
		{
			redPriestRbaseColl.enabled = redEnabled;
		}
		if (redGuardRcoll != null)
		{
			redGuardRcoll.enabled = redEnabled;
		}
		if (redGuardRbaseColl != null)
		{
			redGuardRbaseColl.enabled = redEnabled;
		}
	}

	/// <summary>
	/// The engine and thinking modal are removed before the delayed finish, so no engine move can
	/// arrive after the game ends.
	/// </summary>
	public void GameEnd(bool goldWin, string endType, float delay)
	{
		//Destroy Torvodor AI Engine
		Destroy(this.GetComponent<TorvodorEngine>());
		Destroy(TableManager.instance.rectTransformModalThinking.gameObject);
		thinking = false;
		clicksOn = false;
		gameOver = true;
		imgBackdropGameOver.raycastTarget = true;
		if (TableManager.instance.rectTransformModalConcede.localScale.x != 0)
		{
			TableManager.instance.Concede(false);
		}
		CameraPivotManager.instance.pivotOn = true;
		string gw = "False"; //send info to attach coroutine to string
		if (goldWin)
			gw = "True";
		string[] temp = new string[] { gw, endType };
		// LeanTween passes one object to the callback, so the winner flag goes as the text "True"
		// or "False" next to the ending type.
		LeanTween.delayedCall(delay, FinalizeGame).setOnCompleteParam(temp);
	}

	public void FinalizeGame(object obj)
	{
		string[] temp = obj as string[];
		string goldWin = temp[0];
		string endType = temp[1];
		bool gw = false;
		if (goldWin == "True")
			gw = true;
		goldWinner = gw;
		string whatColour = "gold";
		if ((Globals.instance.singlePlayer && Globals.instance.swapColours) || (!Globals.instance.singlePlayer && !goldTurn))
			whatColour = "red";
		CursorManager.instance.ChangeCursor(whatColour);
		modalGameOver.SetActive(true);
		string oneShotTrumpet = "trumpetDraw";
		Sprite winDrawLose = spriteGameOverDraw;
		// -100 is below any stored progress, so losses and two-player games never save progress.
		int battleEloCheck = -100; //because battle threshold is at 90.
		//distinguish three types of endings, delayedcall passes a string + bool,
		//convert to string and assign one bool from 3 and 3 string values.
		if (endType == "draw")
		{
			endingType = "draw";
			if (Globals.instance.singlePlayer)
			{
				//only available in single player mode
				battleEloCheck = ((Globals.instance.difficulty + 1) * 10) + 5; //HIRSCHMAGIC
			}
		}
		//gw is a variable used to see if gold wins, we invert it for single player
		else if (!gw && Globals.instance.singlePlayer)
		{
			winDrawLose = spriteGameOverLose;
			oneShotTrumpet = "trumpetLose";
			endingType = "you lose";
		}
		else if (gw && Globals.instance.singlePlayer)
		{
			battleEloCheck = ((Globals.instance.difficulty + 1) * 10) + 10; //HIRSCHMAGIC
			winDrawLose = spriteGameOverWin;
			oneShotTrumpet = "trumpetWin";
			endingType = "you win";
			//any single player win gets recorded as a high score
			SocialManager.instance.RecordHighScore(goldTurns);
		}
		//the else that is not found here is a true
		//in a 2 player game and it was true for red
		else if (!gw && !Globals.instance.singlePlayer)
		{
			winDrawLose = spriteGameOverWin;
			oneShotTrumpet = "trumpetWin";
			endingType = "red wins"; //red must have moved last
		}
		//the else that is not found here is a true
		//in a 2 player game and it was true for gold
		else
		{
			winDrawLose = spriteGameOverWin;
			oneShotTrumpet = "trumpetWin";
			endingType = "gold wins";
		}

		//record progress
		bool saved = false;

		// Progress only goes up: a lower score never overwrites a higher one, and the file is
		// written only if something changed.
		if (Globals.instance.battleMode && Globals.instance.progressBattle < battleEloCheck)
		{
			Globals.instance.progressBattle = battleEloCheck;
			saved = true;
		}
		if (!Globals.instance.battleMode && Globals.instance.progressDuel < battleEloCheck)
		{
			Globals.instance.progressDuel = battleEloCheck;
			saved = true;
		}
		if (saved)
		{
			FileIOManager.instance.SaveProgress();
		}


		imgSpriteGameOverAngel.sprite = winDrawLose;
		PASystemManager.instance.PlaySound(oneShotTrumpet);
		PieceStyleManager.instance.SetGameOverMarqueeColour();
		TranslationManager.instance.UpdateSceneTexts();
		LeanTween.alpha(rectTransformBackdropGameOver, 0.8f, 0.2f).setEase(LeanTweenType.easeOutQuad);
		LeanTween.scale(modalGameOver.GetComponent<RectTransform>(), new Vector3(1f, 1f, 1f)
			, 0.3f).setEase(LeanTweenType.easeOutBack);
	}

	/// <summary>
	/// Sends the captured piece straight to the losing team's END spot and moves the capturing
	/// piece onto its square; it must run before the game-end call clears selection.
	/// </summary>
	void KillLastPiece(bool goldWin, string deadPiecePos)
	{
		//Get the piece that gets killed at last
		GameObject go = GameObject.Find(selectedPiece);
		// The capturing piece is found before the selection is cleared, since clearing resets
		// selectedPiece to null.
		ClearPreviousSelection();
		// goldGuardL is the fallback if the square name matches no position; every named position
		// is checked after it.
		GameObject lastDead = goldGuardL; //dead piece after that players are defeated
		if (deadPiecePos == goldPriestLpos)
		{
			lastDead = goldPriestL;
		}
		else if (deadPiecePos == goldKingpos)
		{
			lastDead = goldKing;
		}
		else if (deadPiecePos == goldPriestRpos)
		{
			lastDead = goldPriestR;
		}
		else if (deadPiecePos == goldGuardRpos)
		{
			lastDead = goldGuardR;
		}
		else if (deadPiecePos == redGuardLpos)
		{
			lastDead = redGuardL;
		}
		else if (deadPiecePos == redPriestLpos)
		{
			lastDead = redPriestL;
		}
		else if (deadPiecePos == redKingpos)
		{
			lastDead = redKing;
		}
		else if (deadPiecePos == redPriestRpos)
		{
			lastDead = redPriestR;
		}
		else if (deadPiecePos == redGuardRpos)
		{
			lastDead = redGuardR;
		}
		//determine losing team to move the dead piece to the end node
		GameObject losingTeamEND = goldGraveEND; //gold team - default
		if (goldWin)
		{
			//red team
			losingTeamEND = redGraveEND;
		}
		GameObject deadPieceSquare = GameObject.Find(deadPiecePos);
		LeanTween.move(lastDead, losingTeamEND.transform, 0.3f).setEase(LeanTweenType.easeInOutCirc).setDelay(0.03f);
		go.GetComponent<PieceManager>().MoveToNewSquare(deadPieceSquare.transform.position, false, false);
	}

	/// <summary>
	/// Locks input and the camera pivot while the engine works; the result comes back through
	/// TorvodorEngine.moveString, which Update polls.
	/// </summary>
	public void StartAI(bool red)
	{
		//prep Torvodor's board state with copy from scene
		//give it color team to play for
		//get Torvodor to calculate a move
		//receive command back and calculate movement of pieces

		//it happens when this function is triggered, when the player passes turn
		//from gold to red, and red is AI controlled... from red to gold or any
		//time the player flips the board and AI is controlled by the die on the
		//top player(red while the board is flipped)
		TableManager.instance.imgBackdropThinking.raycastTarget = true; //Allow to swap sides for set delay
		CursorManager.instance.ChangeCursor("silver");
		CameraPivotManager.instance.pivotOn = false;
		thinking = true;
		clicksOn = false;
		thinkingModalDuration = 0f;
		// On the easier levels, and on the engine's first move, no modal is shown, and
		// thinkingModalDuration stays 0, so the coroutine waits no time.
		if (Globals.instance.difficulty > 1 && TorvodorEngine.instance.moveNumber != 0)
		{
			modalThinking.SetActive(true);
			string torvodorMessage = Globals.instance.textThinkingAdvisor;
			if (red)
			{
				torvodorMessage = Globals.instance.textThinkingOpponent;
			}
			TableManager.instance.txtThinking.text = torvodorMessage;
			ToggleThinkingModal(true);
		}

		// The side is kept so Update can pass it to AIisFinishedThinking once the move string
		// arrives.
		tempRed = red;
		thinkingModalTimer = 0f;
		StartCoroutine(FireAIProcess(red));
	}

	IEnumerator FireAIProcess(bool red)
	{
		if (Globals.instance.difficulty > 1)
		{
			// Waits until the modal's open tween (0.16 s) is done before the engine starts, so the
			// engine's work does not stall the tween.
			while (thinkingModalTimer < thinkingModalDuration)
			{
				thinkingModalTimer += Time.deltaTime;
				yield return null;
			}
		}

		//fire up Torvodor and prepare movement based on the team supplied in the im argument
		TorvodorEngine.instance.StartAIProcess(red);
	}

	public void ToggleThinkingModal(bool on)
	{

		float modalOpacity = 0f;
		// Closing takes 0.18 s and opening 0.16 s; the backdrop fade uses two-thirds of that, e.g.
		// 0.16 * 2/3 ≈ 0.107 s.
		thinkingModalDuration = 0.18f;
		Vector3 zoom = new Vector3(0f, 0f, 1f);
		LeanTweenType zoomEase = LeanTweenType.easeInBack;
		LeanTweenType backdropEase = LeanTweenType.easeInQuad;
		Action onCompleteFunction = HideThinkingModal;
		if (on)
		{
			modalOpacity = 0.62f;
			thinkingModalDuration = 0.16f;
			zoom = new Vector3(1f, 1f, 1f);
			zoomEase = LeanTweenType.easeOutBack;
			backdropEase = LeanTweenType.easeOutQuad;
			onCompleteFunction = null;
		}
		imgBackdropThinking.raycastTarget = on;
		// Tweens still running are cancelled so a quick open then close cannot leave the modal
		// half scaled.
		LeanTween.cancel(TableManager.instance.rectTransformModalThinking);
		LeanTween.cancel(TableManager.instance.rectTransformBackdropThinking);
		LeanTween.alpha(TableManager.instance.rectTransformBackdropThinking, modalOpacity, thinkingModalDuration / 3f * 2f)
			.setEase(backdropEase);
		LeanTween.scale(TableManager.instance.rectTransformModalThinking, zoom, thinkingModalDuration)
			.setEase(zoomEase).setOnComplete(onCompleteFunction);
	}

	void HideThinkingModal()
	{
		modalThinking.SetActive(false);
	}

	void AIisFinishedThinking(bool red)
	{
		QualityMonitor.instance.ResetCount();

		//DECIPHER TORVODOR'S MOVE
		string firstPart = moveLocalCopy.Substring(0, 2);
		// Engine move strings are two 2-digit cells, from then to, e.g. "4232_" means C1 to C2;
		// anything after the first four characters is ignored here.
		string secondPart = moveLocalCopy.Substring(2, 2);
		moveLocalCopy = null;
		// Cell code is row then column with row 0 at the red back rank: "42" is row 4, column 2,
		// which is C1; an unknown code is left as is and matches no square.
		switch (firstPart)
		{
			case "40":
				firstPart = "A1";
				break;
			case "41":
				firstPart = "B1";
				break;
			case "42":
				firstPart = "C1";
				break;
			case "43":
				firstPart = "D1";
				break;
			case "44":
				firstPart = "E1";
				break;
			case "30":
				firstPart = "A2";
				break;
			case "31":
				firstPart = "B2";
				break;
			case "32":
				firstPart = "C2";
				break;
			case "33":
				firstPart = "D2";
				break;
			case "34":
				firstPart = "E2";
				break;
			case "20":
				firstPart = "A3";
				break;
			case "21":
				firstPart = "B3";
				break;
			case "22":
				firstPart = "C3";
				break;
			case "23":
				firstPart = "D3";
				break;
			case "24":
				firstPart = "E3";
				break;
			case "10":
				firstPart = "A4";
				break;
			case "11":
				firstPart = "B4";
				break;
			case "12":
				firstPart = "C4";
				break;
			case "13":
				firstPart = "D4";
				break;
			case "14":
				firstPart = "E4";
				break;
			case "00":
				firstPart = "A5";
				break;
			case "01":
				firstPart = "B5";
				break;
			case "02":
				firstPart = "C5";
				break;
			case "03":
				firstPart = "D5";
				break;
			case "04":
				firstPart = "E5";
				break;
		}

		//FIND WHICH PIECE THIS POSITION BELONGS TO
		if (firstPart == redGuardRpos)
		{
			firstPart = "Red Guard R";
		}
		else if (firstPart == redGuardLpos)
		{
			firstPart = "Red Guard L";
		}
		else if (firstPart == redPriestRpos)
		{
			firstPart = "Red Priest R";
		}
		else if (firstPart == redPriestLpos)
		{
			firstPart = "Red Priest L";
		}
		else if (firstPart == redKingpos)
		{
			firstPart = "Red King";
		}
		else if (firstPart == goldGuardRpos)
		{
			firstPart = "Gold Guard R";
		}
		else if (firstPart == goldGuardLpos)
		{
			firstPart = "Gold Guard L";
		}
		else if (firstPart == goldPriestRpos)
		{
			firstPart = "Gold Priest R";
		}
		else if (firstPart == goldPriestLpos)
		{
			firstPart = "Gold Priest L";
		}
		else if (firstPart == goldKingpos)
		{
			firstPart = "Gold King";
		}


		//DECIPHER MOVE FOR 2 TEAM SCENARIO
		//IN 1 TEAM SCENARIO THIS IS ALREADY BEEN DONE, SO IT'S HERE TO REPEAT IT
		//FOR THE EXECUTION OF THE FIRST TEAM (MIMICK)
		switch (secondPart)
		{
			case "40":
				secondPart = "A1";
				break;
			case "41":
				secondPart = "B1";
				break;
			case "42":
				secondPart = "C1";
				break;
			case "43":
				secondPart = "D1";
				break;
			case "44":
				secondPart = "E1";
				break;
			case "30":
				secondPart = "A2";
				break;
			case "31":
				secondPart = "B2";
				break;
			case "32":
				secondPart = "C2";
				break;
			case "33":
				secondPart = "D2";
				break;
			case "34":
				secondPart = "E2";
				break;
			case "20":
				secondPart = "A3";
				break;
			case "21":
				secondPart = "B3";
				break;
			case "22":
				secondPart = "C3";
				break;
			case "23":
				secondPart = "D3";
				break;
			case "24":
				secondPart = "E3";
				break;
			case "10":
				secondPart = "A4";
				break;
			case "11":
				secondPart = "B4";
				break;
			case "12":
				secondPart = "C4";
				break;
			case "13":
				secondPart = "D4";
				break;
			case "14":
				secondPart = "E4";
				break;
			case "00":
				secondPart = "A5";
				break;
			case "01":
				secondPart = "B5";
				break;
			case "02":
				secondPart = "C5";
				break;
			case "03":
				secondPart = "D5";
				break;
			case "04":
				secondPart = "E5";
				break;
		}

		if (Globals.instance.difficulty > 1)
		{
			ToggleThinkingModal(false);
		}

		//Click the piece and then the square after waiting one frame
		if (!red)
		{
			// Marks the next gold move as coming from the engine so SquareHasBeenClicked does not
			// echo it back to the engine as a player move.
			goldAImove = true;
		}
		// The clicks are replayed through the normal click path, so capture, undo and draw
		// handling stay the same for engine moves.
		StartCoroutine(WaitOneFrameForAItoMove(firstPart, secondPart));
	}

	IEnumerator WaitOneFrameForAItoMove(string clickPiece, string clickSquare)
	{
		// Waiting one frame lets the modal and state changes from this frame settle before the
		// piece is selected.
		yield return null;
		thinking = false;
		TableManager.instance.imgBackdropThinking.raycastTarget = false;
		// Selects the piece, then clicks the target square; the second call only works because the
		// first one set selectedPiece.
		SomethingHasBeenClicked(clickPiece);
		SomethingHasBeenClicked(clickSquare);
	}
}
