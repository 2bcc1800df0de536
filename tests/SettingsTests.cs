/*
 * Checks the settings pane and each setting it controls. ShowSettings slides the pane out and
 * SavedPrefs waits past the delayed save before reading rex.prefs, so each toggle is checked both
 * in the scene and on disk. Line indices are fixed: 0 quality, 1 music, 2 sounds, 3 and 4 the
 * seen-message flags, 5 piece labels, 6 piece type, 7 swapped colours and 8 the song. The same
 * toggles are checked in the main menu, tutorial and table, since each scene has its own camera,
 * lights and pieces.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class SettingsTests : World
{
	/// <summary>The lines of rex.prefs once the 3 s save has run.</summary>
	string[] SavedPrefs()
	{
		// Waits 3.1 s, just past the 3 s save, so every call also advances game time; values read
		// after it are as saved, not as set.
		Host.Run(3.1f);
		return File.ReadAllLines(Path.Combine(dataFolder, "rex.prefs"));
	}

	static SettingsManager ShowSettings()
	{
		SettingsManager settings = SettingsManager.instance;
		settings.ToggleSettings(true);
		// Half a second lets the pane finish sliding out.
		Host.Run(0.5f);
		return settings;
	}

	static MainMenuManager MainMenu()
	{
		Scenes.Start().BackToMainMenu();
		Assert.True(Host.RunUntil(() => MainMenuManager.instance != null));
		return MainMenuManager.instance;
	}

	[Fact]
	public void PaneShowsHidesWithEscAndItsLabelsFollowTheSettings()
	{
		Scenes.Start();
		Globals g = Globals.instance;
		SettingsManager settings = ShowSettings();
		Assert.True(settings.settingsOut);
		// The pane sits at y 360 when out and at -526 when hidden.
		Assert.Equal(360f, settings.rectTransform.anchoredPosition.y);
		Assert.Contains("settingsShow", Playing());
		Assert.Equal(g.textEnabled, settings.decalSounds.text);
		Assert.Equal(g.textEnabled, settings.decalMusic.text);
		Assert.Equal("Solemne Rex Glóriæ", settings.displayTrack.text);
		Assert.Equal(g.textDemanding, settings.decalQuality.text);
		Assert.Equal(g.textGold, settings.decalSwapColours.text);
		Assert.Equal("Rex", settings.displayPieceStyle.text);
		Assert.Equal(g.textEnabled, settings.decalPieceLabels.text);
		Assert.Equal(string.Empty, settings.displayStatusLine.text);

		// Forward from english gives spanish, so the language display must change away from
		// "English".
		g.language = "english";
		TranslationManager.instance.LanguageToggle(true);
		PASystemManager.instance.ToggleSounds();
		BoomboxManager.instance.ToggleMusic(false);
		SongManager.instance.ToggleSong(true);
		PieceStyleManager.instance.CyclePieceType(false);
		PieceStyleManager.instance.SwapColours();
		TitlesManager.instance.ToggleTitles();
		Host.Frame();
		Assert.Equal(g.textCurrentLanguage, settings.displayLanguage.text);
		Assert.NotEqual("English", settings.displayLanguage.text);
		Assert.Equal(g.textDisabled, settings.decalSounds.text);
		Assert.Equal(g.textDisabled, settings.decalMusic.text);
		Assert.Equal("Piano Concerto, II.", settings.displayTrack.text);
		Assert.Equal("Grieg (Skidmore Orchestra)", settings.displayArtist.text);
		Assert.Equal("Pachisi", settings.displayPieceStyle.text);
		Assert.Equal(g.textBlood, settings.decalSwapColours.text);
		Assert.Equal(g.textDisabled, settings.decalPieceLabels.text);

		// Escape hides the pane and makes its backdrop button non-interactable; a second Escape
		// shows it again.
		Host.Tap(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.False(settings.settingsOut);
		Assert.Equal(-526f, settings.rectTransform.anchoredPosition.y);
		Assert.False(settings.buttonBackdrop.interactable);
		Host.Tap(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.True(settings.settingsOut);
	}

	[Fact]
	public void StatusLineAtTheTableTellsModeAndOpponent()
	{
		StartGame("Novice");
		Globals g = Globals.instance;
		SettingsManager settings = ShowSettings();
		// The status line joins mode, versus and opponent texts, with carriage returns turned into
		// spaces.
		Assert.Equal((g.textBattleMode + g.textVersus + g.textNoviceFlavour).Replace('\r', ' '), settings.displayStatusLine.text);
		Assert.True(settings.buttonSwapColours.interactable);

		StartGame("2P");
		g = Globals.instance;
		settings = ShowSettings();
		Assert.Equal((g.textBattleMode + g.textVersus + g.textTwoPlayerFlavour).Replace('\r', ' '), settings.displayStatusLine.text);
		// In a two-player game colour swapping is not available, and its button is disabled.
		Assert.Equal(g.textNotAvail, settings.decalSwapColours.text);
		Assert.False(settings.buttonSwapColours.interactable);
	}

	[Fact]
	public void SoundsToggleStopsThePoolAndIsSaved()
	{
		Scenes.Start();
		PASystemManager.instance.PlaySound("newGame");
		PASystemManager.instance.ToggleSounds();
		Assert.False(Globals.instance.soundsOn);
		Assert.Empty(Playing());
		PASystemManager.instance.PlaySound("newGame");
		Assert.Empty(Playing());
		Assert.Equal("False", SavedPrefs()[2]);
		PASystemManager.instance.ToggleSounds();
		// Turning sounds back on plays optionSwitch and nothing else.
		Assert.Equal(new[] { "optionSwitch" }, Playing());
		Assert.Equal("True", SavedPrefs()[2]);
	}

	[Fact]
	public void MusicToggleSilencesTheBoomboxAndIsSaved()
	{
		Scenes.Start();
		BoomboxManager.instance.ToggleMusic(false);
		Assert.False(Globals.instance.musicOn);
		// With music off the boombox source itself is disabled, not just muted.
		Assert.False(BoomboxManager.instance.audioSource.enabled);
		Assert.Contains("optionSwitch", Playing());
		Assert.Equal("False", SavedPrefs()[1]);
		BoomboxManager.instance.ToggleMusic(false);
		Assert.True(BoomboxManager.instance.audioSource.enabled);
		Assert.Equal("True", SavedPrefs()[1]);
	}

	[Fact]
	public void QualityToggleInTheMainMenuSetsTheCameraEffects()
	{
		MainMenu();
		GameObject cam = GameObject.Find("CAMERA Main Menu");
		// Low quality turns off the main menu camera's image effects; switching back enables them
		// again.
		QualityToggleManager.instance.ToggleQuality(false);
		Assert.False(Globals.instance.qualityHigh);
		Assert.False(cam.GetComponent<Antialiasing>().enabled);
		Assert.False(cam.GetComponent<BloomAndFlares>().enabled);
		Assert.False(cam.GetComponent<ScreenSpaceAmbientObscurance>().enabled);
		Assert.Equal("False", SavedPrefs()[0]);
		QualityToggleManager.instance.ToggleQuality(false);
		Assert.True(cam.GetComponent<VignetteAndChromaticAberration>().enabled);
		Assert.Equal("True", SavedPrefs()[0]);
	}

	[Fact]
	public void QualityToggleAtTheTableSetsEffectsShadowsAndPieces()
	{
		StartGame("Dunce");
		TableManager table = TableManager.instance;
		GameObject cam = GameObject.Find("CAMERA Table");
		// At the table, low quality shows the low-detail background, hides the set dressing,
		// removes depth of field and key light shadows, sets piece type 0 and puts dull gold on
		// the king's second material slot.
		QualityToggleManager.instance.ToggleQuality(false);
		Assert.True(table.lofiBG.activeSelf);
		Assert.False(table.setDressing.activeSelf);
		Assert.False(cam.GetComponent<DepthOfField>().enabled);
		Assert.Equal(LightShadows.None, GameObject.Find("LIGHT DIR Key").GetComponent<Light>().shadows);
		Assert.Equal(0, Globals.instance.pieceType);
		Assert.Same(PieceStyleManager.instance.materialDullGold, table.GoldKingMeshFilter.GetComponent<MeshRenderer>().sharedMaterials[1]);
		Assert.Equal("False", SavedPrefs()[0]);
		// High quality brings back soft shadows and the normal gold material.
		QualityToggleManager.instance.ToggleQuality(false);
		Assert.Equal(LightShadows.Soft, GameObject.Find("LIGHT DIR Key").GetComponent<Light>().shadows);
		Assert.Same(PieceStyleManager.instance.materialGold, table.GoldKingMeshFilter.GetComponent<MeshRenderer>().sharedMaterials[1]);
		Assert.Equal("True", SavedPrefs()[0]);
	}

	[Fact]
	public void QualityToggleInTheTutorialSetsEffectsBothLightsAndPieces()
	{
		Scenes.Start();
		SceneManager.LoadScene("3 Tutorial");
		Host.Run(0.5f);
		GameObject cam = GameObject.Find("CAMERA Tutorial");
		QualityToggleManager.instance.ToggleQuality(false);
		Assert.False(cam.GetComponent<Antialiasing>().enabled);
		Assert.Equal(LightShadows.None, GameObject.Find("LIGHT DIR Fill").GetComponent<Light>().shadows);
		Assert.Equal(0, Globals.instance.pieceType);
		// The tutorial uses its own dull gold material for its king.
		Assert.Contains(PieceStyleManager.instance.materialDullGoldTut, TutorialManager.instance.goldKing.GetComponent<MeshRenderer>().sharedMaterials);
		Assert.Equal("False", SavedPrefs()[0]);
	}

	[Fact]
	public void PieceLabelsToggleTheTitlesCameraAndAreSaved()
	{
		StartGame("Dunce");
		TitlesManager.instance.ToggleTitles();
		Assert.False(Globals.instance.titlesOn);
		Assert.False(TableManager.instance.cameraTableTitles.enabled);
		Assert.Equal("False", SavedPrefs()[5]);
		TitlesManager.instance.ToggleTitles();
		Assert.True(TableManager.instance.cameraTableTitles.enabled);
		Assert.Equal("True", SavedPrefs()[5]);
	}

	[Fact]
	public void SongStepsBothWaysWrapsAndPlaysAtTheTable()
	{
		StartGame("Dunce");
		AudioSource music = BoomboxManager.instance.audioSource;
		Assert.Equal("Gameplay6", music.clip.name);
		// The song starts at 6; two steps forward give 7 and then 0, so the list wraps after 7,
		// and one step back from 0 gives 7.
		SongManager.instance.ToggleSong(true);
		SongManager.instance.ToggleSong(true);
		Assert.Equal(0, Globals.instance.song);
		Assert.Equal("Gameplay0", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal("0", SavedPrefs()[8]);
		SongManager.instance.ToggleSong(false);
		Assert.Equal("Gameplay7", music.clip.name);
		Assert.Equal("7", SavedPrefs()[8]);
	}

	[Fact]
	public void PieceStyleAndSwapColoursRedrawTheTable()
	{
		StartGame("Dunce");
		PieceStyleManager style = PieceStyleManager.instance;
		TableManager table = TableManager.instance;
		// One forward step takes piece type from 0 to 1 and swaps both mesh and collider; two
		// GoBackInSettings calls then leave it at 2.
		style.CyclePieceType(false);
		Assert.Equal(1, Globals.instance.pieceType);
		Assert.Same(style.meshTradKing, table.GoldKingMeshFilter.mesh);
		Assert.Same(style.meshTradKing, table.GoldKingMeshCollider.sharedMesh);
		Assert.Equal("1", SavedPrefs()[6]);
		style.GoBackInSettings();
		style.GoBackInSettings();
		Assert.Equal(2, Globals.instance.pieceType);
		Assert.Same(style.meshChessPawn, table.LeftRedGuardMeshFilter.mesh);
		Assert.Equal("2", SavedPrefs()[6]);

		// Swapping colours keeps piece type 2 and redraws the gold king in red with a black marble
		// gem.
		style.SwapColours();
		Assert.True(Globals.instance.swapColours);
		Assert.Equal(2, Globals.instance.pieceType);
		Assert.Same(style.materialRed, table.GoldKingMeshFilter.GetComponent<MeshRenderer>().sharedMaterials[0]);
		Assert.Same(style.materialMarbleBlack, table.GoldGem.GetComponent<MeshRenderer>().sharedMaterials[0]);
		string[] prefs = SavedPrefs();
		Assert.Equal("2", prefs[6]);
		Assert.Equal("True", prefs[7]);
	}

	[Fact]
	public void ResetToDefaultsAndResetMessages()
	{
		StartGame("Dunce");
		Globals g = Globals.instance;
		PASystemManager.instance.ToggleSounds();
		BoomboxManager.instance.ToggleMusic(false);
		QualityToggleManager.instance.ToggleQuality(false);
		TitlesManager.instance.ToggleTitles();
		SongManager.instance.ToggleSong(false);
		PieceStyleManager.instance.CyclePieceType(false);
		g.battleMessageSeen = g.duelMessageSeen = true;

		// Reset turns sounds, music, quality and labels on, sets song 6 and piece type 0, and the
		// first nine saved lines show those values.
		SettingsManager.instance.ResetSettingsToDefault();
		Assert.True(g.soundsOn);
		Assert.True(g.musicOn);
		Assert.True(g.qualityHigh);
		Assert.True(g.titlesOn);
		Assert.True(TableManager.instance.cameraTableTitles.enabled);
		Assert.Equal(6, g.song);
		Assert.Equal("Gameplay6", BoomboxManager.instance.audioSource.clip.name);
		Assert.Equal(0, g.pieceType);
		Assert.Same(PieceStyleManager.instance.meshGoldKing, TableManager.instance.GoldKingMeshFilter.mesh);
		Assert.Equal(new[] { "True", "True", "True", "True", "True", "True", "0", "False", "6" }, SavedPrefs()[0..9]);

		SettingsManager.instance.ResetMessages();
		Assert.False(g.battleMessageSeen);
		Assert.False(g.duelMessageSeen);
		Assert.Equal(new[] { "False", "False" }, SavedPrefs()[3..5]);
	}
}
