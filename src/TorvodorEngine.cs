/*
 * Chooses and plays moves for a computer player on a 5x5 character board, where uppercase G, P and
 * K are Blood pieces and lowercase g, p and k are Gold pieces. StartAIProcess resets counts,
 * scores and depth. It then either picks a greedy move at once or starts the CalculateAIMove
 * coroutine, a negamax alpha-beta search with an optional capture-only quiescence stage. Either
 * path leaves the move in tempMove, which Update polls to call FinishAIProcess, play the move and
 * publish it in moveString. During search, MakeMove and UndoMove keep the board, piece counts and
 * score totals in step.
 */
using System.Collections;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Every search edits the one board field in place. Each MakeMove is paired with an UndoMove, so
/// the board and the running totals are back at the game position before the next candidate is
/// tried.
/// </summary>
public class TorvodorEngine : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, giving static access to this component.
    /// </summary>
    public static TorvodorEngine instance;

    /// <summary>
    /// Search depth in plies passed to AlphaBeta. StartAIProcess recomputes it from the difficulty
    /// on every searched move after the first; the greedy path and the opening move leave it
    /// unchanged.
    /// </summary>
    public int maxDepth;
    /// <summary>
    /// Running sum of FindPieceValue over all pieces, positive when Blood is ahead. CountMaterial
    /// rebuilds it before each search, and MakeMove and UndoMove keep it current inside the search.
    /// </summary>
    private int material;
    /// <summary>
    /// Running sum of FindSquareValue over all pieces, kept the same way as material.
    /// </summary>
    private int positional;
    /// <summary>
    /// Root score of the last finished search. FinishAIProcess reads it to decide whether to
    /// replace the opening move with a book move.
    /// </summary>
    private int lastScore;
    /// <summary>
    /// Advanced by FinishAIProcess after each AI move, and also in the greedy branch of
    /// StartAIProcess. Zero marks the opening, which gets depth 2, no coroutine yields and the
    /// opening-book check.
    /// </summary>
    public int moveNumber;
    /// <summary>
    /// This counts non-capture moves since the last capture and doubles as the next write index
    /// into previousBoards.
    /// </summary>
    private int sinceCapture;

    /// <summary>
    /// Set by ExecuteFoundMove on move zero when that move starts from column 0 or 4. It widens the
    /// book choices in FinishAIProcess to include king moves.
    /// </summary>
    private bool humanMovedGuardFirst;
    /// <summary>
    /// Side the current search plays for, kept so FinishAIProcess can tell whether the AI is Blood.
    /// </summary>
    private bool tempBlood;

    /// <summary>
    /// Last move played by FinishAIProcess in the five-character move format. Awake clears it, so
    /// it stays null until the first AI move.
    /// </summary>
    public string moveString;
    /// <summary>
    /// Hand-off between the search and Update: a non-null value means a move is ready.
    /// FinishAIProcess plays it and sets it back to null.
    /// </summary>
    private string tempMove;

    /// <summary>
    /// Created and started in StartAIProcess, then stopped and dropped in FinishAIProcess, so the
    /// two calls must alternate.
    /// </summary>
    Stopwatch stopwatch;

    //"DEFINING THE BOARD":
    //line index 0 = a,
    //line index 1 = b,
    //line index 2 = c,
    //line index 3 = d,
    //line index 4 = e
    //digit index 0 = 5,
    //digit index 1 = 4,
    //digit index 2 = 3,
    //digit index 3 = 2,
    //digit index 4 = 1

    char[][] board = new char[][] { 
        new char[] { 'G', 'P', 'K', 'P', 'G' },
        new char[] { '_', '_', '_', '_', '_' },
        new char[] { '_', '_', '_', '_', '_' },
        new char[] { '_', '_', '_', '_', '_' },
        new char[] { 'g', 'p', 'k', 'p', 'g' } };

    /// <summary>
    /// Square bonus table, 20 in the centre and 0 in the corners. StartAIProcess multiplies it in
    /// place in the endgame, and FindSquareValue weights each entry by piece type.
    /// </summary>
    int[][] positionValues = new int[][] {
        new int[] { 0, 5, 10, 5, 0 },
        new int[] { 5, 10, 15, 10, 5 },
        new int[] { 10, 15, 20, 15, 10 },
        new int[] { 5, 10, 15, 10, 5 },
        new int[] { 0, 5, 10, 5, 0 } };

    /// <summary>
    /// Live piece counts per side. StartAIProcess reseeds them from the board, and UpdatePieceCount
    /// changes them as the search captures and restores pieces. A count of zero is scored as a loss
    /// in AlphaBeta and Quiescence.
    /// </summary>
    private int piecesBlood = 5;
    private int piecesGold = 5;

    /// <summary>
    /// Bound of the search window, -10000 to 10000. Win and loss scores sit within 20 plus the
    /// remaining depth of these ends, and CalculateAIMove adds no noise to them.
    /// </summary>
    private int initialAlphabetaScore = 10000;

    //"VALUE OF EACH PIECE"
    private int guardWorth = 300;
    private int priestWorth = 500;
    private int kingWorth = 700;

    //those are bonuses for having thoses pieces
    private int AIguardWorth = 350;
    private int AIpriestWorth = 550;
    private int AIkingWorth = 750;

    /// <summary>
    /// Piece total at the last endgame check. StartAIProcess compares against it, so each scaling
    /// of positionValues happens only on the call where the total first drops to that level.
    /// </summary>
    private int previousTotalPieces = 10;
    private int totalPieces = 10;

    /// <summary>
    /// When true, AlphaBeta passes leaf positions to Quiescence instead of scoring them with
    /// EvaluateMove directly.
    /// </summary>
    private bool quiesce = true;

    /// <summary>
    /// Scratch buckets the Try methods append moves to: one each for king, priest and guard
    /// captures, plus one for quiet moves. FindAllMoves and FindAllCaptures clear and join them so
    /// that king captures come first.
    /// </summary>
    private string movesKing = string.Empty;
    private string movesPriest = string.Empty;
    private string movesGuard = string.Empty;
    private string movesEmpty = string.Empty;

    /// <summary>
    /// Board snapshots taken after each recorded quiet move since the last capture, written at
    /// index sinceCapture. CheckForDraw reads them.
    /// </summary>
    private string[] previousBoards = new string[256];


    /// <summary>
    /// Opening book for Blood's first move. The first ten entries move a guard or a priest off row
    /// 0, and the last three move the king from (0,2). FinishAIProcess draws from a prefix of this
    /// list.
    /// </summary>
    private string[] firstMoves = new string[] {
        //White's moves
        "0010_", "0011_", "0110_", "0111_", "0112_", "0312_", "0313_",
        "0314_", "0413_", "0414_", "0211_", "0213_", "0212_"
    };

    /// <summary>
    /// Registers the static instance and clears moveString, so no stale move is reported before the
    /// first search finishes.
    /// </summary>
    private void Awake()
    {
        instance = this;
        moveString = null;
    }

    /// <summary>
    /// Entry point for one AI turn. The piece counts and any endgame scaling of positionValues must
    /// come before CountMaterial and CountPositional, because the running totals have to match the
    /// current table. The chosen move arrives later through tempMove.
    /// </summary>
    public void StartAIProcess(bool blood)
    {
        stopwatch = new Stopwatch();
        stopwatch.Start();

        piecesBlood = CountBloodPieces();
        piecesGold = CountGoldPieces();
        totalPieces = piecesBlood + piecesGold;

        // Scaling runs only on the call where the total first falls to exactly 5 or exactly 3, and
        // the two scalings stack. The centre square goes from 20 to 40 at five pieces, then from
        // 40 to 120 at three.
        if (totalPieces < previousTotalPieces)
        {
            previousTotalPieces = totalPieces;
            if (totalPieces == 5)
            {
                for (int i = 0; i < 25; i++)
                {
                    //knowing you want to take it out of left to right line by line
                    int row = i / 5;
                    //remainder operator % for find out where we are in the row
                    int col = i % 5;
                    //times position values of everything by two
                    positionValues[row][col] = 2 * positionValues[row][col];
                }
            }
            if (totalPieces == 3)
            {
                for (int i = 0; i < 25; i++)
                {
                    //knowing you want to take it out of left to right line by line
                    int row = i / 5;
                    //remainder operator % for find out where we are in the row
                    int col = i % 5;
                    //times position values of everything by three
                    positionValues[row][col] = 3 * positionValues[row][col];
                }
            }
        }

        // Rebuilt from the board here because the table may just have been scaled, and inside a
        // search the totals change only incrementally.
        material = CountMaterial();
        positional = CountPositional();

        tempBlood = blood;

        // Difficulty -1 skips the search. FindDunceMove sets tempMove at once, and Update plays it
        // on its next call.
        if (Globals.instance.difficulty == -1)
        {
            moveNumber++;
            tempMove = FindDunceMove(blood);
        }
        else if (moveNumber == 0)
        {
            // The first move always uses a depth 2 search with quiescence, whatever the
            // difficulty.
            quiesce = true;
            StartCoroutine(CalculateAIMove(2, blood));
        }
        else
        {
            // Depth equals the difficulty, except that from 5 up it starts one lower, then gains a
            // ply at 5 or fewer pieces and another at 3 or fewer. Difficulty 6 gives 5 plies with
            // 10 pieces, 6 with 4 pieces and 7 with 3.
            maxDepth = Globals.instance.difficulty;
            if (Globals.instance.difficulty >= 5)
            {
                maxDepth--;
                if(totalPieces <= 5)
                {
                    maxDepth++;
                }
                if(totalPieces <= 3)
                {
                    maxDepth++;
                }
            }
            // Quiescence is used only from difficulty 5 up; below that, leaves get the plain
            // static score.
            if (Globals.instance.difficulty >= 5)
            {
                quiesce = true;
            }
            else
            {
                quiesce = false;
            }
            StartCoroutine(CalculateAIMove(maxDepth, blood));
        }
    }

    /// <summary>
    /// Root of the search, run as a coroutine. It makes each generated move, scores it by negating
    /// an AlphaBeta call from the opponent's side with the full window, adds random noise to
    /// non-decisive scores and keeps the highest. At the end it writes lastScore and tempMove,
    /// which is what Update waits for.
    /// </summary>
    private IEnumerator CalculateAIMove(int depth, bool blood)
    {
        string list = FindAllMoves(blood);
        string moveToMake = string.Empty;
        int bestScore = -initialAlphabetaScore;
        int currentScore = -initialAlphabetaScore;

        for (int i = 0; i < list.Length; i += 5)
        {

            // Higher difficulties yield more often, spreading the search over frames. Difficulties
            // 2 and below never yield, and the opening move never yields either. In those cases
            // the coroutine completes inside the StartCoroutine call.
            if(Globals.instance.difficulty > 2 && moveNumber > 0)
                yield return null;
            string thisMove = list.Substring(i, 5);
            if(!Globals.instance.battleMode)
            {
                // Outside battle mode, capturing the enemy king wins outright, so that move is
                // taken at once with the top score. King captures lead the list, so this fires on
                // the first entry whenever one exists.
                if((blood && thisMove[4] == 'k') || (!blood && thisMove[4] == 'K'))
                {
                    moveToMake = thisMove;
                    bestScore = initialAlphabetaScore;
                    break;
                }
            }
            // If the opponent has no pieces after this move, the move wins. It is undone before
            // the break so the board stays at the game position.
            MakeMove(thisMove);
            if (NoPieces(!blood))
            {
                moveToMake = thisMove;
                UndoMove(thisMove);
                bestScore = initialAlphabetaScore;
                break;
            }
            QualityMonitor.instance.ResetCount();
            if (Globals.instance.difficulty > 3 && moveNumber > 0)
                yield return null;

            if (Globals.instance.difficulty > 4 && moveNumber > 0)
                yield return null;

            if (Globals.instance.difficulty > 5 && moveNumber > 0)
                yield return null;
            // Negamax step: the opponent's best reply, negated, is this move's value for the side
            // to move. The search goes depth plies below this root move.
            currentScore = -AlphaBeta(-initialAlphabetaScore, initialAlphabetaScore, depth, !blood);
            QualityMonitor.instance.ResetCount();
            if (Globals.instance.difficulty > 3 && moveNumber > 0)
                yield return null;

            if (Globals.instance.difficulty > 4 && moveNumber > 0)
                yield return null;

            if (Globals.instance.difficulty > 5 && moveNumber > 0)
                yield return null;

            // Noise applies only to scores more than 100 from either bound, so forced wins and
            // losses keep their order. Random.Range with ints excludes the upper limit, so the
            // added value runs from -49 to 50 below difficulty 5 and from -19 to 20 at 5 or more.
            if (currentScore > 100 - initialAlphabetaScore && currentScore < initialAlphabetaScore - 100)
            {
                if(Globals.instance.difficulty < 5)
                {
                    currentScore += 50 - Random.Range(0, 100);
                }
                else
                {
                    currentScore += 20 - Random.Range(0, 40);
                }
            }
            // Using >= lets a later move replace an earlier one with an equal score, so among ties
            // the move furthest down the list wins; quiet moves sit at the end of the list.
            if (currentScore >= bestScore)
            {
                moveToMake = thisMove;
                bestScore = currentScore;
            }
            // The undo must mirror MakeMove exactly, so the next candidate starts from the same
            // board, counts and totals.
            UndoMove(thisMove);
        }
        if (Globals.instance.difficulty > 3 && moveNumber > 0)
            yield return null;

        if (Globals.instance.difficulty > 4 && moveNumber > 0)
            yield return null;

        if (Globals.instance.difficulty > 5 && moveNumber > 0)
            yield return null;

        // Both fields are set with no yield between them, so Update sees the score and the move
        // together.
        lastScore = bestScore;
        tempMove = moveToMake;
    }

    // variable checking when the AI search ends
    void Update()
    {
        // Polls each frame for a move left by the greedy path or by the coroutine.
        if (tempMove != null)
        {
            FinishAIProcess();
        }
    }

    //WHEN AI SEARCH ENDS
    void FinishAIProcess()
    {
        // On the opening move as Blood, the searched move is replaced by a random book move unless
        // the search scored it at 500 or more.
        if (moveNumber == 0 && lastScore < 500 && tempBlood)
        {
            int max = 13;
            if(!Globals.instance.battleMode)
            {
                max = 12;
            }
            // Random.Range excludes the limit, so without the guard flag only indices 0 to 9, the
            // guard and priest moves, can be drawn. With the flag, king moves join them. Battle
            // mode reaches index 12; otherwise the range stops at 11.
            int limit = humanMovedGuardFirst ? max : 10;
            int index = Random.Range(0, limit);
            tempMove = firstMoves[index];
        }
        // Plays the move on the game board, which also updates the capture counter and draw
        // history. This happens before moveNumber advances, so ExecuteFoundMove still sees move
        // zero.
        ExecuteFoundMove(tempMove);
        moveNumber++;

        stopwatch.Stop();
        // Milliseconds times 0.001 gives the duration in seconds.
        DebugTools.instance.lastMoveDuration = stopwatch.ElapsedMilliseconds * 0.001f;
        stopwatch = null;


        // moveString is published and tempMove is cleared last, so Update stops calling this
        // method until the next move is ready.
        moveString = tempMove;
        tempMove = null;
    }

    /// <summary>
    /// Negamax alpha-beta search that scores the position for the side given by blood, within the
    /// window alpha to beta. Each child is searched with the window negated and swapped, and its
    /// score is negated back. A child at or above beta returns at once; otherwise the result is the
    /// raised alpha.
    /// </summary>
    private int AlphaBeta(int alpha, int beta, int depth, bool blood)
    {
        // The side to move has no pieces, so this is a loss. Subtracting depth makes a loss found
        // with more plies left score lower, so the winner prefers faster wins: at depth 3 this
        // returns -9983.
        if (NoPieces(blood))
        {
            return 20 - depth - initialAlphabetaScore;
        }
        // At the depth limit the position is scored by Quiescence or by the static score,
        // depending on the quiesce flag set from the difficulty.
        if (depth == 0)
        {
            if (quiesce)
            {
                return Quiescence(alpha, beta, blood);
            }
            else
            {
                return EvaluateMove(blood);
            }
        }
        string list = FindAllMoves(blood);
        // Outside battle mode, a king capture available to the side to move is scored as a win
        // without searching. This mirrors the loss score, so at depth 3 it is 9983. Since king
        // captures lead the list, only its first entry needs checking.
        if(!Globals.instance.battleMode)
        {
            string thisMove = list.Substring(0, 5);
            if(blood)
            {
                if(thisMove[4] == 'k')
                {
                    return initialAlphabetaScore + depth - 20;
                }
            }
            else
            {
                if(thisMove[4] == 'K')
                {
                    return initialAlphabetaScore + depth - 20;
                }
            }
        }
        int bestScore = -initialAlphabetaScore;
        // MakeMove and UndoMove bracket each recursive call so the board is restored before the
        // next move. This list is its own string, so the recursion can rebuild the shared buckets
        // without disturbing it.
        for (int i = 0; i < list.Length; i += 5)
        {
            string thisMove = list.Substring(i, 5);
            MakeMove(thisMove);
            int currentScore = -AlphaBeta(-beta, -alpha, depth - 1, !blood);
            UndoMove(thisMove);

            // Beta cutoff: the opponent will avoid this line, so the remaining moves are skipped
            // and the score itself is returned.
            if (currentScore >= beta)
                return currentScore;

            if (currentScore > bestScore)
            {
                bestScore = currentScore;
                if (currentScore > alpha)
                    alpha = currentScore;
            }
        }
        // Returns alpha, which stays at the incoming bound when no move improved on it.
        return alpha;
    }

    /// <summary>
    /// Capture-only search at the leaves. The side may stand pat on its static score or try
    /// captures, each searched recursively with no depth limit. The recursion ends because every
    /// step removes a piece.
    /// </summary>
    private int Quiescence(int alpha, int beta, bool blood)
    {
        // A side with no pieces loses; here the score has no depth term.
        if (NoPieces(blood))
        {
            return 20 - initialAlphabetaScore;
        }
        // Stand pat: if the static score already reaches beta, the opponent would not allow this
        // position, so beta is returned.
        int standPat = EvaluateMove(blood);
        if (standPat >= beta)
        {
            return beta;
        }
        // With no captures available, the static score is final.
        string list = FindAllCaptures(blood);
        if (list.Length == 0)
            return standPat;
        // When this side has any capture and the opponent has at most one piece left, the position
        // is scored as a win without searching further.
        if(OnePiece(!blood))
        {
            return initialAlphabetaScore - 20;
        }
        // Same king-capture win as in AlphaBeta, checked on the first entry of the capture list.
        if(!Globals.instance.battleMode)
        {
            string thisMove = list.Substring(0, 5);
            if(blood)
            {
                if(thisMove[4] == 'k')
                {
                    return initialAlphabetaScore - 20;
                }
            }
            else
            {
                if(thisMove[4] == 'K')
                {
                    return initialAlphabetaScore - 20;
                }
            }
        }
        // Standing pat raises the floor, because this side is never forced to capture.
        if (alpha < standPat)
            alpha = standPat;
        for (int i = 0; i < list.Length; i += 5)
        {
            string thisMove = list.Substring(i, 5);
            MakeMove(thisMove);
            int currentScore = -Quiescence(-beta, -alpha, !blood);
            UndoMove(thisMove);

            // Cutoff clamped to beta, whereas AlphaBeta returns the score that caused the cutoff.
            if (currentScore >= beta)
                return beta;

            if (currentScore > alpha)
                alpha = currentScore;
        }
        
        // The result is never below the stand-pat score or the incoming alpha.
        return alpha;
    }

    /// <summary>
    /// Reports a draw after more than 50 recorded quiet moves in a row, or when the current board
    /// matches at least three stored snapshots taken at the same parity. Fewer than 7 quiet moves
    /// never count as a draw.
    /// </summary>
    public bool CheckForDraw()
    {
        int draws = 0;
        string currentBoard = convertBoardToString();

        if (sinceCapture < 7)
            return false;
        else if (sinceCapture > 50) //if they go over 50 moves without capturing...
            return true;

        //starting at length of array, 
        //subtracting one because they start at array 0, 
        //then AI or Human must be on same side moving backwards so minus two per tick
        for(int i = sinceCapture -1; i >= 0; i -= 2)
        {
            // With sinceCapture at 9, the indices checked are 8, 6, 4, 2 and 0. Index 8 holds the
            // newest snapshot, so it matches whenever the board has not changed since it was
            // stored.
            if(currentBoard == previousBoards[i])
            {
                draws++;
            }
        }
        if (draws >= 3)
            return true;
        else
            return false;
        
    }

    /// <summary>
    /// Row-major 25-character snapshot. The starting board gives GPKPG, then fifteen underscores,
    /// then gpkpg.
    /// </summary>
    private string convertBoardToString()
    {
        string boardString = string.Empty;
        for(int i = 0; i < 5; i++) //row
        {
            for(int j = 0; j < 5; j++) //col
            {
                boardString += board[i][j];
            }
        }
        return boardString;
    }

    /// <summary>
    /// Plays a move on the game board and keeps the draw bookkeeping up to date. A capture resets
    /// sinceCapture; a quiet move stores a snapshot at index sinceCapture and then advances it.
    /// </summary>
    public void ExecuteFoundMove(string move)
    {
        // Only the origin column of the first move is checked; at the start, columns 0 and 4 hold
        // the guards.
        if (moveNumber == 0)
        {
            int col = System.Convert.ToInt32(char.GetNumericValue(move[1]));
            if (col == 0 || col == 4)
            {
                humanMovedGuardFirst = true;
            }
            else
            {
                humanMovedGuardFirst = false;
            }
        }
        MakeMove(move);

        // Any character other than '_' in the last place means a capture.
        if (move[4] != '_')
            sinceCapture = 0;
        else
        {
            // While TheRexmaster2000.instance.drawDeclined is set, no snapshot is stored and
            // sinceCapture does not advance.
            if(!TheRexmaster2000.instance.drawDeclined)
            {
                previousBoards[sinceCapture++] = convertBoardToString();
            }
        }
    }

    /// <summary>
    /// Applies a move given as five characters: origin row, origin column, target row, target
    /// column, then the captured piece or '_'. A Blood guard moving from (0,0), table value 0, to
    /// (1,1), value 10, adds 3*10 - 0 = 30 to positional.
    /// </summary>
    private void MakeMove(string move)
    {
        int r1 = System.Convert.ToInt32(char.GetNumericValue(move[0]));
        int c1 = System.Convert.ToInt32(char.GetNumericValue(move[1]));
        int r2 = System.Convert.ToInt32(char.GetNumericValue(move[2]));
        int c2 = System.Convert.ToInt32(char.GetNumericValue(move[3]));
        // The capture is read from the move string rather than the board, so UndoMove can restore
        // it from the same string.
        char piece = move[4];
        if (piece != '_')
        {
            // The captured piece leaves the counts and both totals before the mover lands.
            // Capturing a Gold 'g' subtracts -300, which raises material by 300 for Blood.
            UpdatePieceCount(piece, true);
            material -= FindPieceValue(piece);
            positional -= FindSquareValue(r2, c2, piece);
        }
        char movingPiece = board[r1][c1];
        positional += FindSquareValue(r2, c2, movingPiece) - FindSquareValue(r1, c1, movingPiece);
        board[r2][c2] = movingPiece;
        board[r1][c1] = '_';
    }

    /// <summary>
    /// Reverses MakeMove from the same move string. The mover goes back from the target to the
    /// origin, and the captured character is written back on the target, so counts and totals
    /// return to their values before MakeMove.
    /// </summary>
    private void UndoMove(string move)
    {
        // Here r1 and c1 are the move's target square, where the captured piece stood.
        int r1 = System.Convert.ToInt32(char.GetNumericValue(move[2]));
        int c1 = System.Convert.ToInt32(char.GetNumericValue(move[3]));
        int r2 = System.Convert.ToInt32(char.GetNumericValue(move[0]));
        int c2 = System.Convert.ToInt32(char.GetNumericValue(move[1]));
        char piece = move[4];
        if (piece != '_')
        {
            UpdatePieceCount(piece, false);
            material += FindPieceValue(piece);
            // Adds back the captured piece's square value that MakeMove subtracted at this same
            // square.
            positional += FindSquareValue(r1, c1, piece);
        }
        // The mover now stands on the target square; its square values swap back the opposite way
        // to MakeMove.
        char movingPiece = board[r1][c1];
        positional += FindSquareValue(r2, c2, movingPiece) - FindSquareValue(r1, c1, movingPiece);
        board[r2][c2] = movingPiece;
        // Writes back the captured character, or '_' for a quiet move, which clears the target
        // square.
        board[r1][c1] = piece;
    }   

    /// <summary>
    /// Material value of a piece, signed: Blood pieces count positive with the larger AI weights,
    /// Gold pieces negative with the base weights. '_' and any other character give 0.
    /// </summary>
    private int FindPieceValue(char piece)
    {
        switch (piece)
        {
            case 'G':
                return AIguardWorth;
            case 'P':
                return AIpriestWorth;
            case 'K':
                return AIkingWorth;

            case 'g':
                return -guardWorth;
            case 'p':
                return -priestWorth;
            case 'k':
                return -kingWorth;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Positional value of a piece on a square: the table entry times 3 for guards, 2 for priests
    /// and 1 for kings, negated for Gold. A Gold priest on the centre, table value 20, gives -40.
    /// </summary>
    private int FindSquareValue(int row, int col, char piece)
    {
        int val = positionValues[row][col];
        switch (piece)
        {
            case 'G':
                return (val * 3);
            case 'P':
                return (val * 2);
            case 'K':
                return (val);

            case 'g':
                return (-val * 3);
            case 'p':
                return (-val * 2);
            case 'k':
                return (-val);
            default:
                return 0;
        }
    }

    /// <summary>
    /// With capturing true, decrements the count of the captured piece's owner; with false,
    /// restores it during UndoMove. '_' falls to the default cases and changes nothing.
    /// </summary>
    private void UpdatePieceCount(char piece, bool capturing)
    {
        if (capturing)
        {
            switch (piece)
            {
                case 'G':
                    piecesBlood--;
                    break;
                case 'P':
                    piecesBlood--;
                    break;
                case 'K':
                    piecesBlood--;
                    break;

                case 'g':
                    piecesGold--;
                    break;
                case 'p':
                    piecesGold--;
                    break;
                case 'k':
                    piecesGold--;
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (piece)
            {
                case 'G':
                    piecesBlood++;
                    break;
                case 'P':
                    piecesBlood++;
                    break;
                case 'K':
                    piecesBlood++;
                    break;

                case 'g':
                    piecesGold++;
                    break;
                case 'p':
                    piecesGold++;
                    break;
                case 'k':
                    piecesGold++;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// True when the given side has no pieces. AlphaBeta and Quiescence score that as a loss for
    /// the side, and CalculateAIMove as a win for the mover.
    /// </summary>
    private bool NoPieces(bool blood)
    {
        if (blood)
        {
            return piecesBlood == 0;
        }
        else
        {
            return piecesGold == 0;
        }
    }

    /// <summary>
    /// True when the side has at most one piece. Quiescence treats this as a won position for the
    /// opponent when the opponent has a capture.
    /// </summary>
    private bool OnePiece(bool blood)
    {
        if (blood)
        {
            return piecesBlood <= 1;
        }
        else
        {
            return piecesGold <= 1;
        }
    }

    /// <summary>
    /// Static score from the given side's view. Material plus positional is positive when Blood
    /// leads, so it is negated for Gold, as negamax requires.
    /// </summary>
    private int EvaluateMove(bool blood)
    {
        int value = material + positional;
        return blood ? value : -value;
    }

    /// <summary>
    /// Full recount using the same values as FindPieceValue, used to reseed the running total. On
    /// the starting board, Blood gives 2*350 + 2*550 + 750 = 2550 and Gold gives -2300, for a total
    /// of 250.
    /// </summary>
    private int CountMaterial()
    {
        int score = 0;
        for (int i = 0; i < 25; i++)
        {
            //knowing you want to take it out of left to right line by line
            int row = i / 5;
            //remainder operator % for find out where we are in the row
            int col = i % 5;

            switch (board[row][col])
            {
                case 'G':
                    score += AIguardWorth;
                    break;
                case 'P':
                    score += AIpriestWorth;
                    break;
                case 'K':
                    score += AIkingWorth;
                    break;

                case 'g':
                    score -= guardWorth;
                    break;
                case 'p':
                    score -= priestWorth;
                    break;
                case 'k':
                    score -= kingWorth;
                    break;
                default:
                    break;
            }
        }
        return score;
    }

    /// <summary>
    /// Full recount equal to summing FindSquareValue over the board. On the starting board, Blood's
    /// row gives 0 + 10 + 10 + 10 + 0 = 30 and Gold's row gives -30, so the total is 0.
    /// </summary>
    private int CountPositional()
    {
        int score = 0;
        for (int i = 0; i < 25; i++)
        {
            //knowing you want to take it out of left to right line by line
            int row = i / 5;
            //remainder operator % for find out where we are in the row
            int col = i % 5;

            switch (board[row][col])
            {
                case 'G':
                    score += positionValues[row][col] * 3;
                    break;
                case 'P':
                    score += positionValues[row][col] * 2;
                    break;
                case 'K':
                    score += positionValues[row][col];
                    break;

                case 'g':
                    score -= positionValues[row][col] * 3;
                    break;
                case 'p':
                    score -= positionValues[row][col] * 2;
                    break;
                case 'k':
                    score -= positionValues[row][col];
                    break;
                default:
                    break;
            }
        }
        return score;
    }

    /// <summary>
    /// Counts the uppercase pieces on the board.
    /// </summary>
    private int CountBloodPieces()
    {
        int count = 0;
        for (int i = 0; i < 25; i++)
        {
            //knowing you want to take it out of left to right line by line
            int row = i / 5;
            //remainder operator % for find out where we are in the row
            int col = i % 5;

            switch (board[row][col])
            {
                case 'G':
                    count++;
                    break;
                case 'P':
                    count++;
                    break;
                case 'K':
                    count++;
                    break;

                default:
                    break;
            }
        }
        return count;
    }

    /// <summary>
    /// Counts the lowercase pieces on the board.
    /// </summary>
    private int CountGoldPieces()
    {
        int count = 0;
        for (int i = 0; i < 25; i++)
        {
            //knowing you want to take it out of left to right line by line
            int row = i / 5;
            //remainder operator % for find out where we are in the row
            int col = i % 5;

            switch (board[row][col])
            {
                case 'g':
                    count++;
                    break;
                case 'p':
                    count++;
                    break;
                case 'k':
                    count++;
                    break;

                default:
                    break;
            }
        }
        return count;
    }

    /// <summary>
    /// Greedy move for difficulty -1: the first capture of the enemy king, else of a priest, else
    /// of a guard, else a uniformly random move from the full list.
    /// </summary>
    private string FindDunceMove(bool blood)
    {
        string list = FindAllMoves(blood);
        for (int i = 0; i < list.Length; i += 5)
        {
            string move = list.Substring(i, 5);
            char captured = move[4];
            if ((captured == 'k' && blood) || (captured == 'K' && !blood))
            {
                return move;
            }
        }
        for (int i = 0; i < list.Length; i += 5)
        {
            string move = list.Substring(i, 5);
            char captured = move[4];
            if ((captured == 'p' && blood) || (captured == 'P' && !blood))
            {
                return move;
            }
        }
        for (int i = 0; i < list.Length; i += 5)
        {
            string move = list.Substring(i, 5);
            char captured = move[4];
            if ((captured == 'g' && blood) || (captured == 'G' && !blood))
            {
                return move;
            }
        }
        // Random.Range with ints excludes the upper limit, so the index stays below the move count
        // and the substring starts on a move boundary.
        int randomIndex = Random.Range(0, list.Length / 5);

        return list.Substring(randomIndex * 5, 5);
    }

    /// <summary>
    /// Builds one side's move list by scanning the board row by row and letting each piece's
    /// generator append to the buckets. The result lists king captures first, then priest captures,
    /// guard captures and quiet moves. The king-capture shortcuts in the search depend on this
    /// order.
    /// </summary>
    private string FindAllMoves(bool blood)
    {
        // All four buckets are cleared because the recursion calls this method again and each call
        // must start empty.
        movesKing = string.Empty;
        movesPriest = string.Empty;
        movesGuard = string.Empty;
        movesEmpty = string.Empty;

        //IF AI IS BLOOD
        if (blood)
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    switch (board[i][j])
                    {
                        case 'G':
                            FindBloodGuardMoves(i, j);
                            break;
                        case 'P':
                            FindBloodPriestMoves(i, j);
                            break;
                        case 'K':
                            FindBloodKingMoves(i, j);
                            break;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                //i is a line
                for (int j = 0; j < 5; j++)
                {
                    //j is a number
                    switch (board[i][j])
                    {
                        case 'g':
                            FindGoldGuardMoves(i, j);
                            break;
                        case 'p':
                            FindGoldPriestMoves(i, j);
                            break;
                        case 'k':
                            FindGoldKingMoves(i, j);
                            break;
                    }
                }
            }
        }
        return (movesKing + movesPriest + movesGuard + movesEmpty);
    }

    /// <summary>
    /// Guard: one step in each of the eight directions, onto an empty square or a Gold piece.
    /// </summary>
    private void FindBloodGuardMoves(int pieceRow, int pieceCol)
    {
        TryBloodMove(pieceRow, pieceCol, -1, 0);
        TryBloodMove(pieceRow, pieceCol, -1, 1);
        TryBloodMove(pieceRow, pieceCol, 0, 1);
        TryBloodMove(pieceRow, pieceCol, 1, 1);
        TryBloodMove(pieceRow, pieceCol, 1, 0);
        TryBloodMove(pieceRow, pieceCol, 1, -1);
        TryBloodMove(pieceRow, pieceCol, 0, -1);
        TryBloodMove(pieceRow, pieceCol, -1, -1);
    }

    /// <summary>
    /// Priest: one step in each direction, plus a second step along the same line only if the first
    /// square was empty, so it cannot jump.
    /// </summary>
    private void FindBloodPriestMoves(int pieceRow, int pieceCol)
    {
        //note:
        //pieceRow, pieceCol = converting to 0-based index
        //pieceRow, pieceCol = places piece being checked in correct position on grid
        //rowAdj, colAdj = +1 means 1 position right 
        //rowAdj, colAdj = -1 means 1 position left 

        bool u = TryBloodMove(pieceRow, pieceCol, -1, 0);
        bool ur = TryBloodMove(pieceRow, pieceCol, -1, 1);
        bool r = TryBloodMove(pieceRow, pieceCol, 0, 1);
        bool dr = TryBloodMove(pieceRow, pieceCol, 1, 1);
        bool d = TryBloodMove(pieceRow, pieceCol, 1, 0);
        bool dl = TryBloodMove(pieceRow, pieceCol, 1, -1);
        bool l = TryBloodMove(pieceRow, pieceCol, 0, -1);
        bool ul = TryBloodMove(pieceRow, pieceCol, -1, -1);

        if (u)
        {
            TryBloodMove(pieceRow, pieceCol, -2, 0);
        }
        if (ur)
        {
            TryBloodMove(pieceRow, pieceCol, -2, 2);
        }
        if (r)
        {
            TryBloodMove(pieceRow, pieceCol, 0, 2);
        }
        if (dr)
        {
            TryBloodMove(pieceRow, pieceCol, 2, 2);
        }
        if (d)
        {
            TryBloodMove(pieceRow, pieceCol, 2, 0);
        }
        if (dl)
        {
            TryBloodMove(pieceRow, pieceCol, 2, -2);
        }
        if (l)
        {
            TryBloodMove(pieceRow, pieceCol, 0, -2);
        }
        if (ul)
        {
            TryBloodMove(pieceRow, pieceCol, -2, -2);
        }
    }

    /// <summary>
    /// King: up to three squares along each of the eight lines. Each further step is tried only
    /// while every square before it was empty. Reassigning u, ur and the others to the second
    /// step's result stops the third step after a capture or a blocker.
    /// </summary>
    private void FindBloodKingMoves(int pieceRow, int pieceCol)
    {
        bool u = TryBloodMove(pieceRow, pieceCol, -1, 0);
        bool ur = TryBloodMove(pieceRow, pieceCol, -1, 1);
        bool r = TryBloodMove(pieceRow, pieceCol, 0, 1);
        bool dr = TryBloodMove(pieceRow, pieceCol, 1, 1);
        bool d = TryBloodMove(pieceRow, pieceCol, 1, 0);
        bool dl = TryBloodMove(pieceRow, pieceCol, 1, -1);
        bool l = TryBloodMove(pieceRow, pieceCol, 0, -1);
        bool ul = TryBloodMove(pieceRow, pieceCol, -1, -1);

        if (u)
            u = TryBloodMove(pieceRow, pieceCol, -2, 0);
        if (ur)
            ur = TryBloodMove(pieceRow, pieceCol, -2, 2);
        if (r)
            r = TryBloodMove(pieceRow, pieceCol, 0, 2);
        if (dr)
            dr = TryBloodMove(pieceRow, pieceCol, 2, 2);
        if (d)
            d = TryBloodMove(pieceRow, pieceCol, 2, 0);
        if (dl)
            dl = TryBloodMove(pieceRow, pieceCol, 2, -2);
        if (l)
            l = TryBloodMove(pieceRow, pieceCol, 0, -2);
        if (ul)
            ul = TryBloodMove(pieceRow, pieceCol, -2, -2);

        if (u)
            TryBloodMove(pieceRow, pieceCol, -3, 0);
        if (ur)
            TryBloodMove(pieceRow, pieceCol, -3, 3);
        if (r)
            TryBloodMove(pieceRow, pieceCol, 0, 3);
        if (dr)
            TryBloodMove(pieceRow, pieceCol, 3, 3);
        if (d)
            TryBloodMove(pieceRow, pieceCol, 3, 0);
        if (dl)
            TryBloodMove(pieceRow, pieceCol, 3, -3);
        if (l)
            TryBloodMove(pieceRow, pieceCol, 0, -3);
        if (ul)
            TryBloodMove(pieceRow, pieceCol, -3, -3);
    }

    /// <summary>
    /// Gold guard: the same eight single steps through TryGoldMove, so only uppercase pieces can be
    /// captured.
    /// </summary>
    private void FindGoldGuardMoves(int pieceRow, int pieceCol)
    {
        TryGoldMove(pieceRow, pieceCol, -1, 0);
        TryGoldMove(pieceRow, pieceCol, -1, 1);
        TryGoldMove(pieceRow, pieceCol, 0, 1);
        TryGoldMove(pieceRow, pieceCol, 1, 1);
        TryGoldMove(pieceRow, pieceCol, 1, 0);
        TryGoldMove(pieceRow, pieceCol, 1, -1);
        TryGoldMove(pieceRow, pieceCol, 0, -1);
        TryGoldMove(pieceRow, pieceCol, -1, -1);
    }

    /// <summary>
    /// Gold priest: the same two-step pattern as the Blood priest, through TryGoldMove.
    /// </summary>
    private void FindGoldPriestMoves(int pieceRow, int pieceCol)
    {
        bool u = TryGoldMove(pieceRow, pieceCol, -1, 0);
        bool ur = TryGoldMove(pieceRow, pieceCol, -1, 1);
        bool r = TryGoldMove(pieceRow, pieceCol, 0, 1);
        bool dr = TryGoldMove(pieceRow, pieceCol, 1, 1);
        bool d = TryGoldMove(pieceRow, pieceCol, 1, 0);
        bool dl = TryGoldMove(pieceRow, pieceCol, 1, -1);
        bool l = TryGoldMove(pieceRow, pieceCol, 0, -1);
        bool ul = TryGoldMove(pieceRow, pieceCol, -1, -1);

        if (u)
        {
            TryGoldMove(pieceRow, pieceCol, -2, 0);
        }
        if (ur)
        {
            TryGoldMove(pieceRow, pieceCol, -2, 2);
        }
        if (r)
        {
            TryGoldMove(pieceRow, pieceCol, 0, 2);
        }
        if (dr)
        {
            TryGoldMove(pieceRow, pieceCol, 2, 2);
        }
        if (d)
        {
            TryGoldMove(pieceRow, pieceCol, 2, 0);
        }
        if (dl)
        {
            TryGoldMove(pieceRow, pieceCol, 2, -2);
        }
        if (l)
        {
            TryGoldMove(pieceRow, pieceCol, 0, -2);
        }
        if (ul)
        {
            TryGoldMove(pieceRow, pieceCol, -2, -2);
        }
    }

    /// <summary>
    /// Gold king: the same three-step rays as the Blood king, through TryGoldMove.
    /// </summary>
    private void FindGoldKingMoves(int pieceRow, int pieceCol)
    {
        bool u = TryGoldMove(pieceRow, pieceCol, -1, 0);
        bool ur = TryGoldMove(pieceRow, pieceCol, -1, 1);
        bool r = TryGoldMove(pieceRow, pieceCol, 0, 1);
        bool dr = TryGoldMove(pieceRow, pieceCol, 1, 1);
        bool d = TryGoldMove(pieceRow, pieceCol, 1, 0);
        bool dl = TryGoldMove(pieceRow, pieceCol, 1, -1);
        bool l = TryGoldMove(pieceRow, pieceCol, 0, -1);
        bool ul = TryGoldMove(pieceRow, pieceCol, -1, -1);

        if (u)
            u = TryGoldMove(pieceRow, pieceCol, -2, 0);
        if (ur)
            ur = TryGoldMove(pieceRow, pieceCol, -2, 2);
        if (r)
            r = TryGoldMove(pieceRow, pieceCol, 0, 2);
        if (dr)
            dr = TryGoldMove(pieceRow, pieceCol, 2, 2);
        if (d)
            d = TryGoldMove(pieceRow, pieceCol, 2, 0);
        if (dl)
            dl = TryGoldMove(pieceRow, pieceCol, 2, -2);
        if (l)
            l = TryGoldMove(pieceRow, pieceCol, 0, -2);
        if (ul)
            ul = TryGoldMove(pieceRow, pieceCol, -2, -2);

        if (u)
            TryGoldMove(pieceRow, pieceCol, -3, 0);
        if (ur)
            TryGoldMove(pieceRow, pieceCol, -3, 3);
        if (r)
            TryGoldMove(pieceRow, pieceCol, 0, 3);
        if (dr)
            TryGoldMove(pieceRow, pieceCol, 3, 3);
        if (d)
            TryGoldMove(pieceRow, pieceCol, 3, 0);
        if (dl)
            TryGoldMove(pieceRow, pieceCol, 3, -3);
        if (l)
            TryGoldMove(pieceRow, pieceCol, 0, -3);
        if (ul)
            TryGoldMove(pieceRow, pieceCol, -3, -3);
    }

    /// <summary>
    /// Checks one target square for a Blood piece and appends a move to the bucket for whatever
    /// stands there. It returns true only for an empty square, telling the caller the line is open
    /// for the next step. A piece at (0,2) with rowAdj 1 and colAdj 0 onto an empty (1,2) appends
    /// 0212_.
    /// </summary>
    private bool TryBloodMove(int pieceRow, int pieceCol, int rowAdj, int colAdj)
    {
        int row = pieceRow + rowAdj;
        if (row < 0 || row > 4)
        {
            return false; // row out of bounds
        }
        int col = pieceCol + colAdj;
        if (col < 0 || col > 4)
        {
            return false; // column out of bounds
        }
        // Uppercase targets match no case: Blood cannot land on its own piece, so nothing is
        // appended and the line ends.
        char capturedPiece = board[row][col];
        switch (capturedPiece)
        {
            case '_':
                // Starting with string.Empty makes each + join the digits as text; without it, the
                // four ints and the char would be summed as numbers.
                movesEmpty += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                return true;
            case 'g':
                movesGuard += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'p':
                movesPriest += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'k':
                movesKing += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
        }
        return false;
    }

    /// <summary>
    /// Mirror of TryBloodMove for Gold: lowercase targets end the line with no move, and uppercase
    /// targets are captures.
    /// </summary>
    private bool TryGoldMove(int pieceRow, int pieceCol, int rowAdj, int colAdj)
    {
        int row = pieceRow + rowAdj;
        if (row < 0 || row > 4)
        {
            return false;
        }
        int col = pieceCol + colAdj;
        if (col < 0 || col > 4)
        {
            return false;
        }
        char capturedPiece = board[row][col];
        switch (capturedPiece)
        {
            case '_':
                movesEmpty += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                return true;
            case 'G':
                movesGuard += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'P':
                movesPriest += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'K':
                movesKing += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
        }
        return false;
    }

    /// <summary>
    /// Capture-only list for Quiescence, in the same king, priest, guard order. The quiet bucket is
    /// neither cleared nor joined here, because the capture generators never write to it.
    /// </summary>
    private string FindAllCaptures(bool blood)
    {
        movesKing = string.Empty;
        movesPriest = string.Empty;
        movesGuard = string.Empty;

        //IF AI IS BLOOD
        if (blood)
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    switch (board[i][j])
                    {
                        case 'G':
                            FindBloodGuardCaptures(i, j);
                            break;
                        case 'P':
                            FindBloodPriestCaptures(i, j);
                            break;
                        case 'K':
                            FindBloodKingCaptures(i, j);
                            break;
                    }

                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                //i is a line
                for (int j = 0; j < 5; j++)
                {
                    //j is a number
                    switch (board[i][j])
                    {
                        case 'g':
                            FindGoldGuardCaptures(i, j);
                            break;
                        case 'p':
                            FindGoldPriestCaptures(i, j);
                            break;
                        case 'k':
                            FindGoldKingCaptures(i, j);
                            break;
                    }
                }
            }
        }
        return (movesKing + movesPriest + movesGuard);
    }

    /// <summary>
    /// Same single steps as the guard move generator, through TryBloodCapture, so only captures are
    /// recorded.
    /// </summary>
    private void FindBloodGuardCaptures(int pieceRow, int pieceCol)
    {
        TryBloodCapture(pieceRow, pieceCol, -1, 0);
        TryBloodCapture(pieceRow, pieceCol, -1, 1);
        TryBloodCapture(pieceRow, pieceCol, 0, 1);
        TryBloodCapture(pieceRow, pieceCol, 1, 1);
        TryBloodCapture(pieceRow, pieceCol, 1, 0);
        TryBloodCapture(pieceRow, pieceCol, 1, -1);
        TryBloodCapture(pieceRow, pieceCol, 0, -1);
        TryBloodCapture(pieceRow, pieceCol, -1, -1);
    }

    /// <summary>
    /// Same two-step pattern as the priest move generator. An empty first square still opens the
    /// second step, even though it is not recorded as a move.
    /// </summary>
    private void FindBloodPriestCaptures(int pieceRow, int pieceCol)
    {
        //note:
        //pieceRow, pieceCol = converting to 0-based index
        //pieceRow, pieceCol = places piece being checked in correct position on grid
        //rowAdj, colAdj = +1 means 1 position right 
        //rowAdj, colAdj = -1 means 1 position left 

        bool u = TryBloodCapture(pieceRow, pieceCol, -1, 0);
        bool ur = TryBloodCapture(pieceRow, pieceCol, -1, 1);
        bool r = TryBloodCapture(pieceRow, pieceCol, 0, 1);
        bool dr = TryBloodCapture(pieceRow, pieceCol, 1, 1);
        bool d = TryBloodCapture(pieceRow, pieceCol, 1, 0);
        bool dl = TryBloodCapture(pieceRow, pieceCol, 1, -1);
        bool l = TryBloodCapture(pieceRow, pieceCol, 0, -1);
        bool ul = TryBloodCapture(pieceRow, pieceCol, -1, -1);

        if (u)
        {
            TryBloodCapture(pieceRow, pieceCol, -2, 0);
        }
        if (ur)
        {
            TryBloodCapture(pieceRow, pieceCol, -2, 2);
        }
        if (r)
        {
            TryBloodCapture(pieceRow, pieceCol, 0, 2);
        }
        if (dr)
        {
            TryBloodCapture(pieceRow, pieceCol, 2, 2);
        }
        if (d)
        {
            TryBloodCapture(pieceRow, pieceCol, 2, 0);
        }
        if (dl)
        {
            TryBloodCapture(pieceRow, pieceCol, 2, -2);
        }
        if (l)
        {
            TryBloodCapture(pieceRow, pieceCol, 0, -2);
        }
        if (ul)
        {
            TryBloodCapture(pieceRow, pieceCol, -2, -2);
        }
    }

    /// <summary>
    /// Same three-step rays as the king move generator, recording only the capture that ends each
    /// ray.
    /// </summary>
    private void FindBloodKingCaptures(int pieceRow, int pieceCol)
    {
        bool u = TryBloodCapture(pieceRow, pieceCol, -1, 0);
        bool ur = TryBloodCapture(pieceRow, pieceCol, -1, 1);
        bool r = TryBloodCapture(pieceRow, pieceCol, 0, 1);
        bool dr = TryBloodCapture(pieceRow, pieceCol, 1, 1);
        bool d = TryBloodCapture(pieceRow, pieceCol, 1, 0);
        bool dl = TryBloodCapture(pieceRow, pieceCol, 1, -1);
        bool l = TryBloodCapture(pieceRow, pieceCol, 0, -1);
        bool ul = TryBloodCapture(pieceRow, pieceCol, -1, -1);

        if (u)
            u = TryBloodCapture(pieceRow, pieceCol, -2, 0);
        if (ur)
            ur = TryBloodCapture(pieceRow, pieceCol, -2, 2);
        if (r)
            r = TryBloodCapture(pieceRow, pieceCol, 0, 2);
        if (dr)
            dr = TryBloodCapture(pieceRow, pieceCol, 2, 2);
        if (d)
            d = TryBloodCapture(pieceRow, pieceCol, 2, 0);
        if (dl)
            dl = TryBloodCapture(pieceRow, pieceCol, 2, -2);
        if (l)
            l = TryBloodCapture(pieceRow, pieceCol, 0, -2);
        if (ul)
            ul = TryBloodCapture(pieceRow, pieceCol, -2, -2);

        if (u)
            TryBloodCapture(pieceRow, pieceCol, -3, 0);
        if (ur)
            TryBloodCapture(pieceRow, pieceCol, -3, 3);
        if (r)
            TryBloodCapture(pieceRow, pieceCol, 0, 3);
        if (dr)
            TryBloodCapture(pieceRow, pieceCol, 3, 3);
        if (d)
            TryBloodCapture(pieceRow, pieceCol, 3, 0);
        if (dl)
            TryBloodCapture(pieceRow, pieceCol, 3, -3);
        if (l)
            TryBloodCapture(pieceRow, pieceCol, 0, -3);
        if (ul)
            TryBloodCapture(pieceRow, pieceCol, -3, -3);
    }

    /// <summary>
    /// Gold guard captures through TryGoldCapture.
    /// </summary>
    private void FindGoldGuardCaptures(int pieceRow, int pieceCol)
    {
        TryGoldCapture(pieceRow, pieceCol, -1, 0);
        TryGoldCapture(pieceRow, pieceCol, -1, 1);
        TryGoldCapture(pieceRow, pieceCol, 0, 1);
        TryGoldCapture(pieceRow, pieceCol, 1, 1);
        TryGoldCapture(pieceRow, pieceCol, 1, 0);
        TryGoldCapture(pieceRow, pieceCol, 1, -1);
        TryGoldCapture(pieceRow, pieceCol, 0, -1);
        TryGoldCapture(pieceRow, pieceCol, -1, -1);
    }

    /// <summary>
    /// Gold priest captures, same pattern as the Blood version.
    /// </summary>
    private void FindGoldPriestCaptures(int pieceRow, int pieceCol)
    {
        //note:
        //pieceRow, pieceCol = converting to 0-based index
        //pieceRow, pieceCol = places piece being checked in correct position on grid
        //rowAdj, colAdj = +1 means 1 position right 
        //rowAdj, colAdj = -1 means 1 position left 

        bool u = TryGoldCapture(pieceRow, pieceCol, -1, 0);
        bool ur = TryGoldCapture(pieceRow, pieceCol, -1, 1);
        bool r = TryGoldCapture(pieceRow, pieceCol, 0, 1);
        bool dr = TryGoldCapture(pieceRow, pieceCol, 1, 1);
        bool d = TryGoldCapture(pieceRow, pieceCol, 1, 0);
        bool dl = TryGoldCapture(pieceRow, pieceCol, 1, -1);
        bool l = TryGoldCapture(pieceRow, pieceCol, 0, -1);
        bool ul = TryGoldCapture(pieceRow, pieceCol, -1, -1);

        if (u)
        {
            TryGoldCapture(pieceRow, pieceCol, -2, 0);
        }
        if (ur)
        {
            TryGoldCapture(pieceRow, pieceCol, -2, 2);
        }
        if (r)
        {
            TryGoldCapture(pieceRow, pieceCol, 0, 2);
        }
        if (dr)
        {
            TryGoldCapture(pieceRow, pieceCol, 2, 2);
        }
        if (d)
        {
            TryGoldCapture(pieceRow, pieceCol, 2, 0);
        }
        if (dl)
        {
            TryGoldCapture(pieceRow, pieceCol, 2, -2);
        }
        if (l)
        {
            TryGoldCapture(pieceRow, pieceCol, 0, -2);
        }
        if (ul)
        {
            TryGoldCapture(pieceRow, pieceCol, -2, -2);
        }
    }

    /// <summary>
    /// Gold king captures, same rays as the Blood version.
    /// </summary>
    private void FindGoldKingCaptures(int pieceRow, int pieceCol)
    {
        bool u = TryGoldCapture(pieceRow, pieceCol, -1, 0);
        bool ur = TryGoldCapture(pieceRow, pieceCol, -1, 1);
        bool r = TryGoldCapture(pieceRow, pieceCol, 0, 1);
        bool dr = TryGoldCapture(pieceRow, pieceCol, 1, 1);
        bool d = TryGoldCapture(pieceRow, pieceCol, 1, 0);
        bool dl = TryGoldCapture(pieceRow, pieceCol, 1, -1);
        bool l = TryGoldCapture(pieceRow, pieceCol, 0, -1);
        bool ul = TryGoldCapture(pieceRow, pieceCol, -1, -1);

        if (u)
            u = TryGoldCapture(pieceRow, pieceCol, -2, 0);
        if (ur)
            ur = TryGoldCapture(pieceRow, pieceCol, -2, 2);
        if (r)
            r = TryGoldCapture(pieceRow, pieceCol, 0, 2);
        if (dr)
            dr = TryGoldCapture(pieceRow, pieceCol, 2, 2);
        if (d)
            d = TryGoldCapture(pieceRow, pieceCol, 2, 0);
        if (dl)
            dl = TryGoldCapture(pieceRow, pieceCol, 2, -2);
        if (l)
            l = TryGoldCapture(pieceRow, pieceCol, 0, -2);
        if (ul)
            ul = TryGoldCapture(pieceRow, pieceCol, -2, -2);

        if (u)
            TryGoldCapture(pieceRow, pieceCol, -3, 0);
        if (ur)
            TryGoldCapture(pieceRow, pieceCol, -3, 3);
        if (r)
            TryGoldCapture(pieceRow, pieceCol, 0, 3);
        if (dr)
            TryGoldCapture(pieceRow, pieceCol, 3, 3);
        if (d)
            TryGoldCapture(pieceRow, pieceCol, 3, 0);
        if (dl)
            TryGoldCapture(pieceRow, pieceCol, 3, -3);
        if (l)
            TryGoldCapture(pieceRow, pieceCol, 0, -3);
        if (ul)
            TryGoldCapture(pieceRow, pieceCol, -3, -3);
    }

    /// <summary>
    /// Like TryBloodMove, but records only captures. An empty square returns true to keep the line
    /// open without appending anything.
    /// </summary>
    private bool TryBloodCapture(int pieceRow, int pieceCol, int rowAdj, int colAdj)
    {
        int row = pieceRow + rowAdj;
        if (row < 0 || row > 4)
        {
            return false; // row out of bounds
        }
        int col = pieceCol + colAdj;
        if (col < 0 || col > 4)
        {
            return false; // column out of bounds
        }
        char capturedPiece = board[row][col];
        switch (capturedPiece)
        {
            case '_':
                return true;
            case 'g':
                movesGuard += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'p':
                movesPriest += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'k':
                movesKing += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
        }
        return false;
    }

    /// <summary>
    /// Gold mirror of TryBloodCapture: only uppercase targets are recorded, and empty squares keep
    /// the line open.
    /// </summary>
    private bool TryGoldCapture(int pieceRow, int pieceCol, int rowAdj, int colAdj)
    {
        int row = pieceRow + rowAdj;
        if (row < 0 || row > 4)
        {
            return false;
        }
        int col = pieceCol + colAdj;
        if (col < 0 || col > 4)
        {
            return false;
        }
        char capturedPiece = board[row][col];
        switch (capturedPiece)
        {
            case '_':
                return true;
            case 'G':
                movesGuard += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case 'P':
                movesPriest += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
            case'K':
                movesKing += string.Empty + pieceRow + pieceCol + row + col + capturedPiece;
                break;
        }
        return false;
    }
}
