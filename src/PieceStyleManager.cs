/*
 * Restyles the game's pieces whenever the player changes the piece style or swaps the red and gold
 * sides, on the table and tutorial scenes. Every change goes through CyclePieceType: it moves the
 * shared Globals pieceType index, saves preferences and then, depending on the current scene name,
 * rebuilds meshes, materials, colliders, gem and tag positions for every piece. GoBackInSettings
 * and SwapColours step pieceType backwards first so that CyclePieceType's own increment lands on
 * the wanted value. Each choice reads state held on other singletons (Globals, TableManager,
 * TutorialManager, TheRexmaster2000), so those instances must exist before any public method here
 * runs.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Singleton MonoBehaviour holding the serialized asset references that the restyling methods pick
/// from; it holds no piece state of its own and rebuilds everything from the global flags on each
/// call.
/// </summary>
public class PieceStyleManager : MonoBehaviour {	
	// ------------------------------------------------
	// ------------------ VARIABLES -------------------	
	// ------------------------------------------------	
	// Globals
	public static PieceStyleManager instance;
	// Materials
    public Material materialSteel;
    /// <summary>
    /// Full-quality materials, chosen over the dull set when Globals.qualityHigh is true;
    /// materialGold and materialRed serve only the table scene.
    /// </summary>
    public Material materialGold;
    public Material materialRed;
    public Material materialMarbleWhite;
    public Material materialMarbleBlack;
    /// <summary>
    /// Tutorial-only variants: UpdateTutorialPieces uses these for gold and red in place of
    /// materialGold and materialRed, while steel and both marbles are shared with the table.
    /// </summary>
    public Material materialGoldTut;
    public Material materialRedTut;
    // Low quality materials
	public Material materialDullSteel;
	/// <summary>
	/// Dull materials are the starting picks in both update methods and stay in use whenever
	/// quality is low; materialDullGoldTut and materialDullGold split between tutorial and table
	/// the same way as the full set.
	/// </summary>
	public Material materialDullGold;
	public Material materialDullGoldTut;
	public Material materialDullRed;
	public Material materialDullMarbleWhite;
	public Material materialDullMarbleBlack;
    /// <summary>
    /// Shared background material whose main texture CyclePieceType replaces on the table in low
    /// quality; because the asset itself is modified, every renderer using it changes together.
    /// </summary>
    public Material materialLofiBG;
    /// <summary>
    /// Gold background is picked when swapColours is false, the blood background when it is true.
    /// </summary>
    public Texture2D texGoldBG;
    public Texture2D texBloodBG;
    // Meshes
    public Mesh meshGoldKing;
    public Mesh meshGoldPriest;
    public Mesh meshGoldGuard;
    /// <summary>
    /// One base mesh per side, given to all five base filters of that side in the default style;
    /// traditional and chess styles set bases to null instead.
    /// </summary>
    public Mesh meshGoldBase;
    public Mesh meshRedKing;
    public Mesh meshRedPriest;
    public Mesh meshRedGuard;
    public Mesh meshRedBase;
    /// <summary>
    /// Chess style maps guards to the pawn mesh and priests to the bishop mesh, with the same mesh
    /// used by both sides.
    /// </summary>
    public Mesh meshChessKing;
    public Mesh meshChessPawn;
    public Mesh meshChessBishop;
    /// <summary>
    /// Traditional style also shares each mesh across both sides, so colour there comes only from
    /// materials.
    /// </summary>
    public Mesh meshTradKing;
    public Mesh meshTradPriest;
    public Mesh meshTradGuard;

	// ------------------------------------------------
	// ------------------- START ----------------------
	// ------------------------------------------------	
    private void Awake() {
        // Every other script reaches this manager through the static field, so it is filled in
        // Awake, before any Start that might call into it.
        instance = this;
    }

	// ------------------------------------------------
	// ------------------- OPTIONS --------------------
	// ------------------------------------------------
    // Update pieceType
    public void UpdateTypeValue(bool increment) {
        // Increment
        if (increment) {
            // pieceType is treated as a three-value cycle 0, 1, 2 (default, traditional, chess in
            // UpdateTablePieces).
            Globals.instance.pieceType++;
        }
        // Decrement
        else {
            Globals.instance.pieceType--;
        }
        // Loop from start
        if (Globals.instance.pieceType == 3) {
            // Wrap happens only at exactly 3 or -1, which relies on pieceType already being within
            // 0 to 2 before the step; for example 2 + 1 gives 3 and becomes 0.
            Globals.instance.pieceType = 0;
        }
        // Loop from end
        else if (Globals.instance.pieceType == -1) {
            // Decrement wrap: 0 - 1 gives -1 and becomes 2.
            Globals.instance.pieceType = 2;
        }
    }

	// Change all pieces to a new type
    public void CyclePieceType(bool suppressSound) {
        // Sound
        if (!suppressSound) PASystemManager.instance.PlaySound("optionSwitch");
		// Update
		UpdateTypeValue(true);
		// Save Preferences
		FileIOManager.instance.SavePrefs();
		// Table
        if (Globals.instance.currentScene == "5 Table") {
        	// Marquee
		    if (TheRexmaster2000.instance.modalGameOver.activeInHierarchy) {
		      	// The game-over marquee is only recoloured while the game-over modal is active in
		      	// the hierarchy, since its sprite depends on the swapped sides.
		      	SetGameOverMarqueeColour();
		    }
		    // Pieces
		    UpdateTablePieces();
		    // Low quality background
		    if (!Globals.instance.qualityHigh) {
		        // Low quality draws a flat background texture instead of effects, so it must
		        // follow the side swap here; high quality leaves materialLofiBG untouched.
		        Texture2D newTexture = texGoldBG;
		        if (Globals.instance.swapColours) newTexture = texBloodBG;
		        materialLofiBG.mainTexture = newTexture;
		    }
		}
		// Tutorial
		else if (Globals.instance.currentScene == "3 Tutorial") {
		    // Update pieces
			UpdateTutorialPieces();
		}
    }

    // Reverse cycle piece type
    public void GoBackInSettings() {
        // Two decrements followed by CyclePieceType's single increment give a net step of one
        // backwards. Example: pieceType 0 becomes -1, wraps to 2, then 1, and the increment inside
        // CyclePieceType gives 2.
        UpdateTypeValue(false);
        UpdateTypeValue(false);
        // Passing false means the switch sound always plays on this path, and preferences are
        // saved by CyclePieceType.
        CyclePieceType(false);
    }

    // Change the game over marquee colour
    public void SetGameOverMarqueeColour() {
        // Init
        Sprite marqueeSprite = TableManager.instance.modalMarqueeSilver;
        // Draw
        if (TheRexmaster2000.instance.endingType == "draw") {
        }
        // Gold
        else if (TheRexmaster2000.instance.goldWinner && Globals.instance.singlePlayer) {
            // In single player the swap flag flips which colour sprite is shown, so a gold win
            // with swapColours on shows the red marquee; the silver default is kept only for a
            // draw, since the four branches below cover every other combination.
            Sprite colour = TableManager.instance.modalMarqueeGold;
            if (Globals.instance.swapColours) colour = TableManager.instance.modalMarqueeRed;
            marqueeSprite = colour;
        }
        // Red
        else if (!TheRexmaster2000.instance.goldWinner && Globals.instance.singlePlayer) {
            Sprite colour = TableManager.instance.modalMarqueeRed;
            if (Globals.instance.swapColours) colour = TableManager.instance.modalMarqueeGold;
            marqueeSprite = colour;
        }
        // Multiplayer gold win
        else if (TheRexmaster2000.instance.goldWinner && !Globals.instance.singlePlayer) {
            // In multiplayer the winner's sprite is used as is and swapColours is ignored,
            // matching UpdateTablePieces, which also ignores the swap when singlePlayer is false.
            marqueeSprite = TableManager.instance.modalMarqueeGold;
        }
        // Multiplayer red win
        else if (!TheRexmaster2000.instance.goldWinner && !Globals.instance.singlePlayer) {
            marqueeSprite = TableManager.instance.modalMarqueeRed;
        }
        // Set
        TableManager.instance.imgGameOverMarquee.sprite = marqueeSprite;
    }

	// Swap red and gold
	public void SwapColours() {
		// Toggle Colours
		Globals.instance.swapColours = !Globals.instance.swapColours;
		// Update cursor if not tweening
		if ((Globals.instance.currentScene != "3 Tutorial" && Globals.instance.currentScene != "5 Table")
			|| (Globals.instance.currentScene == "3 Tutorial" && !TutorialManager.instance.tweening)
			|| (Globals.instance.currentScene == "5 Table" && !TheRexmaster2000.instance.thinking)) {
			// The cursor is skipped while the tutorial is tweening or the table opponent is
			// thinking; in any other scene it always changes. The team name follows the new swap
			// flag, so toggling to true gives "red".
			string team = "gold";
			if (Globals.instance.swapColours) team = "red";
			CursorManager.instance.ChangeCursor(team);
		}
		// Update pieces
        UpdateTypeValue(false);
        // Decrement then CyclePieceType's increment leaves pieceType where it was (1 becomes 0
        // then 1 again), so this call only re-applies the current style with the new swap flag,
        // plays the sound and saves preferences.
        CyclePieceType(false);
	}

	// Update Tutorial Pieces
	private void UpdateTutorialPieces() {
		// Red quiet
		Material redQuiet = materialDullRed;
		// Gold quiet
		Material goldQuiet = materialDullGoldTut;
		// Silver quiet
		Material silverQuiet = materialDullSteel;
		// Marble White quiet
		Material marbleWhiteQuiet = materialDullMarbleWhite;
		// Marble Black quiet
		Material marbleBlackQuiet = materialDullMarbleBlack;
		// Show Effects
		if (Globals.instance.qualityHigh) {
			// High quality replaces all five dull picks with full materials; gold and red use the
			// tutorial variants.
			redQuiet = materialRedTut;
			goldQuiet = materialGoldTut;
			silverQuiet = materialSteel;
			marbleWhiteQuiet = materialMarbleWhite;
			marbleBlackQuiet = materialMarbleBlack;
		}
		// Meshes
        Mesh goldKingMesh = meshGoldKing;
        Mesh redKingMesh = meshRedKing;
        Mesh goldPriestMesh = meshGoldPriest;
        Mesh redPriestMesh = meshRedPriest;
        Mesh goldGuardMesh = meshGoldGuard;
        Mesh redGuardMesh = meshRedGuard;
		// Swap gold/red 
		if (Globals.instance.swapColours) {
			// With the swap on, objects named gold receive the red models and vice versa, so each
			// object's material slot layout below must follow the model it now carries, not its
			// name.
			goldKingMesh = meshRedKing;
			redKingMesh = meshGoldKing;
	        goldPriestMesh = meshRedPriest;
	        redPriestMesh = meshGoldPriest;
	        goldGuardMesh = meshRedGuard;
	        redGuardMesh = meshGoldGuard;
		}
		// Materials
		Material[] pieceMats = new Material[3];
		// These arrays are refilled and reassigned for each renderer in turn; their lengths match
		// the slot counts of the models: three for piece bodies, two for bases and one for gems.
		Material[] baseMats = new Material[2];
		Material[] gemMats = new Material[1];
		// Apply to UI models if exists
		if (TutorialManager.instance.boardDisplay != null) {
			// Meshes
			TutorialManager.instance.goldGuardLeft.GetComponent<MeshFilter>().mesh = goldGuardMesh;
			TutorialManager.instance.goldGuardRight.GetComponent<MeshFilter>().mesh = goldGuardMesh;
			TutorialManager.instance.goldPriestLeft.GetComponent<MeshFilter>().mesh = goldPriestMesh;
			TutorialManager.instance.goldPriestRight.GetComponent<MeshFilter>().mesh = goldPriestMesh;
			TutorialManager.instance.goldKing.GetComponent<MeshFilter>().mesh = goldKingMesh;
			TutorialManager.instance.redGuardLeft.GetComponent<MeshFilter>().mesh = redGuardMesh;
			TutorialManager.instance.redGuardRight.GetComponent<MeshFilter>().mesh = redGuardMesh;
			TutorialManager.instance.redPriestLeft.GetComponent<MeshFilter>().mesh = redPriestMesh;
			TutorialManager.instance.redPriestRight.GetComponent<MeshFilter>().mesh = redPriestMesh;
			TutorialManager.instance.redKing.GetComponent<MeshFilter>().mesh = redKingMesh;
			// Materials
			pieceMats[0] = !Globals.instance.swapColours ? goldQuiet : marbleBlackQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? silverQuiet : redQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? marbleWhiteQuiet : silverQuiet;
			TutorialManager.instance.goldGuardRight.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			TutorialManager.instance.goldGuardLeft.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			// Priest slots are marble, team colour, silver for both models, so only the first two
			// change when swapped; the third is steel either way.
			pieceMats[0] = !Globals.instance.swapColours ? marbleWhiteQuiet : marbleBlackQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? goldQuiet : redQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : silverQuiet;
			TutorialManager.instance.goldPriestRight.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			TutorialManager.instance.goldPriestLeft.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			// Gold king model order is white marble, gold, silver; the red king model order is
			// silver, black marble, red, which is why swapped kings get this reversed-looking
			// list.
			pieceMats[0] = !Globals.instance.swapColours ? marbleWhiteQuiet : silverQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? goldQuiet : marbleBlackQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : redQuiet;
			TutorialManager.instance.goldKing.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			pieceMats[0] = !Globals.instance.swapColours ? marbleBlackQuiet : goldQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? redQuiet : silverQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : marbleWhiteQuiet;
			TutorialManager.instance.redGuardRight.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			TutorialManager.instance.redGuardLeft.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			pieceMats[0] = !Globals.instance.swapColours ? marbleBlackQuiet : marbleWhiteQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? redQuiet : goldQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : silverQuiet;
			TutorialManager.instance.redPriestRight.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			TutorialManager.instance.redPriestLeft.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			pieceMats[0] = !Globals.instance.swapColours ? silverQuiet : marbleWhiteQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? marbleBlackQuiet : goldQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? redQuiet : silverQuiet;
			TutorialManager.instance.redKing.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			// Bases keep team colour then marble in the same two slots on both sides, so swapping
			// just trades red with gold and black with white.
			baseMats[0] = !Globals.instance.swapColours ? goldQuiet : redQuiet;
			baseMats[1] = !Globals.instance.swapColours ? marbleWhiteQuiet : marbleBlackQuiet;
			// GetComponentsInChildren lists the object's own renderer first, so index 1 is the
			// first renderer found beneath it (including inactive ones) and is taken to be the
			// base; this depends on the prefab's child order.
			TutorialManager.instance.goldKing.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.goldPriestRight.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.goldPriestLeft.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.goldGuardRight.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.goldGuardLeft.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			baseMats[0] = !Globals.instance.swapColours ? redQuiet : goldQuiet;
			baseMats[1] = !Globals.instance.swapColours ? marbleBlackQuiet : marbleWhiteQuiet;
			TutorialManager.instance.redKing.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.redPriestRight.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.redPriestLeft.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.redGuardRight.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			TutorialManager.instance.redGuardLeft.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = baseMats;
			// The king gem sits at index 2, after the body and the base; gold side uses white
			// marble and red side black marble, reversed when swapped.
			gemMats[0] = !Globals.instance.swapColours ? marbleWhiteQuiet : marbleBlackQuiet;
			TutorialManager.instance.goldKing.GetComponentsInChildren<MeshRenderer>(true)[2].sharedMaterials = gemMats;
			gemMats[0] = !Globals.instance.swapColours ? marbleBlackQuiet : marbleWhiteQuiet;
			TutorialManager.instance.redKing.GetComponentsInChildren<MeshRenderer>(true)[2].sharedMaterials = gemMats;
			// Fix Hat
			Vector3 goldPos = !Globals.instance.swapColours ? new Vector3(-0.18f, 1.57f, 0.24f) : new Vector3(-0.245f, 0.828f, 0.028f);
			// These are the same two gem offsets used by the default table style: each king model
			// has its own gem spot, so when models swap sides the positions swap too.
			Vector3 redPos = !Globals.instance.swapColours ? new Vector3(-0.245f, 0.828f, 0.028f) : new Vector3(-0.18f, 1.57f, 0.24f);
			// Index 0 of the Transform list is the king itself, so index 2 is the second transform
			// below it; on these board models that is the gem moved above.
			TutorialManager.instance.goldKing.GetComponentsInChildren<Transform>(true)[2].localPosition = goldPos;
			TutorialManager.instance.redKing.GetComponentsInChildren<Transform>(true)[2].localPosition = redPos;
		}
		// Apply to guard if exists
		if (TutorialManager.instance.guardDisplay != null) {
			// Single-guard display: same mesh and slot rules as the board guards, with display 1
			// on the gold side and display 2 on the red side.
			TutorialManager.instance.guardDisplay1.GetComponent<MeshFilter>().mesh = goldGuardMesh;
			TutorialManager.instance.guardDisplay2.GetComponent<MeshFilter>().mesh = redGuardMesh;
			pieceMats[0] = !Globals.instance.swapColours ? goldQuiet : marbleBlackQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? silverQuiet : redQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? marbleWhiteQuiet : silverQuiet;
			TutorialManager.instance.guardDisplay1.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			pieceMats[0] = !Globals.instance.swapColours ? marbleBlackQuiet : goldQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? redQuiet : silverQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : marbleWhiteQuiet;
			TutorialManager.instance.guardDisplay2.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
		}
		// Apply to priest if exists
		if (TutorialManager.instance.priestDisplay != null) {
			TutorialManager.instance.priestDisplay1.GetComponent<MeshFilter>().mesh = goldPriestMesh;
			TutorialManager.instance.priestDisplay2.GetComponent<MeshFilter>().mesh = redPriestMesh;
			// Priest displays use the priest slot rule, so only the first two slots swap and the
			// third stays steel.
			pieceMats[0] = !Globals.instance.swapColours ? marbleWhiteQuiet : marbleBlackQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? goldQuiet : redQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : silverQuiet;
			TutorialManager.instance.priestDisplay1.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			pieceMats[0] = !Globals.instance.swapColours ? marbleBlackQuiet : marbleWhiteQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? redQuiet : goldQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : silverQuiet;
			TutorialManager.instance.priestDisplay2.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
		}
		// Apply to king if exists
		if (TutorialManager.instance.kingDisplay != null) {
			// King displays follow the board king's slot lists exactly, but their hierarchy has no
			// base, so the gem is the first child renderer.
			TutorialManager.instance.kingDisplay1.GetComponent<MeshFilter>().mesh = goldKingMesh;
			TutorialManager.instance.kingDisplay2.GetComponent<MeshFilter>().mesh = redKingMesh;
			pieceMats[0] = !Globals.instance.swapColours ? marbleWhiteQuiet : silverQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? goldQuiet : marbleBlackQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? silverQuiet : redQuiet;
			TutorialManager.instance.kingDisplay1.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			pieceMats[0] = !Globals.instance.swapColours ? silverQuiet : marbleWhiteQuiet;
			pieceMats[1] = !Globals.instance.swapColours ? marbleBlackQuiet : goldQuiet;
			pieceMats[2] = !Globals.instance.swapColours ? redQuiet : silverQuiet;
			TutorialManager.instance.kingDisplay2.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
			gemMats[0] = !Globals.instance.swapColours ? marbleWhiteQuiet : marbleBlackQuiet;
			// Index 1 here (not 2 as on the board kings) because these display kings carry no base
			// renderer between body and gem.
			TutorialManager.instance.kingDisplay1.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = gemMats;
			gemMats[0] = !Globals.instance.swapColours ? marbleBlackQuiet : marbleWhiteQuiet;
			TutorialManager.instance.kingDisplay2.GetComponentsInChildren<MeshRenderer>(true)[1].sharedMaterials = gemMats;
			// Fix Hat
			Vector3 goldPos = !Globals.instance.swapColours ? new Vector3(-0.18f, 1.57f, 0.24f) : new Vector3(-0.245f, 0.828f, 0.028f);
			Vector3 redPos = !Globals.instance.swapColours ? new Vector3(-0.245f, 0.828f, 0.028f) : new Vector3(-0.18f, 1.57f, 0.24f);
			// Same gem offsets as on the board kings, but the gem transform is at index 1 in this
			// hierarchy.
			TutorialManager.instance.kingDisplay1.GetComponentsInChildren<Transform>(true)[1].localPosition = goldPos;
			TutorialManager.instance.kingDisplay2.GetComponentsInChildren<Transform>(true)[1].localPosition = redPos;
		}
	}

    // Apply new styles for table pieces
    private void UpdateTablePieces() {
		// Red quiet
		Material redQuiet = materialDullRed;
		// Gold quiet
		Material goldQuiet = materialDullGold;
		// Silver quiet
		Material silverQuiet = materialDullSteel;
		// Marble White quiet
		Material marbleWhiteQuiet = materialDullMarbleWhite;
		// Marble Black quiet
		Material marbleBlackQuiet = materialDullMarbleBlack;
		// Show Effects
		if (Globals.instance.qualityHigh) {
			// Table uses materialGold and materialRed rather than the tutorial variants; steel and
			// marbles are shared.
			redQuiet = materialRed;
			goldQuiet = materialGold;
			silverQuiet = materialSteel;
			marbleWhiteQuiet = materialMarbleWhite;
			marbleBlackQuiet = materialMarbleBlack;
		}
		// Declare
		Mesh mGoldKing;
		// Every local below is assigned in each of the three style branches; a new branch or style
		// must set all of them, since the compiler rejects reading a local that is not definitely
		// assigned.
		Mesh mGoldKingBase;
		Mesh mGoldPriestRight;
		Mesh mGoldPriestRightBase;
		Mesh mGoldPriestLeft;
		Mesh mGoldPriestLeftBase;
		Mesh mGoldGuardRight;
		Mesh mGoldGuardRightBase;
		Mesh mGoldGuardLeft;
		Mesh mGoldGuardLeftBase;
		Mesh mRedKing;
		Mesh mRedKingBase;
		Mesh mRedPriestRight;
		Mesh mRedPriestRightBase;
		Mesh mRedPriestLeft;
		Mesh mRedPriestLeftBase;
		Mesh mRedGuardRight;
		Mesh mRedGuardRightBase;
		Mesh mRedGuardLeft;
		Mesh mRedGuardLeftBase;
		Vector3 goldGemPosition;
		Vector3 redGemPosition;
		Vector3 guardTagPosition;
		Vector3 priestTagPosition;
		Vector3 kingTagPosition;
		Material goldGuardMat0;
		Material goldGuardMat1;
		Material goldGuardMat2;
		Material goldPriestMat0;
		Material goldPriestMat1;
		Material goldPriestMat2;
		Material goldKingMat0;
		Material goldKingMat1;
		Material goldKingMat2;
		Material goldGemMat;
		Material goldBaseMat0;
		Material goldBaseMat1;
		Material redGuardMat0;
		Material redGuardMat1;
		Material redGuardMat2;
		Material redPriestMat0;
		Material redPriestMat1;
		Material redPriestMat2;
		Material redKingMat0;
		Material redKingMat1;
		Material redKingMat2;
		Material redGemMat;
		Material redBaseMat0;
		Material redBaseMat1;
		// Traditional
        if (Globals.instance.pieceType == 1) {
	        // Traditional (pieceType 1): one mesh per piece kind for both sides and both left and
	        // right pieces.
	        mRedGuardRight = mRedGuardLeft = mGoldGuardRight = mGoldGuardLeft = meshTradGuard;
	        mRedPriestRight = mRedPriestLeft = mGoldPriestRight = mGoldPriestLeft = meshTradPriest;
	        mGoldKing = mRedKing = meshTradKing;
	        // No bases
	        mGoldKingBase = mGoldPriestRightBase = mGoldPriestLeftBase = mGoldGuardRightBase = mGoldGuardLeftBase = null;
	        // Null base meshes leave the base filters and colliders empty, so these styles show no
	        // separate base.
	        mRedKingBase = mRedPriestRightBase = mRedPriestLeftBase = mRedGuardRightBase = mRedGuardLeftBase = null;
			// Positions
			redGemPosition = new Vector3(0, 1.3f, 0);
			// Both sides share one gem position because both kings use the same traditional mesh.
			goldGemPosition = redGemPosition;
			kingTagPosition = new Vector3(0, 1.844f, 0);
			priestTagPosition = new Vector3(0, 1.308f, 0);
			guardTagPosition = new Vector3(0, 0.924f, 0);
			// Primary Material
			if (!Globals.instance.swapColours || !Globals.instance.singlePlayer) {
				// The swap only applies in single player: with swapColours off or in multiplayer
				// the gold side stays gold. Example: swapColours true, singlePlayer false still
				// takes this branch.
				goldGuardMat0 = goldGuardMat1 = goldGuardMat2 = goldPriestMat0 = goldPriestMat1 = goldPriestMat2 = goldKingMat0 = goldKingMat1 = goldKingMat2 = goldGemMat = goldBaseMat0 = goldBaseMat1 = goldQuiet;
				redGuardMat0 = redGuardMat1 = redGuardMat2 = redPriestMat0 = redPriestMat1 = redPriestMat2 = redKingMat0 = redKingMat1 = redKingMat2 = redGemMat = redBaseMat0 = redBaseMat1 = redQuiet;
			}
			// Secondary Material
			else {
				// Swapped traditional pieces are painted in the other side's colour on every slot,
				// since the models themselves do not differ per side.
				goldGuardMat0 = goldGuardMat1 = goldGuardMat2 = goldPriestMat0 = goldPriestMat1 = goldPriestMat2 = goldKingMat0 = goldKingMat1 = goldKingMat2 = goldGemMat = goldBaseMat0 = goldBaseMat1 = redQuiet;
				redGuardMat0 = redGuardMat1 = redGuardMat2 = redPriestMat0 = redPriestMat1 = redPriestMat2 = redKingMat0 = redKingMat1 = redKingMat2 = redGemMat = redBaseMat0 = redBaseMat1 = goldQuiet;
			}
        }
        // Chess
        else if (Globals.instance.pieceType == 2) {
	        // Chess (pieceType 2) works like traditional except that the gems get marble instead
	        // of the team colour.
	        mRedGuardRight = mRedGuardLeft = mGoldGuardRight = mGoldGuardLeft = meshChessPawn;
	        mRedPriestRight = mRedPriestLeft = mGoldPriestRight = mGoldPriestLeft = meshChessBishop;
	        mGoldKing = mRedKing = meshChessKing;
	        // No bases
	        mGoldKingBase = mGoldPriestRightBase = mGoldPriestLeftBase = mGoldGuardRightBase = mGoldGuardLeftBase = null;
	        mRedKingBase = mRedPriestRightBase = mRedPriestLeftBase = mRedGuardRightBase = mRedGuardLeftBase = null;
			// Positions
			redGemPosition = new Vector3(0, 1.43f, 0);
			goldGemPosition = redGemPosition;
			kingTagPosition = new Vector3(0, 1.62f, 0);
			priestTagPosition = new Vector3(0, 1.24f, 0);
			guardTagPosition = new Vector3(0, 0.864f, 0);
			// Primary Material
			if (!Globals.instance.swapColours || !Globals.instance.singlePlayer) {
				goldGuardMat0 = goldGuardMat1 = goldGuardMat2 = goldPriestMat0 = goldPriestMat1 = goldPriestMat2 = goldKingMat0 = goldKingMat1 = goldKingMat2 = goldBaseMat0 = goldBaseMat1 = goldQuiet;
				// Gold gem is white marble and red gem black marble; the secondary branch reverses
				// this along with the team colours.
				goldGemMat = marbleWhiteQuiet;
				redGuardMat0 = redGuardMat1 = redGuardMat2 = redPriestMat0 = redPriestMat1 = redPriestMat2 = redKingMat0 = redKingMat1 = redKingMat2 = redBaseMat0 = redBaseMat1 = redQuiet;
				redGemMat = marbleBlackQuiet;
			}
			// Secondary Material
			else {
				// Secondary materials only apply when swapColours is true and the game is single
				// player.
				goldGuardMat0 = goldGuardMat1 = goldGuardMat2 = goldPriestMat0 = goldPriestMat1 = goldPriestMat2 = goldKingMat0 = goldKingMat1 = goldKingMat2 = goldBaseMat0 = goldBaseMat1 = redQuiet;
				goldGemMat = marbleBlackQuiet;
				redGuardMat0 = redGuardMat1 = redGuardMat2 = redPriestMat0 = redPriestMat1 = redPriestMat2 = redKingMat0 = redKingMat1 = redKingMat2 = redBaseMat0 = redBaseMat1 = goldQuiet;
				redGemMat = marbleWhiteQuiet;
			}
        }
        // Default
        else {
			// Positions
			kingTagPosition = new Vector3(0, 1.6f, 0);
			// Default style (pieceType 0, or any value besides 1 and 2): tags sit higher than in
			// the other styles and are fixed regardless of swap.
			priestTagPosition = new Vector3(0, 1.48f, 0);
			guardTagPosition = new Vector3(0, 1.36f, 0);
			// Bases
			mGoldGuardLeftBase = mGoldGuardRightBase = mGoldPriestLeftBase = mGoldPriestRightBase = mGoldKingBase = meshGoldBase;
			// Base meshes stay with their side even when swapped; only their materials change,
			// from team colour and matching marble to the other side's pair.
			mRedGuardLeftBase = mRedGuardRightBase = mRedPriestLeftBase = mRedPriestRightBase = mRedKingBase = meshRedBase;
			// Primary Material
			if (!Globals.instance.swapColours || !Globals.instance.singlePlayer) {
				// Top
				mGoldGuardLeft = mGoldGuardRight = meshGoldGuard;
				// Unswapped, each side gets its own model set.
				mGoldPriestLeft = mGoldPriestRight = meshGoldPriest;
				mGoldKing = meshGoldKing;
				mRedGuardLeft = mRedGuardRight = meshRedGuard;
				mRedPriestLeft = mRedPriestRight = meshRedPriest;
				mRedKing = meshRedKing;
				// Positions
				goldGemPosition = new Vector3(-0.18f, 1.57f, 0.24f);
				// Each king model has its own gem spot; gold's is higher and further forward.
				redGemPosition = new Vector3(-0.245f, 0.828f, 0.028f);
				// Gold
				goldGuardMat0 = goldPriestMat1 = goldKingMat1 = goldBaseMat0 = goldQuiet;
				// Gold model slot rule: guard is gold, silver, white marble; priest is white
				// marble, gold, silver; king is white marble, gold, silver; base is gold, white
				// marble.
				goldGuardMat2 = goldPriestMat0 = goldKingMat0 = goldGemMat = goldBaseMat1 = marbleWhiteQuiet;
				// Red
				redGuardMat1 = redPriestMat1 = redKingMat2 = redBaseMat0 = redQuiet;
				// Red model slot rule: guard is black marble, red, silver; priest is black marble,
				// red, silver; king is silver, black marble, red; base is red, black marble.
				redGuardMat0 = redPriestMat0 = redKingMat1 = redGemMat = redBaseMat1 = marbleBlackQuiet;
				// Silver
				goldGuardMat1 = goldPriestMat2 = goldKingMat2 = redGuardMat2 = redPriestMat2 = redKingMat0 = silverQuiet;
			}
			// Secondary Material
			else {
				// Top
				mGoldGuardLeft = mGoldGuardRight = meshRedGuard;
				// Swapped, the gold-named objects carry the red models, so their materials below
				// follow the red model slot rule but in red colours.
				mGoldPriestLeft = mGoldPriestRight = meshRedPriest;
				mGoldKing = meshRedKing;
				mRedGuardLeft = mRedGuardRight = meshGoldGuard;
				mRedPriestLeft = mRedPriestRight = meshGoldPriest;
				mRedKing = meshGoldKing;
				// Offset
				redGemPosition = new Vector3(-0.18f, 1.57f, 0.24f);
				// Gem positions follow the king model now on each side, so the gold-named gem
				// takes the red model's spot.
				goldGemPosition = new Vector3(-0.245f, 0.828f, 0.028f);
				// Gold
				redGuardMat0 = redPriestMat1 = redKingMat1 = redBaseMat0 = goldQuiet;
				// Red-named pieces now carry gold models and get the gold slot rule in gold
				// colours, e.g. guard becomes gold, silver, white marble.
				redGuardMat2 = redPriestMat0 = redKingMat0 = redGemMat = redBaseMat1 = marbleWhiteQuiet;
				// Red
				goldGuardMat1 = goldPriestMat1 = goldKingMat2 = goldBaseMat0 = redQuiet;
				goldGuardMat0 = goldPriestMat0 = goldKingMat1 = goldGemMat = goldBaseMat1 = marbleBlackQuiet;
				// Silver
				goldGuardMat2 = goldPriestMat2 = goldKingMat0 = redGuardMat1 = redPriestMat2 = redKingMat2 = silverQuiet;
			}
        }
        // Materials
        Material[] pieceMats = new Material[3];
        // All three style branches end here with the same assignments, so the table objects are
        // fully repainted whatever the style.
        pieceMats[0] = goldGuardMat0;
        pieceMats[1] = goldGuardMat1;
        pieceMats[2] = goldGuardMat2;
        // The renderer is found through the MeshFilter's GameObject; left and right pieces of one
        // kind share a material list.
        TableManager.instance.RightGoldGuardMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        TableManager.instance.LeftGoldGuardMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        pieceMats[0] = goldPriestMat0;
        pieceMats[1] = goldPriestMat1;
        pieceMats[2] = goldPriestMat2;
        TableManager.instance.RightGoldPriestMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        TableManager.instance.LeftGoldPriestMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        pieceMats[0] = goldKingMat0;
        pieceMats[1] = goldKingMat1;
        pieceMats[2] = goldKingMat2;
        TableManager.instance.GoldKingMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
		// Gem renderers take a single material each, gold gem first and then red.
		Material[] gemMats = new Material[1];
		gemMats[0] = goldGemMat;
        TableManager.instance.GoldGem.GetComponent<MeshRenderer>().sharedMaterials = gemMats;
		gemMats[0] = redGemMat;
        TableManager.instance.RedGem.GetComponent<MeshRenderer>().sharedMaterials = gemMats;
		Material[] baseMats = new Material[2];
		// Base materials are set even when the style gave null base meshes, so the next
		// default-style call finds them already painted.
		baseMats[0] = goldBaseMat0;
		baseMats[1] = goldBaseMat1;
        // All five gold bases share the list; the red bases get theirs after the red piece bodies.
        TableManager.instance.GoldKingBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.RightGoldPriestBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.LeftGoldPriestBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.RightGoldGuardBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.LeftGoldGuardBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        pieceMats[0] = redGuardMat0;
        pieceMats[1] = redGuardMat1;
        pieceMats[2] = redGuardMat2;
        TableManager.instance.RightRedGuardMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        TableManager.instance.LeftRedGuardMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        pieceMats[0] = redPriestMat0;
        pieceMats[1] = redPriestMat1;
        pieceMats[2] = redPriestMat2;
        TableManager.instance.RightRedPriestMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        TableManager.instance.LeftRedPriestMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
        pieceMats[0] = redKingMat0;
        pieceMats[1] = redKingMat1;
        pieceMats[2] = redKingMat2;
        TableManager.instance.RedKingMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = pieceMats;
		baseMats[0] = redBaseMat0;
		baseMats[1] = redBaseMat1;
        TableManager.instance.RedKingBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.RightRedPriestBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.LeftRedPriestBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.RightRedGuardBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        TableManager.instance.LeftRedGuardBaseMeshFilter.gameObject.GetComponent<MeshRenderer>().sharedMaterials = baseMats;
        // apply meshes
        TableManager.instance.LeftGoldGuardMeshFilter.mesh = mGoldGuardLeft;
        // Each collider mirrors its visual mesh so clicks match what is drawn; the check skips
        // pieces whose collider reference is unset or destroyed.
        if (TableManager.instance.LeftGoldGuardMeshCollider) TableManager.instance.LeftGoldGuardMeshCollider.sharedMesh = mGoldGuardLeft;
        // In traditional and chess styles this assigns null, leaving the base empty.
        TableManager.instance.LeftGoldGuardBaseMeshFilter.mesh = mGoldGuardLeftBase;
        if (TableManager.instance.LeftGoldGuardBaseMeshCollider) TableManager.instance.LeftGoldGuardBaseMeshCollider.sharedMesh = mGoldGuardLeftBase;
        TableManager.instance.RightGoldGuardMeshFilter.mesh = mGoldGuardRight;
        if (TableManager.instance.RightGoldGuardMeshCollider) TableManager.instance.RightGoldGuardMeshCollider.sharedMesh = mGoldGuardRight;
        TableManager.instance.RightGoldGuardBaseMeshFilter.mesh = mGoldGuardRightBase;
        if (TableManager.instance.RightGoldGuardBaseMeshCollider) TableManager.instance.RightGoldGuardBaseMeshCollider.sharedMesh = mGoldGuardRightBase;
        TableManager.instance.LeftGoldPriestMeshFilter.mesh = mGoldPriestLeft;
        if (TableManager.instance.LeftGoldPriestMeshCollider) TableManager.instance.LeftGoldPriestMeshCollider.sharedMesh = mGoldPriestLeft;
        TableManager.instance.LeftGoldPriestBaseMeshFilter.mesh = mGoldPriestLeftBase;
        if (TableManager.instance.LeftGoldPriestBaseMeshCollider) TableManager.instance.LeftGoldPriestBaseMeshCollider.sharedMesh = mGoldPriestLeftBase;
        TableManager.instance.RightGoldPriestMeshFilter.mesh = mGoldPriestRight;
        if (TableManager.instance.RightGoldPriestMeshCollider) TableManager.instance.RightGoldPriestMeshCollider.sharedMesh = mGoldPriestRight;
        TableManager.instance.RightGoldPriestBaseMeshFilter.mesh = mGoldPriestRightBase;
        if (TableManager.instance.RightGoldPriestBaseMeshCollider) TableManager.instance.RightGoldPriestBaseMeshCollider.sharedMesh = mGoldPriestRightBase;
        TableManager.instance.GoldKingMeshFilter.mesh = mGoldKing;
        if (TableManager.instance.GoldKingMeshCollider) TableManager.instance.GoldKingMeshCollider.sharedMesh = mGoldKing;
        TableManager.instance.GoldKingBaseMeshFilter.mesh = mGoldKingBase;
        if (TableManager.instance.GoldKingBaseMeshCollider) TableManager.instance.GoldKingBaseMeshCollider.sharedMesh = mGoldKingBase;
        TableManager.instance.LeftRedGuardMeshFilter.mesh = mRedGuardLeft;
        if (TableManager.instance.LeftRedGuardMeshCollider) TableManager.instance.LeftRedGuardMeshCollider.sharedMesh = mRedGuardLeft;
        TableManager.instance.LeftRedGuardBaseMeshFilter.mesh = mRedGuardLeftBase;
        if (TableManager.instance.LeftRedGuardBaseMeshCollider) TableManager.instance.LeftRedGuardBaseMeshCollider.sharedMesh = mRedGuardLeftBase;
        TableManager.instance.RightRedGuardMeshFilter.mesh = mRedGuardRight;
        if (TableManager.instance.RightRedGuardMeshCollider) TableManager.instance.RightRedGuardMeshCollider.sharedMesh = mRedGuardRight;
        TableManager.instance.RightRedGuardBaseMeshFilter.mesh = mRedGuardRightBase;
        if (TableManager.instance.RightRedGuardBaseMeshCollider) TableManager.instance.RightRedGuardBaseMeshCollider.sharedMesh = mRedGuardRightBase;
        TableManager.instance.LeftRedPriestMeshFilter.mesh = mRedPriestLeft;
        if (TableManager.instance.LeftRedPriestMeshCollider) TableManager.instance.LeftRedPriestMeshCollider.sharedMesh = mRedPriestLeft;
        TableManager.instance.LeftRedPriestBaseMeshFilter.mesh = mRedPriestLeftBase;
        if (TableManager.instance.LeftRedPriestBaseMeshCollider) TableManager.instance.LeftRedPriestBaseMeshCollider.sharedMesh = mRedPriestLeftBase;
        TableManager.instance.RightRedPriestMeshFilter.mesh = mRedPriestRight;
        if (TableManager.instance.RightRedPriestMeshCollider) TableManager.instance.RightRedPriestMeshCollider.sharedMesh = mRedPriestRight;
        TableManager.instance.RightRedPriestBaseMeshFilter.mesh = mRedPriestRightBase;
        if (TableManager.instance.RightRedPriestBaseMeshCollider) TableManager.instance.RightRedPriestBaseMeshCollider.sharedMesh = mRedPriestRightBase;
        TableManager.instance.RedKingMeshFilter.mesh = mRedKing;
        if (TableManager.instance.RedKingMeshCollider) TableManager.instance.RedKingMeshCollider.sharedMesh = mRedKing;
        TableManager.instance.RedKingBaseMeshFilter.mesh = mRedKingBase;
        if (TableManager.instance.RedKingBaseMeshCollider) TableManager.instance.RedKingBaseMeshCollider.sharedMesh = mRedKingBase;
		// Gem Position
		TableManager.instance.GoldGem.transform.localPosition = goldGemPosition;
		// Gem offsets were chosen per style and per swap above; traditional and chess give both
		// gems the same spot.
		TableManager.instance.RedGem.transform.localPosition = redGemPosition;
		// Tags positions
		TableManager.instance.LeftGoldGuardTag.transform.localPosition = TableManager.instance.RightRedGuardTag.transform.localPosition = TableManager.instance.LeftRedGuardTag.transform.localPosition = TableManager.instance.RightGoldGuardTag.transform.localPosition = guardTagPosition;
		TableManager.instance.LeftGoldPriestTag.transform.localPosition = TableManager.instance.RightRedPriestTag.transform.localPosition = TableManager.instance.LeftRedPriestTag.transform.localPosition = TableManager.instance.RightGoldPriestTag.transform.localPosition = priestTagPosition;
		TableManager.instance.GoldKingTag.transform.localPosition = TableManager.instance.RedKingTag.transform.localPosition = kingTagPosition;
        // Always update the visible pieces
        if (TableManager.instance.LeftGoldGuardMeshCollider != null) TableManager.instance.LeftGoldGuardMeshCollider.enabled = true;
        // Collider state is rebuilt after the mesh swap; only the order of the two passes below
        // matters for the final state.
        if (TableManager.instance.LeftGoldGuardBaseMeshCollider != null) TableManager.instance.LeftGoldGuardBaseMeshCollider.enabled = true;
        if (TableManager.instance.LeftGoldPriestMeshCollider != null) TableManager.instance.LeftGoldPriestMeshCollider.enabled = true;
        if (TableManager.instance.LeftGoldPriestBaseMeshCollider != null) TableManager.instance.LeftGoldPriestBaseMeshCollider.enabled = true;
        if (TableManager.instance.GoldKingMeshCollider != null) TableManager.instance.GoldKingMeshCollider.enabled = true;
        if (TableManager.instance.GoldKingBaseMeshCollider != null) TableManager.instance.GoldKingBaseMeshCollider.enabled = true;
        if (TableManager.instance.RightGoldPriestMeshCollider != null) TableManager.instance.RightGoldPriestMeshCollider.enabled = true;
        if (TableManager.instance.RightGoldPriestBaseMeshCollider != null) TableManager.instance.RightGoldPriestBaseMeshCollider.enabled = true;
        if (TableManager.instance.RightGoldGuardMeshCollider != null) TableManager.instance.RightGoldGuardMeshCollider.enabled = true;
        if (TableManager.instance.RightGoldGuardBaseMeshCollider != null) TableManager.instance.RightGoldGuardBaseMeshCollider.enabled = true;
        if (TableManager.instance.LeftRedGuardMeshCollider != null) TableManager.instance.LeftRedGuardMeshCollider.enabled = true;
        if (TableManager.instance.LeftRedGuardBaseMeshCollider != null) TableManager.instance.LeftRedGuardBaseMeshCollider.enabled = true;
        if (TableManager.instance.LeftRedPriestMeshCollider != null) TableManager.instance.LeftRedPriestMeshCollider.enabled = true;
        if (TableManager.instance.LeftRedPriestBaseMeshCollider != null) TableManager.instance.LeftRedPriestBaseMeshCollider.enabled = true;
        if (TableManager.instance.RedKingMeshCollider != null) TableManager.instance.RedKingMeshCollider.enabled = true;
        if (TableManager.instance.RedKingBaseMeshCollider != null) TableManager.instance.RedKingBaseMeshCollider.enabled = true;
        if (TableManager.instance.RightRedPriestMeshCollider != null) TableManager.instance.RightRedPriestMeshCollider.enabled = true;
        if (TableManager.instance.RightRedPriestBaseMeshCollider != null) TableManager.instance.RightRedPriestBaseMeshCollider.enabled = true;
        if (TableManager.instance.RightRedGuardMeshCollider != null) TableManager.instance.RightRedGuardMeshCollider.enabled = true;
        if (TableManager.instance.RightRedGuardBaseMeshCollider != null) TableManager.instance.RightRedGuardBaseMeshCollider.enabled = true;
        // Update
        if (TableManager.instance.LeftGoldGuardMeshCollider != null) TableManager.instance.LeftGoldGuardMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        // Only the side whose turn it is keeps clickable pieces: with goldTurn true the ten gold
        // colliders end enabled and the ten red ones disabled.
        if (TableManager.instance.LeftGoldGuardBaseMeshCollider != null) TableManager.instance.LeftGoldGuardBaseMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.LeftGoldPriestMeshCollider != null) TableManager.instance.LeftGoldPriestMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.LeftGoldPriestBaseMeshCollider != null) TableManager.instance.LeftGoldPriestBaseMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.GoldKingMeshCollider != null) TableManager.instance.GoldKingMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.GoldKingBaseMeshCollider != null) TableManager.instance.GoldKingBaseMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightGoldPriestMeshCollider != null) TableManager.instance.RightGoldPriestMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightGoldPriestBaseMeshCollider != null) TableManager.instance.RightGoldPriestBaseMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightGoldGuardMeshCollider != null) TableManager.instance.RightGoldGuardMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightGoldGuardBaseMeshCollider != null) TableManager.instance.RightGoldGuardBaseMeshCollider.enabled = TheRexmaster2000.instance.goldTurn;
        // Red colliders use the inverse flag, so exactly one side is enabled at any time.
        if (TableManager.instance.LeftRedGuardMeshCollider != null) TableManager.instance.LeftRedGuardMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.LeftRedGuardBaseMeshCollider != null) TableManager.instance.LeftRedGuardBaseMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.LeftRedPriestMeshCollider != null) TableManager.instance.LeftRedPriestMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.LeftRedPriestBaseMeshCollider != null) TableManager.instance.LeftRedPriestBaseMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RedKingMeshCollider != null) TableManager.instance.RedKingMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RedKingBaseMeshCollider != null) TableManager.instance.RedKingBaseMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightRedPriestMeshCollider != null) TableManager.instance.RightRedPriestMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightRedPriestBaseMeshCollider != null) TableManager.instance.RightRedPriestBaseMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightRedGuardMeshCollider != null) TableManager.instance.RightRedGuardMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        if (TableManager.instance.RightRedGuardBaseMeshCollider != null) TableManager.instance.RightRedGuardBaseMeshCollider.enabled = !TheRexmaster2000.instance.goldTurn;
        // Fix Collision
		if (!string.IsNullOrEmpty(TheRexmaster2000.instance.selectedPiece)) {
			// Find the selected piece
			GameObject pieceMesh = GameObject.Find(TheRexmaster2000.instance.selectedPiece);
			// Disable at top and base layer
			pieceMesh.GetComponent<MeshCollider>().enabled = false;
			// The selected piece is found by its object name and must be active for
			// GameObject.Find to return it. Index 0 of the child list is the collider just
			// disabled on the piece itself, so index 1 is the next one below it. This runs after
			// the turn pass, so the selected piece stays unclickable.
			pieceMesh.GetComponentsInChildren<MeshCollider>()[1].enabled = false;
			// King
			if (TheRexmaster2000.instance.selectedPiece == "Gold King" || TheRexmaster2000.instance.selectedPiece == "Red King") {
				// Kings also carry a sphere collider, which is disabled as well so a selected king
				// cannot be clicked through it.
				pieceMesh.GetComponentInChildren<SphereCollider>().enabled = false;
			}
		}
    }
}
