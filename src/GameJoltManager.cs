using UnityEngine;
using GameJolt.API;
using GameJolt.API.Core;
using GameJolt.API.Objects;
using UnityEngine.UI;

//============================================================
// File:		GameJoltManager.cs
// Game:		Labyrinth of the Old Ones
// Release:     V1.2.3 [build 125] - 2021-07-20
//============================================================
// This script manages all interactions between the game and
// the Game Jolt services, which include a User Registry,
// Trophies, and a Leaderboard service for our AI advisor
// win record.
//============================================================

public class GameJoltManager : MonoBehaviour {    // Create singleton

    /// <summary>
    /// Set in Awake and read by other scripts as GameJoltManager.instance. A later Awake on a
    /// second copy replaces the reference.
    /// </summary>
    public static GameJoltManager instance;       // Declare variables
    public string stringUser;
    public Sprite spriteAvatar;

    public bool modalOut;

    /// <summary>
    /// One flag per combination trophy, named by the ID that PopulateKillTrophyBools queries for
    /// it. Each flag must stay paired with the same ID in EarnTrophy's switch, KillTrophyCheck and
    /// Update.
    /// </summary>
    private bool hasKillTrophy74626;
    private bool hasKillTrophy74625;
    private bool hasKillTrophy74624;
    private bool hasKillTrophy74630;
    private bool hasKillTrophy74631;
    private bool hasKillTrophy74628;
    /// <summary>
    /// The King Guard flag uses an ID that sits outside the run of its sibling King trophies. It is
    /// matched by ID in every switch, never by order.
    /// </summary>
    private bool hasKillTrophy74605;
    private bool hasKillTrophy74640;
    private bool hasKillTrophy74641;
    private bool hasKillTrophy74627;
    private bool hasKillTrophy74639;
    private bool hasKillTrophy74642;
    private bool hasKillTrophy74600;

    //========================================================
    // At first load (after Globals.cs) ...
    //========================================================
    void Awake() {

        // Set before any other script can call into it, so no caller may use
        // GameJoltManager.instance before this Awake has run.
        instance = this;         // Allow global reference to this script

        // Initialize variables

        stringUser = null;
        spriteAvatar = null;

        // Initialize UI

        modalOut = false;   // Default is false, but let's declare it anyway

    }       // End Awake

    //========================================================
    // Check connection with Game Jolt                        
    //========================================================
    bool CheckForConnection() {
        // The only test of "connected" is whether the Game Jolt Manager has a current user.
        // Sign-in state in this class is never stored separately.
        if (MonoSingleton<Manager>.Instance.CurrentUser != null) {
            return true;
        } else {
            return false;
        }
    }       // End CheckForConnection

    //========================================================
    // Call actions to take upon pressing of the Game Jolt    
    // sign in/out/connect button                             
    //========================================================
    public void MainMenuSignInButton() {
        // The same button toggles between signing in and signing out, depending on whether there
        // is a current user at the moment of the press.
        if (CheckForConnection()) {     // If connected ...
            SignOut();
        } else {
            SignIn();
        }
    }       // End MainMenuSignInButton

    //========================================================
    // Sign into Game Jolt                                    
    //========================================================
    void SignIn() {

        // Stays true from the time the sign-in dialog opens until its callback runs, including
        // when the player cancels.
        modalOut = true;

        PASystemManager.instance.PlaySound("gameJoltSignIn");

        // Based on previous testing it's faster to have this
        // clip play on its own audio source rather than using
        // the game's simple pooling sound system

        if (Globals.instance.soundsOn) {
            // Uses the AudioSource on this GameObject, not the shared pool. Stop in the callback
            // can then silence exactly this clip without touching pool voices.
            GetComponent<AudioSource>().Play();
        }

        // The delegate runs later, when the dialog closes. Everything after this call inside
        // SignIn runs before the player has answered.
        MonoSingleton<GameJolt.UI.Manager>.Instance.ShowSignIn(delegate (bool loginSuccess) {

            // Stopped on both success and cancel, so the sign-in loop never outlives the dialog.
            GetComponent<AudioSource>().Stop();

            if (loginSuccess) {

                PASystemManager.instance.PlaySound("gameJoltSignInSuccess");
                PASystemManager.instance.PlaySound("gameJoltThunder");

                // Download avatar image

                MonoSingleton<Manager>.Instance.CurrentUser.DownloadAvatar(delegate (bool success) {
                    if (success) {
                        // This runs asynchronously after the download finishes, so the avatar may
                        // arrive only after the notification below has been queued.
                        spriteAvatar = MonoSingleton<Manager>.Instance.CurrentUser.Avatar;     // Get the GJ avatar
                    }
                });

                // Get the user name

                stringUser = MonoSingleton<Manager>.Instance.CurrentUser.Name;

                // Send sign-in notification

                string message = "Signed in as ";

                // On the first sign-in, spriteAvatar is still null from Awake or SignOut at this
                // point, so the text-only branch is taken unless an earlier avatar remains.
                if (spriteAvatar != null) {
                    // The user name is shown in upper case, for example "Signed in as " followed
                    // by the name in capitals.
                    MonoSingleton<GameJolt.UI.Manager>.Instance.QueueNotification(message + stringUser.ToUpper(), spriteAvatar);     // Display with avatar image
                } else {
                    MonoSingleton<GameJolt.UI.Manager>.Instance.QueueNotification(message + stringUser.ToUpper());                 // Display without avatar image
                }

                // Clears all thirteen flags and starts thirteen asynchronous lookups. Until they
                // return, Update sees false for any flag not yet answered.
                PopulateKillTrophyBools();      // Initialize detection for special kill trophies

            } else {
                PASystemManager.instance.PlaySound("gameJoltSignInCancelled");
            }

            // Cleared inside the callback, so modalOut is false again only once the dialog has
            // closed.
            modalOut = false;       // Dismiss modal

        });  // End delegate

    }       // End SignIn

    //========================================================
    // Sign out of Game Jolt                                  
    //========================================================
    void SignOut() {

        // The sound plays before the session ends, so it is heard even though sign-out follows
        // immediately.
        PASystemManager.instance.PlaySound("gameJoltSignOut");

        // Reset Game Jolt variables

        stringUser = null;
        // Cleared before SignOut so no later notification reuses the old name or avatar.
        spriteAvatar = null;

        // Sign out

        MonoSingleton<Manager>.Instance.CurrentUser.SignOut();

        // Notify sign out

        MonoSingleton<GameJolt.UI.Manager>.Instance.QueueNotification("Signed out of Game Jolt");

    }       // End SignOut

    //========================================================
    // Show the Game Jolt Trophy page                         
    //========================================================
    public void ShowTrophies() {
        // Two clips start in the same call. Each takes its own free voice from the pool, so two of
        // the six voices are used.
        PASystemManager.instance.PlaySound("gameJoltTrophy");
        PASystemManager.instance.PlaySound("gameJoltThunder");
        MonoSingleton<GameJolt.UI.Manager>.Instance.ShowTrophies();
    }       // End ShowTrophies

    //========================================================
    // Show the Game Jolt Leaderboard page                    
    //========================================================
    public void ShowLeaderboards() {
        PASystemManager.instance.PlaySound("gameJoltTrophy");
        PASystemManager.instance.PlaySound("gameJoltThunder");
        MonoSingleton<GameJolt.UI.Manager>.Instance.ShowLeaderboards();
    }       // End ShowLeaderboards

    //========================================================
    // Earn Game Jolt trophies                                
    //========================================================
    public void EarnTrophy(string trophyName) {
        // Every path into the Trophies API goes through this check. Calls made while signed out
        // are dropped silently, not queued.
        if (CheckForConnection()) {     // This function can be called from the game scene
                                        // before the player is connected, so we protect
                                        // against that possibility here - all calls to
                                        // this function will pass through this check

            int trophyCode = 0;         // Declare variable, initial value represents error condition

            // Set trophy number projected from the string value
            // passed by other scripts. To keep the number of
            // game scripts that reference the code string to
            // a minimum I suggest "strong typing"

            switch (trophyName) {
                case "tutorial":            // Super Human's Guide to the Game of LOI (0)
                    trophyCode = 74608;
                    break;
                case "firstBattle":         // Battle Prophet (1)
                    trophyCode = 74607;
                    break;
                case "firstDuel":           // Random Acts of Kindness (2)
                    trophyCode = 74606;
                    break;
                case "firstSinglePlay":     // Labyrinth Lord (3)
                    trophyCode = 74609;
                    break;
                case "firstTwoPlay":        // Peds in a Pod (4)
                    trophyCode = 74610;
                    break;
                case "killGuardGuard":      // Guard Guard (5)
                    trophyCode = 74626;
                    break;
                case "killGuardPriest":     // Guard Priest (6)
                    trophyCode = 74625;
                    break;
                case "killGuardKing":       // Guard King (7)
                    trophyCode = 74624;
                    break;
                case "killPriestGuard":     // Priest Guard (8)
                    trophyCode = 74630;
                    break;
                case "killPriestPriest":    // Priest Priest (9)
                    trophyCode = 74631;
                    break;
                case "killPriestKing":      // Priest King (10)
                    trophyCode = 74628;
                    break;
                case "killKingGuard":       // King Guard (11)
                    trophyCode = 74605;
                    break;
                case "killKingPriest":      // King Priest (12)
                    trophyCode = 74640;
                    break;
                case "killKingKing":        // King King (13)
                    trophyCode = 74641;
                    break;
                case "killGuardSet":        // Guard Set (14)
                    trophyCode = 74627;
                    break;
                case "killPriestSet":       // Priest Set (15)
                    trophyCode = 74639;
                    break;
                case "killKingSet":         // King Set (16)
                    trophyCode = 74642;
                    break;
                case "killSetSet":          // Set Set (17)
                    trophyCode = 74600;
                    break;
                // An unknown name leaves trophyCode at 0 and falls through to the error log below.
                default:                    // No trophy code is set (should never happen)
                    break;
            }

            if (trophyCode == 0) {      // Error condition
                Debug.Log("GameJoltManager.EarnTrophy failed! Trophy '" + trophyName + "' does not exist");
            }

            // Notify player with 'ding' (trophyNotification)
            // sound effect and toast window that they have
            // earned a new trophy

            Trophies.Get(trophyCode, delegate (Trophy trophy) {     // Note we reference Game Jolt
                                                                    // at the static API level
                                                                    // (in GJ callbacks we do not need or
                                                                    // want to use "GameJoltManager.instance...")

                if (trophy.Unlocked == false) {     // Notify player only once!

                    // trophyCode and trophyName are captured by this nested callback, which runs
                    // after two round trips to the service.
                    Trophies.Unlock(trophyCode, delegate (bool trophySuccess) {
                        if (trophySuccess) {
                            PASystemManager.instance.PlaySound("gameJoltTrophy");
                        } else {
                            Debug.Log("Something went wrong when earning trophy '" + trophyName + "'!");     // Trap error condition
                        }
                    });     // End trophySuccess delegate - callback after trophy earn attempt

                }   // End if

            });     // End trophy delegate - callback after checking trophy unlock status in GJ database

        }   // End if
    }       // End EarnTrophy

    //========================================================
    // Check for player eliminating each piece type from      
    // the board (discovered by different methods in the game
    // code)                                                  
    //========================================================
    public void KillTrophyCheck(string victim, string killer) {

        // Same guard as EarnTrophy. While signed out, kill combinations are neither awarded nor
        // recorded in the local flags.
        if (CheckForConnection()) {     // This function can be called from the game scene
                                        // before the player is connected, so we protect
                                        // against that possibility here - all calls to
                                        // this function will pass through this check
            // Standardize killer names

            string tempKiller = "guard";

            switch (killer) {
                // Both left and right Gold Priest pieces map to the same "priest" killer, so
                // either one earns the same trophy.
                case "Gold Priest R":
                case "Gold Priest L":
                    tempKiller = "priest";
                    break;
                case "Gold King":
                    tempKiller = "king";
                    break;
                default:
                    break;
            }

            // From here on, killer holds only "guard", "priest" or "king".
            killer = tempKiller;

            // Detect victim/killer matrix

            switch (victim) {
                case "guard":
                    switch (killer) {
                        case "guard":
                            // The flag is set right after the call whether or not the unlock
                            // succeeds later. Update uses these flags to award the set trophies.
                            EarnTrophy("killGuardGuard");
                            hasKillTrophy74626 = true;
                            break;
                        case "priest":
                            EarnTrophy("killGuardPriest");
                            hasKillTrophy74625 = true;
                            break;
                        case "king":
                            EarnTrophy("killGuardKing");
                            hasKillTrophy74624 = true;
                            break;
                        default:
                            break;
                    }
                    break;
                case "priest":
                    switch (killer) {
                        case "guard":
                            EarnTrophy("killPriestGuard");
                            hasKillTrophy74630 = true;
                            break;
                        case "priest":
                            EarnTrophy("killPriestPriest");
                            hasKillTrophy74631 = true;
                            break;
                        case "king":
                            EarnTrophy("killPriestKing");
                            hasKillTrophy74628 = true;
                            break;
                        default:
                            break;
                    }
                    break;
                case "king":
                    switch (killer) {
                        case "guard":
                            EarnTrophy("killKingGuard");
                            hasKillTrophy74605 = true;
                            break;
                        case "priest":
                            EarnTrophy("killKingPriest");
                            hasKillTrophy74640 = true;
                            break;
                        case "king":
                            EarnTrophy("killKingKing");
                            hasKillTrophy74641 = true;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }   // End if

    }       // End KillTrophyCheck

    //========================================================
    // Check for "set" trophies (awarded when all three       
    // trophies for a piece set are achieved - also checks    
    // for master "set of sets" which is hidden until all 12  
    // trophies are collected)                                
    //========================================================
    void Update() {
        // Polled every frame. Each set trophy is awarded on the first frame its three member flags
        // are all true.
        if (CheckForConnection()) {     // Without this we get a race condition where the
                                        // game's "Main Menu (0)" scene kicks in first, then
                                        // the connection is made before the game's "Game (1)"
                                        // scene, which allows the set trophy logic to come into
                                        // play before fresh bool values are obtained from the
                                        // PopulateKillTrophyBools function at game scene
                                        // startup

            if (!hasKillTrophy74627 && hasKillTrophy74626 && hasKillTrophy74625 && hasKillTrophy74624) {    // Guard set trophy check
                // The set flag is raised before EarnTrophy is called, so later frames cannot call
                // it again while the unlock request is still pending.
                hasKillTrophy74627 = true;
                EarnTrophy("killGuardSet");
            }
            if (!hasKillTrophy74639 && hasKillTrophy74630 && hasKillTrophy74631 && hasKillTrophy74628) {    // Priest set trophy check
                hasKillTrophy74639 = true;
                EarnTrophy("killPriestSet");
            }
            if (!hasKillTrophy74642 && hasKillTrophy74605 && hasKillTrophy74640 && hasKillTrophy74641) {    // King set trophy check
                hasKillTrophy74642 = true;
                EarnTrophy("killKingSet");
            }
            // The master trophy needs the three set flags, not the nine combination flags. It can
            // only follow the frame in which the last set was awarded, or a lookup that reported
            // it unlocked.
            if (!hasKillTrophy74600 && hasKillTrophy74627 && hasKillTrophy74639 && hasKillTrophy74642) {    // Guard + Priest + King set trophy check
                hasKillTrophy74600 = true;
                EarnTrophy("killSetSet");
            }
        }
    }       // End Update

    //========================================================
    // "Listen" for each kill trophy to populate local bool   
    // values                                                 
    //========================================================
    void PopulateKillTrophyBools() {    // No connection check required -
                                        // function is only called after
                                        // connection is already established

        // Initialize for new session

        hasKillTrophy74626 = false;
        // All flags are cleared first so a previous account's progress does not carry into a new
        // session.
        hasKillTrophy74625 = false;
        hasKillTrophy74624 = false;
        hasKillTrophy74630 = false;
        hasKillTrophy74631 = false;
        hasKillTrophy74628 = false;
        hasKillTrophy74605 = false;
        hasKillTrophy74640 = false;
        hasKillTrophy74641 = false;
        hasKillTrophy74627 = false;
        hasKillTrophy74639 = false;
        hasKillTrophy74642 = false;
        hasKillTrophy74600 = false;

        // Check set, sub-set, and master "set of the sets" trophy unlock status

        Trophies.Get(74626, delegate (Trophy trophy) {        // [74626] Guard Guard
            // Flags are only ever raised here, never lowered, so callback order does not matter. A
            // failed or late lookup leaves the flag false.
            if (trophy.Unlocked) {
                hasKillTrophy74626 = true;
            }
        });
        Trophies.Get(74625, delegate (Trophy trophy) {        // [74625] Guard Priest
            if (trophy.Unlocked) {
                hasKillTrophy74625 = true;
            }
        });
        Trophies.Get(74624, delegate (Trophy trophy) {        // [74624] Guard King
            if (trophy.Unlocked) {
                hasKillTrophy74624 = true;
            }
        });
        Trophies.Get(74630, delegate (Trophy trophy) {        // [74630] Priest Guard
            if (trophy.Unlocked) {
                hasKillTrophy74630 = true;
            }
        });
        Trophies.Get(74631, delegate (Trophy trophy) {        // [74631] Priest Priest
            if (trophy.Unlocked) {
                hasKillTrophy74631 = true;
            }
        });
        Trophies.Get(74628, delegate (Trophy trophy) {        // [74628] Priest King
            if (trophy.Unlocked) {
                hasKillTrophy74628 = true;
            }
        });
        Trophies.Get(74605, delegate (Trophy trophy) {        // [74605] King Guard
            if (trophy.Unlocked) {
                hasKillTrophy74605 = true;
            }
        });
        Trophies.Get(74640, delegate (Trophy trophy) {        // [74640] King Priest
            if (trophy.Unlocked) {
                hasKillTrophy74640 = true;
            }
        });
        Trophies.Get(74641, delegate (Trophy trophy) {        // [74641] King King
            if (trophy.Unlocked) {
                hasKillTrophy74641 = true;
            }
        });
        Trophies.Get(74627, delegate (Trophy trophy) {        // [74627] Guard
            if (trophy.Unlocked) {
                hasKillTrophy74627 = true;
            }
        });
        Trophies.Get(74639, delegate (Trophy trophy) {        // [74639] Priest
            if (trophy.Unlocked) {
                hasKillTrophy74639 = true;
            }
        });
        Trophies.Get(74642, delegate (Trophy trophy) {        // [74642] King
            if (trophy.Unlocked) {
                hasKillTrophy74642 = true;
            }
        });
        Trophies.Get(74600, delegate (Trophy trophy) {        // [74600] Set
            if (trophy.Unlocked) {
                hasKillTrophy74600 = true;
            }
        });

    }       // End PopulateKillTrophyBools

    //========================================================
    // Submit AI win record to Game Jolt leaderboard          
    //========================================================
    public void SubmitScore(int goldTurns) {

        // If there is no current user the score is dropped without feedback, and nothing is
        // retried later.
        if (CheckForConnection()) {     // AI making win moves before user has clicked the sign-in
                                        // button can trigger this function (via callbacks, which
                                        // we cannot prevent) and we need to protect against those
                                        // instances here

            // Set up

            string scoreString = "Victory in " + goldTurns + " Moves";
            string scoreExtra = "$VALID";
            // Each branch overwrites this at once. Zero is never submitted.
            int board = 0;      // Declare variable

            if (Globals.instance.battleMode) {
                // This ID is kept only when difficulty is outside 0 to 6. The same rule applies to
                // the Duel default below.
                board = 215542;     // Battle Two Player special case
                // Difficulty 0 to 6 selects one leaderboard per level in Battle mode. The Duel
                // branch uses a separate set of seven boards.
                switch (Globals.instance.difficulty) {
                    case 0:     // Dunce
                        board = 253234;
                        break;
                    case 1:     // Novice
                        board = 253235;
                        break;
                    case 2:     // Apprentice
                        board = 253236;
                        break;
                    case 3:     // Jockey
                        board = 253237;
                        break;
                    case 4:     // Expert
                        board = 253238;
                        break;
                    case 5:     // Master
                        board = 253239;
                        break;
                    case 6:     // Grandmaster
                        board = 253240;
                        break;
                    default:
                        break;
                }
            } else {
                board = 253309;     // Duel Two Player special case
                switch (Globals.instance.difficulty) {
                    case 0:     // Dunce
                        board = 253310;
                        break;
                    case 1:     // Novice
                        board = 253311;
                        break;
                    case 2:     // Apprentice
                        board = 253312;
                        break;
                    case 3:     // Jockey
                        board = 253313;
                        break;
                    case 4:     // Expert
                        board = 253314;
                        break;
                    case 5:     // Master
                        board = 253315;
                        break;
                    case 6:     // Grandmaster
                        board = 253316;
                        break;
                    default:
                        break;
                }
            }

            // Notify player with toast window that their
            // score has been added to the leaderboard

            Scores.Add(goldTurns, scoreString, board, scoreExtra, delegate (bool success) {     // Note we reference GJ at
                                                                                                // the static API level
                                                                                                // (in GJ callbacks we do not
                                                                                                // need or want to use
                                                                                                // "GameJoltManager.
                                                                                                // instance...")
                if (success) {
                    // Feedback appears only when the submission succeeds. A failure produces no
                    // sound, notification or log.
                    PASystemManager.instance.PlaySound("gameJoltThunder");
                    MonoSingleton<GameJolt.UI.Manager>.Instance.QueueNotification("Score added to Leaderboard");
                }
            });

        }   // End if

    }       // End SubmitScore

}       // End GameJoltManager
