/*
 * Persists settings and progress as text files in the user's application-data folder, and writes
 * diagnostic reports there. Preferences are fifteen lines in a fixed order: LoadPrefs reads them
 * into Globals, and WriteDefaultPrefs and WritePrefsToFile write them. SavePrefs only starts a
 * three-second countdown, which Update turns into one WritePrefsToFile call. Progress is saved as
 * seventeen lines of random digits, in which a key line says which two lines hold the battle and
 * duel scores, so SaveProgress and LoadProgress must agree on that layout. WriteSystemReport dumps
 * device info and the current Globals to a boot or quit report.
 */
using UnityEngine;
using System;
using System.IO;

public class FileIOManager : MonoBehaviour
{
	public static FileIOManager instance;

	/// <summary>
	/// Evaluated as a field initializer, before Awake. The trailing slash lets file names be
	/// appended directly.
	/// </summary>
	private string dataLocation = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/";
	private string filenamePrefs = "rex.prefs";
	private string filenameProgress = "rex.progress";
	private string filenameBootReport = "rex.boot";
	private string filenameQuitReport = "rex.quit";

	/// <summary>
	/// Countdown state for SavePrefs: timer holds the seconds left and timerOn says a write is
	/// pending.
	/// </summary>
	private float timer = 0.0f;
	private float timerDuration = 3.0f;
	private bool timerOn;

	void Awake()
	{
		instance = this;

		// Only the prefs and progress names become full paths here. The boot and quit report names
		// stay bare and are joined to dataLocation in WriteSystemReport.
		filenamePrefs = dataLocation + filenamePrefs;
		filenameProgress = dataLocation + filenameProgress;

	}

	/// <summary>
	/// Reads the fifteen preference lines into locals and stops at the first line that is missing
	/// or not an accepted value. Globals changes only if all fifteen pass; otherwise the file is
	/// replaced with defaults.
	/// </summary>
	public void LoadPrefs()
	{
		bool useDefaults = false;

		bool qualityHigh = true;
		bool musicOn = true;
		bool soundsOn = true;
		bool battleMessageSeen = false;
		bool duelMessageSeen = false;
		bool titlesOn = true;
		int pieceType = 0;
		bool swapColours = false;
		int song = 0;
		float camX = 60.0f;
		float camY = 0.0f;
		float camZoom = 0.0f;
		string language = "?";
		bool toggleView = false;
		bool battleMode = true;

		if(File.Exists(filenamePrefs))
		{
			StreamReader reader = File.OpenText(filenamePrefs);

			// ReadLine returns null past the end of a short file, and that null falls to default
			// like any other unexpected text.
			switch(reader.ReadLine())
			{
				case "True":
					{
						qualityHigh = true;
						break;
					}

				case "False":
					{
						qualityHigh = false;
						break;
					}

				default:
					{
						useDefaults = true;
						break;
					}
			}

			// Each later block runs only while every earlier line was valid, so one bad line skips
			// the rest of the reads.
			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							musicOn = true;
							break;
						}

					case "False":
						{
							musicOn = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							soundsOn = true;
							break;
						}

					case "False":
						{
							soundsOn = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							battleMessageSeen = true;
							break;
						}

					case "False":
						{
							battleMessageSeen = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							duelMessageSeen = true;
							break;
						}

					case "False":
						{
							duelMessageSeen = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							titlesOn = true;
							break;
						}

					case "False":
						{
							titlesOn = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			// Only 0, 1 and 2 are accepted; a 3 counts as a bad setting.
			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "0":
						{
							pieceType = 0;
							break;
						}

					case "1":
						{
							pieceType = 1;
							break;
						}

					case "2":
						{
							pieceType = 2;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							swapColours = true;
							break;
						}

					case "False":
						{
							swapColours = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			// Tracks 0 to 7 are accepted; an 8 or any other text forces defaults.
			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "0":
						{
							song = 0;
							break;
						}

					case "1":
						{
							song = 1;
							break;
						}

					case "2":
						{
							song = 2;
							break;
						}

					case "3":
						{
							song = 3;
							break;
						}

					case "4":
						{
							song = 4;
							break;
						}

					case "5":
						{
							song = 5;
							break;
						}

					case "6":
						{
							song = 6;
							break;
						}

					case "7":
						{
							song = 7;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				float tempFloat = 0.0f;
				// float.Parse throws on text it cannot read and on null at end of file. Both are
				// caught and treated as a bad setting rather than stopping the load.
				try
				{
					tempFloat = float.Parse(reader.ReadLine());
				}
				catch
				{
					useDefaults = true;
				}

				//if the prefs were successfully read, set values
				if(!useDefaults)
					camX = tempFloat;
			}

			if(!useDefaults)
			{
				float tempFloat = 0.0f;
				try
				{
					tempFloat = float.Parse(reader.ReadLine());
				}
				catch
				{
					useDefaults = true;
				}

				//if the prefs were successfully read, set values
				if(!useDefaults)
					camY = tempFloat;
			}

			if(!useDefaults)
			{
				float tempFloat = 0.0f;
				try
				{
					tempFloat = float.Parse(reader.ReadLine());
				}
				catch
				{
					useDefaults = true;
				}

				//if the prefs were successfully read, set values
				if(!useDefaults)
					camZoom = tempFloat;
			}

			// The language line must be one of the listed names in lower case or the placeholder
			// "?". Capitalised names such as English fail the match.
			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "english":
						{
							language = "english";
							break;
						}

					case "french":
						{
							language = "french";
							break;
						}

					case "german":
						{
							language = "german";
							break;
						}

					case "italian":
						{
							language = "italian";
							break;
						}

					case "urdu":
						{
							language = "urdu";
							break;
						}

					case "spanish":
						{
							language = "spanish";
							break;
						}

					case "portuguese":
						{
							language = "portuguese";
							break;
						}

					case "russian":
						{
							language = "russian";
							break;
						}

					case "polish":
						{
							language = "polish";
							break;
						}

					case "dutch":
						{
							language = "dutch";
							break;
						}

					case "?":
						{
							language = "?";
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							toggleView = true;
							break;
						}

					case "False":
						{
							toggleView = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			if(!useDefaults)
			{
				switch(reader.ReadLine())
				{
					case "True":
						{
							battleMode = true;
							break;
						}

					case "False":
						{
							battleMode = false;
							break;
						}

					default:
						{
							useDefaults = true;
							break;
						}
				}
			}

			// All fifteen values are copied together, so this method never leaves Globals with a
			// mix of file values and defaults. SetGlobalTexts runs after language has been set.
			if(!useDefaults)
			{
				Globals.instance.qualityHigh = qualityHigh;
				Globals.instance.musicOn = musicOn;
				Globals.instance.soundsOn = soundsOn;
				Globals.instance.battleMessageSeen = battleMessageSeen;
				Globals.instance.duelMessageSeen = duelMessageSeen;
				Globals.instance.titlesOn = titlesOn;
				Globals.instance.pieceType = pieceType;
				Globals.instance.swapColours = swapColours;
				Globals.instance.song = song;
				Globals.instance.camX = camX;
				Globals.instance.camY = camY;
				Globals.instance.camZoom = camZoom;
				Globals.instance.language = language;
				Globals.instance.toggleView = toggleView;
				Globals.instance.battleMode = battleMode;

				TranslationManager.instance.SetGlobalTexts();
			}

			// Closed before the block below may reopen the same path for writing through
			// WriteDefaultPrefs.
			reader.Close();
		}
		else
			useDefaults = true;

		// Defaults are written to disk but not copied into Globals, so the in-memory settings keep
		// whatever values they already had for this session.
		if(useDefaults)
		{
			Debug.Log("MISSING PREFS FILE OR BAD SETTING FOUND IN EXISTING FILE");
			WriteDefaultPrefs();
		}
	}

	/// <summary>
	/// Overwrites the prefs file with fixed defaults in the same fifteen-line order that LoadPrefs
	/// reads. Each line must be a value LoadPrefs accepts, or the next load will rewrite the file
	/// again.
	/// </summary>
	public void WriteDefaultPrefs()
	{
		StreamWriter writer = File.CreateText(filenamePrefs);

		writer.WriteLine("True"); //qualityHigh
		writer.WriteLine("True"); //musicOn
		writer.WriteLine("True"); //soundsOn
		writer.WriteLine("False"); //battleMessageSeen
		writer.WriteLine("False"); //duelMessageSeen
		writer.WriteLine("True"); //titlesOn
		writer.WriteLine("0"); //pieceType
		writer.WriteLine("False"); //swapColours
		writer.WriteLine("6"); //song
		writer.WriteLine("60"); //camX
		writer.WriteLine("0"); //camY
		writer.WriteLine("0"); //camZoom
		writer.WriteLine("?"); //language
		writer.WriteLine("False"); //toggleView
		writer.WriteLine("True"); //battleMode

		writer.Close();
	}

	/// <summary>
	/// Debounces saves: each call restarts a three-second countdown, so calls at 0 s and 2 s
	/// produce a single write at about 5 s.
	/// </summary>
	public void SavePrefs()
	{
		timer = timerDuration;
		timerOn = true;
	}

	private void Update()
	{
		if(timerOn)
		{
			// Time.deltaTime is subtracted until the timer goes below zero. The write happens in
			// the frame where it crosses, which can be slightly after three seconds.
			if(timer >= 0)
				timer -= Time.deltaTime;
			if(timer < 0)
			{
				timerOn = false;
				WritePrefsToFile();
			}
		}
	}

	/// <summary>
	/// Writes the current Globals in the order LoadPrefs reads. Bool values print as True or False,
	/// the exact strings LoadPrefs accepts.
	/// </summary>
	public void WritePrefsToFile()
	{
		StreamWriter writer = File.CreateText(filenamePrefs);

		writer.WriteLine(Globals.instance.qualityHigh);
		writer.WriteLine(Globals.instance.musicOn);
		writer.WriteLine(Globals.instance.soundsOn);
		writer.WriteLine(Globals.instance.battleMessageSeen);
		writer.WriteLine(Globals.instance.duelMessageSeen);
		writer.WriteLine(Globals.instance.titlesOn);
		writer.WriteLine(Globals.instance.pieceType);
		writer.WriteLine(Globals.instance.swapColours);
		writer.WriteLine(Globals.instance.song);
		writer.WriteLine(Globals.instance.camX);
		writer.WriteLine(Globals.instance.camY);
		writer.WriteLine(Globals.instance.camZoom);
		writer.WriteLine(Globals.instance.language);
		writer.WriteLine(Globals.instance.toggleView);
		writer.WriteLine(Globals.instance.battleMode);

		writer.Close();
	}


	/// <summary>
	/// Expects the layout written by SaveProgress: a header line, the key line, a filler line, then
	/// fourteen lines numbered 2 to 15. Nothing happens when the file is absent, so progress keeps
	/// its prior values.
	/// </summary>
	public void LoadProgress()
	{
		if(File.Exists(filenameProgress))
		{
			StreamReader reader = File.OpenText(filenameProgress);

			reader.ReadLine();
			string readCypher = reader.ReadLine();

			//grab the character locators for the battle-progress and duels-progress by decyphering the cypher
			int cypherBattle = Convert.ToInt32(char.GetNumericValue(readCypher[7]));
			int cypherDuel = Convert.ToInt32(char.GetNumericValue(readCypher[15]));

			reader.ReadLine();

			//read all 14 lines
			for(int i=2; i<16; i++)
			{
				string readLine = reader.ReadLine();

				//check if this is a battle progress line
				if(i == cypherBattle)
				{
					// char.GetNumericValue returns a double, which prints without decimals for
					// whole numbers. So characters '1' and '2' join as "12" and give a score of
					// 12, while "00" and "05" are matched as strings.
					string first2Chars = "" + char.GetNumericValue(readLine[0]) + char.GetNumericValue(readLine[1]);
					if(first2Chars == "00")
						Globals.instance.progressBattle = 0;
					else if(first2Chars == "05")
						Globals.instance.progressBattle = 5;
					else
						Globals.instance.progressBattle = Convert.ToInt16(first2Chars);
				}

				//otherwise, check if this is a duel progress line
				else if(i == cypherDuel)
				{
					string first2Chars = "" + char.GetNumericValue(readLine[0]) + char.GetNumericValue(readLine[1]);
					if(first2Chars == "00")
						Globals.instance.progressDuel = 0;
					else if(first2Chars == "05")
						Globals.instance.progressDuel = 5;
					else
						Globals.instance.progressDuel = Convert.ToInt16(first2Chars);
				}
			}

			reader.Close();
		}
	}



	/// <summary>
	/// Builds a new key line first, then rewrites the whole progress file so the score lines sit
	/// where that key points.
	/// </summary>
	public void SaveProgress()
	{
		//set up locator variables
		string cypher = GenerateLine("cypher");
		int cypherBattle = Convert.ToInt32(char.GetNumericValue(cypher[7]));
		int cypherDuel = Convert.ToInt32(char.GetNumericValue(cypher[15]));

		StreamWriter writer = File.CreateText(filenameProgress);

		//write the header lines
		writer.WriteLine("0123456701234567xLCLC");
		// Each written line ends with an x and four digits counting up from 0000. LoadProgress
		// does not read these back; it relies on line position.
		writer.WriteLine(cypher + "x0000");
		writer.WriteLine(GenerateLine("trash") + "x0001");

		//write the 14 scramble lines
		int countUp = 1;
		for(int i=2; i<16; i++)
		{
			countUp++;
			string iString = "x00";
			if(countUp < 10)
				iString = "x000";
			iString += countUp;

			// The battle index is 2 to 5 and the duel index 6 to 9, so the two never point at the
			// same line and every other line is filler.
			if(i == cypherBattle)
				writer.WriteLine(GenerateLine("battle") + iString);
			else if(i == cypherDuel)
				writer.WriteLine(GenerateLine("duel") + iString);
			else
				writer.WriteLine(GenerateLine("trash") + iString);
		}

		writer.Close();

	}

	/// <summary>
	/// Returns a 16-digit string for trash and cypher lines, or a score prefix followed by 14
	/// random digits for battle and duel lines. Any other type returns null.
	/// </summary>
	private string GenerateLine(string type)
	{
		string returnString = null;
		int scrambleFirstChars = 0;

		switch(type)
		{
			case "trash":
				{
					returnString = GenerateRandom(16);
					break;
				}

			case "cypher":
				{
					returnString = GenerateRandom(7);
					// The integer Random.Range excludes its upper bound, so this digit is 2 to 5
					// and the one after the second run is 6 to 9.
					returnString += UnityEngine.Random.Range(2, 6);
					returnString += GenerateRandom(7);
					returnString += UnityEngine.Random.Range(6, 10);
					break;
				}

			case "battle":
				{
					// 0 and 5 are padded to two characters so that LoadProgress reads them back
					// through its "00" and "05" matches.
					scrambleFirstChars = Globals.instance.progressBattle;
					if(scrambleFirstChars == 0)
						returnString = "00";
					else if(scrambleFirstChars == 5)
						returnString = "05";
					else
						returnString = scrambleFirstChars.ToString();

					returnString += GenerateRandom(14);
					
					break;
				}

			case "duel":
				{
					scrambleFirstChars = Globals.instance.progressDuel;
					if(scrambleFirstChars == 0)
						returnString = "00";
					else if(scrambleFirstChars == 5)
						returnString = "05";
					else
						returnString = scrambleFirstChars.ToString();

					returnString += GenerateRandom(14);
					
					break;
				}
		}

		return returnString;
	}

	/// <summary>
	/// Appends random digits 0 to 9 to a string that starts as null. Concatenating null with an int
	/// yields the digit alone, and a length of 0 returns null.
	/// </summary>
	private string GenerateRandom(int length)
	{
		string returnString = null;

		for(int i=0; i<length; i++)
		{
			returnString += UnityEngine.Random.Range(0,10);
		}

		return returnString;
	}

	/// <summary>
	/// Writes the boot report, or the quit report when exiting is true, replacing any earlier
	/// report of the same kind.
	/// </summary>
	public void WriteSystemReport(bool exiting)
	{
		string filename = filenameBootReport;
		string title    = "*                     REX BOOT SUCCESS REPORT                     *";
		if(exiting)
		{
			filename = filenameQuitReport;
			title    = "*                     REX QUIT SUCCESS REPORT                     *";
		}

		string filenameReport = dataLocation + filename;

		StreamWriter writer = File.CreateText(filenameReport);

		//write header
		writer.WriteLine("*******************************************************************");
		writer.WriteLine(title);
		// The "s" format has no time-zone marker, so Z is added by hand; UtcNow keeps that marker
		// true.
		writer.WriteLine("*                      D" + System.DateTime.UtcNow.ToString("s") + "Z                      *");
		writer.WriteLine("*******************************************************************");
		writer.WriteLine("");
		writer.WriteLine("    !! NO PERSONAL OR SENSITIVE DATA IS WRITTEN TO THIS FILE !!    ");
		writer.WriteLine("");
		writer.WriteLine("");
		writer.WriteLine("");

		//write system data
		writer.WriteLine("=== SYSTEM ========================================================");
		writer.WriteLine("");
		writer.WriteLine("deviceModel:\t\t\t" + SystemInfo.deviceModel);
		writer.WriteLine("deviceType:\t\t\t" + SystemInfo.deviceType);
		writer.WriteLine("-------------------------------------------------------------------");
		writer.WriteLine("operatingSystem:\t\t" + SystemInfo.operatingSystem);
		writer.WriteLine("operatingSystemFamily:\t\t" + SystemInfo.operatingSystemFamily);
		writer.WriteLine("-------------------------------------------------------------------");
		writer.WriteLine("processorCount:\t\t\t" + SystemInfo.processorCount);
		writer.WriteLine("processorFrequency:\t\t" + SystemInfo.processorFrequency);
		writer.WriteLine("processorType:\t\t\t" + SystemInfo.processorType);
		writer.WriteLine("systemMemorySize:\t\t" + SystemInfo.systemMemorySize);
		writer.WriteLine("-------------------------------------------------------------------");
		writer.WriteLine("graphicsDeviceID:\t\t" + SystemInfo.graphicsDeviceID);
		writer.WriteLine("graphicsDeviceName:\t\t" + SystemInfo.graphicsDeviceName);
		writer.WriteLine("graphicsDeviceType:\t\t" + SystemInfo.graphicsDeviceType);
		writer.WriteLine("graphicsDeviceVendor:\t\t" + SystemInfo.graphicsDeviceVendor);
		writer.WriteLine("graphicsDeviceVendorID:\t\t" + SystemInfo.graphicsDeviceVendorID);
		writer.WriteLine("graphicsDeviceVersion:\t\t" + SystemInfo.graphicsDeviceVersion);
		writer.WriteLine("graphicsMemorySize:\t\t" + SystemInfo.graphicsMemorySize);
		writer.WriteLine("graphicsMultiThreaded:\t\t" + SystemInfo.graphicsMultiThreaded);
		writer.WriteLine("graphicsShaderLevel:\t\t" + SystemInfo.graphicsShaderLevel);
		writer.WriteLine("maxTextureSize:\t\t\t" + SystemInfo.maxTextureSize);
		writer.WriteLine("npotSupport:\t\t\t" + SystemInfo.npotSupport);
		writer.WriteLine("copyTextureSupport:\t\t" + SystemInfo.copyTextureSupport);
		writer.WriteLine("supportedRenderTargetCount:\t" + SystemInfo.supportedRenderTargetCount);
		writer.WriteLine("-------------------------------------------------------------------");
		writer.WriteLine("supports2DArrayTextures:\t" + SystemInfo.supports2DArrayTextures);
		writer.WriteLine("supports3DTextures:\t\t" + SystemInfo.supports3DTextures);
		writer.WriteLine("supportsAccelerometer:\t\t" + SystemInfo.supportsAccelerometer);
		writer.WriteLine("supportsAudio:\t\t\t" + SystemInfo.supportsAudio);
		writer.WriteLine("supportsComputeShaders:\t\t" + SystemInfo.supportsComputeShaders);
		writer.WriteLine("supportsCubemapArrayTextures:\t" + SystemInfo.supportsCubemapArrayTextures);
		writer.WriteLine("supportsGyroscope:\t\t" + SystemInfo.supportsGyroscope);
		writer.WriteLine("supportsImageEffects:\t\t" + SystemInfo.supportsImageEffects);
		writer.WriteLine("supportsInstancing:\t\t" + SystemInfo.supportsInstancing);
		writer.WriteLine("supportsLocationService:\t" + SystemInfo.supportsLocationService);
		writer.WriteLine("supportsMotionVectors:\t\t" + SystemInfo.supportsMotionVectors);
		writer.WriteLine("supportsRawShadowDepthSampling:\t" + SystemInfo.supportsRawShadowDepthSampling);
		writer.WriteLine("supportsRenderToCubemap:\t" + SystemInfo.supportsRenderToCubemap);
		writer.WriteLine("supportsShadows:\t\t" + SystemInfo.supportsShadows);
		writer.WriteLine("supportsSparseTextures:\t\t" + SystemInfo.supportsSparseTextures);
		writer.WriteLine("supportsVibration:\t\t" + SystemInfo.supportsVibration);

		writer.WriteLine("");
		writer.WriteLine("");
		writer.WriteLine("");

		//write data from the PREFS file
		writer.WriteLine("=== PREFS =========================================================");
		writer.WriteLine("");
		writer.WriteLine("Demanding Graphics:\t\t" + Globals.instance.qualityHigh);
		writer.WriteLine("Music On:\t\t\t" + Globals.instance.musicOn);
		writer.WriteLine("Sounds On:\t\t\t" + Globals.instance.soundsOn);
		writer.WriteLine("Battle Message Seen:\t\t" + Globals.instance.battleMessageSeen);
		writer.WriteLine("Duel Message Seen:\t\t" + Globals.instance.duelMessageSeen);
		writer.WriteLine("Piece Labels On:\t\t" + Globals.instance.titlesOn);
		writer.WriteLine("Piece Type:\t\t\t" + Globals.instance.pieceType);
		// swapColours is true when the player is red.
		writer.WriteLine("Player is Gold:\t\t\t" + !Globals.instance.swapColours);
		writer.WriteLine("Gameplay Track:\t\t\t" + Globals.instance.song);
		writer.WriteLine("Camera X:\t\t\t" + Globals.instance.camX);
		writer.WriteLine("Camera Y:\t\t\t" + Globals.instance.camY);
		writer.WriteLine("Camera Zoom:\t\t\t" + Globals.instance.camZoom);
		writer.WriteLine("Language:\t\t\t" + Globals.instance.language);
		writer.WriteLine("Toggle AI Description:\t\t" + Globals.instance.toggleView);
		writer.WriteLine("Battle Mode:\t\t\t" + Globals.instance.battleMode);

		writer.WriteLine("");
		writer.WriteLine("");
		writer.WriteLine("");

		//write data from the PROGRESS file
		writer.WriteLine("=== PROGRESS ======================================================");
		writer.WriteLine("");
		writer.WriteLine("Battle Mode Score:\t\t" + Globals.instance.progressBattle);
		writer.WriteLine("Duel Mode Score:\t\t" + Globals.instance.progressDuel);

		writer.WriteLine("");
		writer.WriteLine("");
		writer.WriteLine("");

		//write session (volatile) globals
		writer.WriteLine("=== SESSION VARS ==================================================");
		writer.WriteLine("");
		writer.WriteLine("Single Player:\t\t\t" + Globals.instance.singlePlayer);
		writer.WriteLine("Difficulty:\t\t\t" + Globals.instance.difficulty);
		writer.WriteLine("Current Scene:\t\t\t" + Globals.instance.currentScene);

		writer.WriteLine("");
		writer.WriteLine("");
		writer.WriteLine("");

		writer.WriteLine("                           END OF REPORT                           ");
		writer.WriteLine("*******************************************************************");

		writer.Close();
	}
}
