/*
 * Collects the board spaces a selected piece can reach by walking outward from its current space
 * in eight straight-line directions along NeighborIdentification links. Awake sets the reach from
 * the GameObject name: priests go up to two spaces, kings up to three, and every other piece one.
 * LookForMoves first loads the occupied-space names of the side to move and of the other side from
 * TheRexmaster2000, according to whose turn it is. It then calls CheckFirstSpace, CheckSecondSpace
 * and CheckThirdSpace for each direction, and each step runs only if the previous step returned
 * true. Reachable spaces are appended to availableMoves.
 */
using UnityEngine;
using System.Collections.Generic;

public class IdentifyMoves : MonoBehaviour
{
  /// <summary>
  /// Neighbor links of the space passed to the latest LookForMoves call; only the first step reads
  /// it.
  /// </summary>
  private NeighborIdentification firstNeighbors;
  /// <summary>
  /// team1 to team5 hold the names of spaces occupied by the side to move, and enemy1 to enemy5
  /// those of the other side. A space is matched by comparing its GameObject name with these
  /// strings.
  /// </summary>
  private string team1;
  private string team2;
	private string team3;
	private string team4;
	private string team5;
	private string enemy1;
	private string enemy2;
	private string enemy3;
	private string enemy4;
	private string enemy5;
	/// <summary>
	/// This class only adds to the list; it never clears it between LookForMoves calls.
	/// </summary>
	public List<GameObject> availableMoves = new List<GameObject>();

	/// <summary>
	/// Reach code: 0 (the default) allows one space, 1 up to two and 2 up to three. It also limits
	/// how far the per-direction flags in LookForMoves can carry on.
	/// </summary>
	private int whatAmI;

  private void Awake()
  {
  	// Exact name match only; a piece with any other name keeps whatAmI at 0.
  	if (gameObject.name == "Gold Priest L" || gameObject.name == "Gold Priest R" || gameObject.name == "Red Priest L" || gameObject.name == "Red Priest R") {
  		whatAmI = 1;
  	}
  	else if (gameObject.name == "Gold King" || gameObject.name == "Red King") {
  		whatAmI = 2;
  	}
  }

  public void LookForMoves(GameObject currentSpace)
  {
    firstNeighbors = currentSpace.GetComponent<NeighborIdentification>();

    // Per direction, whether the search may go one space further. Each flag is overwritten by the
    // result of the next step.
    bool moreN = false;
    bool moreNE = false;
    bool moreE = false;
    bool moreSE = false;
    bool moreS = false;
    bool moreSW = false;
    bool moreW = false;
    bool moreNW = false;

	// The sides must be set before any Check call, because those methods compare against team and
	// enemy names. On red's turn the gold positions become the enemy set.
	if (TheRexmaster2000.instance.goldTurn) {
		team1 = TheRexmaster2000.instance.goldGuardLpos;
		team2 = TheRexmaster2000.instance.goldPriestLpos;
		team3 = TheRexmaster2000.instance.goldKingpos;
		team4 = TheRexmaster2000.instance.goldPriestRpos;
		team5 = TheRexmaster2000.instance.goldGuardRpos;
		enemy1 = TheRexmaster2000.instance.redGuardLpos;
		enemy2 = TheRexmaster2000.instance.redPriestLpos;
		enemy3 = TheRexmaster2000.instance.redKingpos;
		enemy4 = TheRexmaster2000.instance.redPriestRpos;
		enemy5 = TheRexmaster2000.instance.redGuardRpos;
	}
	else {
		enemy1 = TheRexmaster2000.instance.goldGuardLpos;
		enemy2 = TheRexmaster2000.instance.goldPriestLpos;
		enemy3 = TheRexmaster2000.instance.goldKingpos;
		enemy4 = TheRexmaster2000.instance.goldPriestRpos;
		enemy5 = TheRexmaster2000.instance.goldGuardRpos;
		team1 = TheRexmaster2000.instance.redGuardLpos;
		team2 = TheRexmaster2000.instance.redPriestLpos;
		team3 = TheRexmaster2000.instance.redKingpos;
		team4 = TheRexmaster2000.instance.redPriestRpos;
		team5 = TheRexmaster2000.instance.redGuardRpos;
	}

    // is there an N neighbor?
    if (firstNeighbors.N != null)
    {
      // A missing neighbor (no space in that direction) leaves the flag false, so that direction
      // ends here.
      moreN = CheckFirstSpace(firstNeighbors.N);
    }
    // is there an NE neighbor?
    if (firstNeighbors.NE != null)
    {
      moreNE = CheckFirstSpace(firstNeighbors.NE);
    }
    // is there an E neighbor?
    if (firstNeighbors.E != null)
    {
      moreE = CheckFirstSpace(firstNeighbors.E);
    }
    // is there an SE neighbor?
    if (firstNeighbors.SE != null)
    {
      moreSE = CheckFirstSpace(firstNeighbors.SE);
    }
    // is there an S neighbor?
    if (firstNeighbors.S != null)
    {
      moreS = CheckFirstSpace(firstNeighbors.S);
    }
    // is there an SW neighbor?
    if (firstNeighbors.SW != null)
    {
      moreSW = CheckFirstSpace(firstNeighbors.SW);
    }
    // is there a W neighbor?
    if (firstNeighbors.W != null)
    {
      moreW = CheckFirstSpace(firstNeighbors.W);
    }
    // is there an NW neighbor?
    if (firstNeighbors.NW != null)
    {
      moreNW = CheckFirstSpace(firstNeighbors.NW);
    }

    // Only priests and kings look past the first ring. For whatAmI 0, CheckFirstSpace always
    // returns false, so every flag is already false.
    if (whatAmI > 0) {
    	GameObject secondN = null;
    	GameObject secondNE = null;
    	GameObject secondE = null;
    	GameObject secondSE = null;
    	GameObject secondS = null;
    	GameObject secondSW = null;
    	GameObject secondW = null;
    	GameObject secondNW = null;

    	// is there an N neighbor's neighbor?
		if (moreN) {
		  // The same direction is reused (N from the N space), so the search follows a straight
		  // line. secondN is kept for the third step.
		  secondN = firstNeighbors.N.GetComponent<NeighborIdentification>().N;
		  moreN = CheckSecondSpace(firstNeighbors.N, secondN);
		}
	    // is there an NE neighbor's neighbor?
	    if (moreNE) {
	      secondNE = firstNeighbors.NE.GetComponent<NeighborIdentification>().NE;
	      moreNE = CheckSecondSpace(firstNeighbors.NE, secondNE);
	    }
	    // is there an E neighbor's neighbor?
	    if (moreE) {
	      secondE = firstNeighbors.E.GetComponent<NeighborIdentification>().E;
	      moreE = CheckSecondSpace(firstNeighbors.E, secondE);
	    }
	    // is there an SE neighbor's neighbor?
	    if (moreSE) {
	      secondSE = firstNeighbors.SE.GetComponent<NeighborIdentification>().SE;
	      moreSE = CheckSecondSpace(firstNeighbors.SE, secondSE);
	    }
	    // is there an S neighbor's neighbor?
	    if (moreS) {
	      secondS = firstNeighbors.S.GetComponent<NeighborIdentification>().S;
	      moreS = CheckSecondSpace(firstNeighbors.S, secondS);
	    }
	    // is there an SW neighbor's neighbor?
	    if (moreSW) {
	      secondSW = firstNeighbors.SW.GetComponent<NeighborIdentification>().SW;
	      moreSW = CheckSecondSpace(firstNeighbors.SW, secondSW);
	    }
	    // is there a W neighbor's neighbor?
	    if (moreW) {
	      secondW = firstNeighbors.W.GetComponent<NeighborIdentification>().W;
	      moreW = CheckSecondSpace(firstNeighbors.W, secondW);
	    }
	    // is there an NW neighbor's neighbor?
	    if (moreNW) {
	      secondNW = firstNeighbors.NW.GetComponent<NeighborIdentification>().NW;
	      moreNW = CheckSecondSpace(firstNeighbors.NW, secondNW);
	    }

	    // Only kings go three spaces out. A flag is still true here only if its second space was
	    // non-null and was added, so secondX can be dereferenced safely.
	    if (whatAmI == 2) {
	    	// is there an N neighbor's neighbor's neighbor?
			if (moreN) {
				// Example: a king has an empty N neighbor and an enemy two spaces north. Both
				// spaces are added, then CheckThirdSpace finds secondN among the enemy names and
				// adds nothing, so the line ends at the capture.
				CheckThirdSpace(secondN, secondN.GetComponent<NeighborIdentification>().N);
			}
		    // is there an NE neighbor's neighbor's neighbor?
		    if (moreNE) {
		      CheckThirdSpace(secondNE, secondNE.GetComponent<NeighborIdentification>().NE);
		    }
		    // is there an E neighbor's neighbor's neighbor?
		    if (moreE) {
		      CheckThirdSpace(secondE, secondE.GetComponent<NeighborIdentification>().E);
		    }
		    // is there an SE neighbor's neighbor's neighbor?
		    if (moreSE) {
		      CheckThirdSpace(secondSE, secondSE.GetComponent<NeighborIdentification>().SE);
		    }
		    // is there an S neighbor's neighbor's neighbor?
		    if (moreS) {
		      CheckThirdSpace(secondS, secondS.GetComponent<NeighborIdentification>().S);
		    }
		    // is there an SW neighbor's neighbor's neighbor?
		    if (moreSW) {
		      CheckThirdSpace(secondSW, secondSW.GetComponent<NeighborIdentification>().SW);
		    }
		    // is there a W neighbor's neighbor's neighbor?
		    if (moreW) {
		      CheckThirdSpace(secondW, secondW.GetComponent<NeighborIdentification>().W);
		    }
		    // is there an NW neighbor's neighbor's neighbor?
		    if (moreNW) {
		      CheckThirdSpace(secondNW, secondNW.GetComponent<NeighborIdentification>().NW);
		    }
		}
	}
  }

  /// <summary>
  /// Adds the space unless one of the mover's own pieces stands on it. An enemy-held space is added
  /// and still returns true for priests and kings. CheckSecondSpace then ends the line because that
  /// first space is enemy-held. Returns false for whatAmI 0 or for a blocked space.
  /// </summary>
  private bool CheckFirstSpace(GameObject firstNeighbor)
  {
    bool more = false;
    if (firstNeighbor.name != team1 && firstNeighbor.name != team2 && firstNeighbor.name != team3 && firstNeighbor.name != team4 && firstNeighbor.name != team5)
    {
      availableMoves.Add(firstNeighbor);
      if (whatAmI > 0)
      {
        more = true;
      }
    }
    return more;
  }

  /// <summary>
  /// Adds secondNeighbor only if it exists, the space being passed through holds no enemy, and no
  /// own piece stands on it. Returns true only for kings, so the third step runs only for them.
  /// </summary>
  private bool CheckSecondSpace(GameObject firstNeighbor, GameObject secondNeighbor)
  {
    bool more = false;
    if (secondNeighbor != null && firstNeighbor.name != enemy1 && firstNeighbor.name != enemy2 && firstNeighbor.name != enemy3 && firstNeighbor.name != enemy4 && firstNeighbor.name != enemy5 && secondNeighbor.name != team1 && secondNeighbor.name != team2 && secondNeighbor.name != team3 && secondNeighbor.name != team4 && secondNeighbor.name != team5)
    {
      availableMoves.Add(secondNeighbor);
      if (whatAmI == 2)
      {
        more = true;
      }
    }
    return more;
  }

  /// <summary>
  /// Applies the same rule one step further for kings. This is the last step, so nothing is
  /// returned.
  /// </summary>
  private void CheckThirdSpace(GameObject secondNeighbor, GameObject thirdNeighbor)
  {
    if (thirdNeighbor != null && secondNeighbor.name != enemy1 && secondNeighbor.name != enemy2 && secondNeighbor.name != enemy3 && secondNeighbor.name != enemy4 && secondNeighbor.name != enemy5 && thirdNeighbor.name != team1 && thirdNeighbor.name != team2 && thirdNeighbor.name != team3 && thirdNeighbor.name != team4 && thirdNeighbor.name != team5)
    {
        availableMoves.Add(thirdNeighbor);
    }
  }
}
