using System.IO;
using UnityEngine;

/// <summary>
/// NEVER INCLUDE IN FINAL BUILDS - OFF INSPECTOR BY DEFAULT
/// </summary>
public class TranslationTools : MonoBehaviour
{
	// STATIC CONSTANTS
	private int translationLength = 105; // lines incl. line codes and semicolons
	/// <summary>
	/// Input files are read as prefix + language + suffix under this folder, while every generated
	/// file lands in directoryOutput.
	/// </summary>
	private string directoryInput = "Assets/Texts/Languages/";
	private string directoryOutput = "NOTES/";
	/// <summary>
	/// Written once after the last numbered line, so an output file has translationLength + 1
	/// lines.
	/// </summary>
	private string lastLine = "----: END OF FILE;";
	// ENCODING CONSTANTS
	private string prefix = "lang";
	private string suffix = ".txt";


	// ~~~~~
	// Constructor -OR- "setup" for Awake and Start functions
	// ~~~~~
	private void Start()
	{
	}

	// ~~~~~
	// Creates a fresh new blank file
	// ~~~~~
	private void MakeNewBlank(string language)
	{
		// Note: "Blank" includes line codes.
		// Create file; open file
		StreamWriter fileOut = File.CreateText(directoryOutput + prefix + language + "_blank" + suffix);

		// Write blank (copyable) file lines
		for (int i = 0; i < translationLength; i++)
		{
			// Each blank line is the code plus "?", for example "0007: ?".
			fileOut.WriteLine(GenerateLineCode(i) + "?");
		}
		// Write LAST line
		fileOut.WriteLine(lastLine);

		// Close file.
		fileOut.Close();
	}

	// ~~~~~
	// Regenerates line codes for a file
	// ~~~~~
	private void RenumberFile(string language)
	{
		// Open file
		using StreamReader fileIn = File.OpenText(directoryInput + prefix + language + suffix);
		// Create file; open file
		using StreamWriter fileOut = File.CreateText(directoryOutput + prefix + language + "_renum" + suffix);

		// Write correct line codes
		for (int i = 0; i < translationLength; i++)
		{
			// Substring(6) drops the old six-character code such as "0012: ", so every input line
			// must be at least six characters long, and the file must have at least
			// translationLength lines or ReadLine returns null and this throws.
			fileOut.WriteLine(GenerateLineCode(i) + fileIn.ReadLine().Substring(6));
		}

		// Close in.
		fileIn.Close();

		// Write LAST line
		fileOut.WriteLine(lastLine);

		// Close out.
		fileOut.Close();
	}

	// ~~~~~
	// Collates two languages together (to compare for accurate translation)
	// ~~~~~
	private void CollateComparison(string languageA, string languageB, bool removeLineCode, bool replaceBreaks)
	{
		// Open files
		using StreamReader fileInA = File.OpenText(directoryInput + prefix + languageA + suffix);
		// Both files are read in step, so line i of A is paired with line i of B; a shorter file
		// ends the run with an exception.
		using StreamReader fileInB = File.OpenText(directoryInput + prefix + languageB + suffix);
		// Create file; open file
		using StreamWriter fileOut = File.CreateText(directoryOutput + languageA + "-" + languageB + "_compare" + suffix);

		// Write correct line codes
		for (int i = 0; i < translationLength; i++)
		{
			// Write both lines.
			fileOut.WriteLine(PrepareLineForCollate(fileInA, removeLineCode, replaceBreaks));
			// Each entry takes three lines, A then B then a blank, which is the layout
			// IngestComparison expects.
			fileOut.WriteLine(PrepareLineForCollate(fileInB, removeLineCode, replaceBreaks));

			// Write a little space.
			fileOut.WriteLine(string.Empty);
		}
		
		// Close files in.
		fileInA.Close();
		// The output never gets lastLine, unlike the renumbered and blank files.
		fileInB.Close();

		// Close out.
		fileOut.Close();
	}

	// ~~~~~
	// Ingests a collated comparison language into a language file
	// ~~~~~
	private void IngestComparison(string language)
	{
		// Open files
		StreamReader fileInA = File.OpenText(directoryOutput + "English-" + language + "_complete" + suffix);
		// Create file; open file
		StreamWriter fileOut = File.CreateText(directoryOutput + prefix + language + "_ingested" + suffix);

		// Write correct line codes
		for (int i = 0; i < translationLength; i++)
		{
			// Read (but don't write) first and space lines
			fileInA.ReadLine();
			// Write second line
			fileOut.WriteLine(fileInA.ReadLine());
			// Read (but don't write) space line
			fileInA.ReadLine();
		}

		// Close in.
		fileInA.Close();

		// Write LAST line
		fileOut.WriteLine(lastLine);

		// Close out.
		fileOut.Close();
	}


	// ~~~~~
	// Generates a line code for the i parameter
	// ~~~~~
	private string GenerateLineCode(int i)
	{
		// Default it empty, no special case needed
		string output = string.Empty;

		// Special case 1
		if (i < 1000)
			output = "0";
		
		// Special case 2
		if (i < 100)
			output = "00";
		
		// Special case 3
		if (i < 10)
			output = "000";

		// Concatenate line code
		return output + i + ": ";
	}

	// ~~~~~
	// Optionally removes the line code and replaces breaks as configured
	// ~~~~~
	private string PrepareLineForCollate(StreamReader file, bool removeLineCode, bool replaceBreaks)
	{
		// This pushes the file pointer down one line.
		string output = file.ReadLine();

		// Conditionally remove line code
		if (removeLineCode)
			output = output.Substring(6);
		
		// Conditionally replace breaks
		if (replaceBreaks)
			output = output.Replace('$', ' ');
		
		// Output it
		return output;
	}
}
