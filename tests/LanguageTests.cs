/*
 * Checks that changing language updates every visible text. A ring of ten languages is stepped
 * forwards and backwards through TranslationManager.LanguageToggle, and each step must refresh
 * Globals, the settings labels and whichever scene is loaded: main menu, tutorial or table.
 * Further tests cover the first-run language buttons, the Alt+L shortcut and that each language
 * file yields distinct and complete texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LanguageTests : World
{
	/// <summary>
	/// The order LanguageToggle(true) visits starting from english, which comes back to english
	/// after ten steps.
	/// </summary>
	static readonly string[] ring = { "spanish", "french", "portuguese", "german", "russian", "italian", "polish", "urdu", "dutch", "english" };

	[Fact]
	public void RingForwardAndBackRefreshesGlobalsSettingsAndSceneLabels()
	{
		Scenes.Start();
		Globals g = Globals.instance;
		g.language = "english";
		SceneManager.LoadScene("2 Main Menu");
		Host.Run(0.5f);
		MainMenuManager menu = MainMenuManager.instance;
		TranslationManager translation = TranslationManager.instance;
		// Select ignores each element and just toggles once per entry; ToArray forces the ten
		// toggles to run in order and captures the language after each.
		string[] forward = ring.Select(l => { translation.LanguageToggle(true); return g.language; }).ToArray();
		string[] back = ring.Select(l => { translation.LanguageToggle(false); return g.language; }).ToArray();
		Assert.Equal(ring, forward);
		// Backwards from english the order is dutch, urdu, polish, italian, russian, german,
		// portuguese, french, spanish and then english, which is the reversed ring without its
		// first entry plus english at the end.
		Assert.Equal(ring.Reverse().Skip(1).Append("english"), back);

		translation.LanguageToggle(true);
		Assert.Equal(("Cargando...", "Sonidos", "Nueva partida"), (g.textLoading, translation.labelSounds.text, menu.textBTNNewGame.text));
		// The New Game label's rect is resized with the language: 600 wide in spanish, 410 in
		// english.
		Assert.Equal(new Vector2(600, 60), menu.textBTNNewGame.GetComponent<RectTransform>().sizeDelta);
		translation.LanguageToggle(false);
		Assert.Equal(("New Game", "Quit"), (menu.textBTNNewGame.text, translation.decalQuit.text));
		Assert.Equal(new Vector2(410, 60), menu.textBTNNewGame.GetComponent<RectTransform>().sizeDelta);

		SceneManager.LoadScene("3 Tutorial");
		Host.Run(0.5f);
		// One step back from english in the tutorial gives dutch, and the tutorial's own texts
		// update at once.
		translation.LanguageToggle(false);
		TutorialManager tutorial = TutorialManager.instance;
		Assert.Equal("Welkom! Deze uitleg laat zien hoe je speelt.", tutorial.textFirstMarquee.text);
		Assert.Equal(("Klik om verder te gaan", "Hoofdmenu"), (tutorial.textContinue.text, tutorial.labelMainMenu.text));

		StartGame("Novice");
		Globals.instance.language = "english";
		// Forward from english gives spanish, and the table's concede, undo and thinking texts
		// follow.
		TranslationManager.instance.LanguageToggle(true);
		TableManager table = TableManager.instance;
		Assert.Equal(("Rendirse", "Deshacer"), (table.labelNewGameMenu.text, table.labelUndo.text));
		Assert.Equal(("¿Estás seguro?", "Tu consejero está pensando..."), (table.txtConcede.text, table.txtThinking.text));
	}

	[Fact]
	public void FirstRunLanguageChoiceLoadsThatLanguageForTheTeamChoice()
	{
		Scenes.RegisterAll();
		VanityCardsManager cards = Scenes.VanityCards();
		Host.Tap(KeyCode.Space);
		Assert.True(Host.RunUntil(() => cards.canvasLanguage.activeSelf, 5f));
		Host.Run(0.5f);
		cards.SetLanguage("polish");
		// The chosen button stops being interactable as soon as the language is set.
		Assert.False(cards.buttonPolish.GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.True(Host.RunUntil(() => cards.canvasTeamChoice.activeSelf, 2f));
		Assert.Equal(("polish", "Wczytywanie..."), (Globals.instance.language, Globals.instance.textLoading));
		Assert.Equal(("Graj Złotymi", "Graj Czerwonymi"), (cards.decalGold.text, cards.decalBlood.text));
		Assert.Null(GameObject.Find("CANVAS Language"));
	}

	[Fact]
	public void AltLStepsToTheNextLanguage()
	{
		Scenes.Start();
		Globals.instance.language = "german";
		// Alt is held with Press while L is tapped, and each tap moves one place along the ring:
		// german, then russian, then italian.
		Host.Press(KeyCode.LeftAlt);
		Host.Tap(KeyCode.L);
		Assert.Equal(("russian", "Настройки"), (Globals.instance.language, TranslationManager.instance.labelSettings.text));
		Host.Tap(KeyCode.L);
		Assert.Equal("italian", Globals.instance.language);
	}

	[Fact]
	public void EveryLanguageFileFitsTheParser()
	{
		Scenes.Start();
		Globals g = Globals.instance;
		// Each language is loaded in turn through SetGlobalTexts; the first entry gives the
		// English texts, and ten distinct values show that each file sets its own loading and
		// language-name texts.
		var texts = Scenes.Languages.Select(l =>
		{
			g.language = l.ToLower();
			TranslationManager.instance.SetGlobalTexts();
			return (g.textLoading, g.textCurrentLanguage, g.textShowDuel);
		}).ToArray();
		Assert.Equal(("Loading...", "English", "Switch to Duel"), texts[0]);
		Assert.Equal(10, texts.Select(t => t.textLoading).Distinct().Count());
		Assert.Equal(10, texts.Select(t => t.textCurrentLanguage).Distinct().Count());
		// A blank duel label, or one that contains the END OF FILE text, fails the check.
		Assert.All(texts, t => Assert.False(string.IsNullOrWhiteSpace(t.textShowDuel) || t.textShowDuel.Contains("END OF FILE")));
	}
}
