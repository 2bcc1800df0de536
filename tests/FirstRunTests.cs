/*
 * Drives the first-run vanity-card scene and checks what the player sees, hears and has saved.
 * Each test starts from FirstRun, then advances time or input and asserts on the
 * VanityCardsManager's fields. The first two tests follow a new player through the cards, the
 * Torvodor logo, the language choice and the team choice, ending in the saved preferences. The
 * third writes a progress save and a prefs file first, so the same scene shows the loading bar and
 * then hands over to the first load and the main menu. Preferences are checked by line index in
 * rex.prefs under dataFolder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FirstRunTests : World
{
	/// <summary>
	/// Registers every scene before the vanity cards are opened, then runs one frame so the scene's
	/// start-up has happened before the caller asserts anything.
	/// </summary>
	static VanityCardsManager FirstRun()
	{
		Scenes.RegisterAll();
		VanityCardsManager cards = Scenes.VanityCards();
		Host.Frame();
		return cards;
	}

	[Fact]
	public void CardsAdvanceByKeyOrClipEndToTheLanguageChoice()
	{
		VanityCardsManager cards = FirstRun();
		// Half a second is enough for the first card to reach full alpha with its own clip
		// playing.
		Host.Run(0.5f);
		Assert.Equal("vanityCard", cards.audioSource.clip.name);
		Assert.Equal(1f, cards.imgVanityCard.color.a);

		// Space skips the first card; RunUntil gives false if the Torvodor clip has not loaded
		// within 2 seconds, so the assert fails instead of waiting forever.
		Host.Tap(KeyCode.Space);
		Assert.True(Host.RunUntil(() => cards.audioSource.clip == cards.clipTorvodor, 2f));
		Assert.True(cards.audioSource.isPlaying);
		Host.Run(0.5f);
		Assert.Equal(cards.spriteTorvodorLogo, cards.imgVanityCard.sprite);
		Assert.Equal(1f, cards.imgVanityCard.color.a);
		Assert.False(cards.canvasLanguage.activeSelf);

		// The Torvodor clip runs out: the logo fades and, language being "?", the choice appears.
		Assert.True(Host.RunUntil(() => cards.canvasLanguage.activeSelf, 3f));
		Assert.Equal(0f, cards.imgVanityCard.color.a);
		Assert.Equal(cards.clipLanguageAmbient, cards.audioSource.clip);
		// The language buttons are checked half a second after the canvas appears, once they are
		// fully opaque and clickable.
		Host.Run(0.5f);
		Assert.True(cards.buttonUrdu.GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.Equal(1f, cards.buttonUrdu.color.a);

		// Hovering a language button plays its sound.
		Host.PointAt(cards.buttonUrdu.gameObject);
		// The hover sound comes from an AudioSource on the button itself, not from a shared
		// source.
		Assert.True(cards.buttonUrdu.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TeamChoiceHoverEffectsVolumeAndSavedColour()
	{
		VanityCardsManager cards = FirstRun();
		Host.Tap(KeyCode.Space);
		Assert.True(Host.RunUntil(() => cards.canvasLanguage.activeSelf, 5f));
		Host.Run(0.5f);
		// The language is set directly instead of clicking a button, which leads to the
		// team-choice canvas.
		cards.SetLanguage("french");
		Assert.True(Host.RunUntil(() => cards.canvasTeamChoice.activeSelf, 2f));
		Host.Run(0.5f);
		Assert.Equal(Globals.instance.textChooseGold, cards.decalGold.text);
		Assert.True(cards.buttonGold.GetComponent<UnityEngine.UI.Button>().interactable);
		AudioSource ambient = cards.teamAmbient;
		Assert.True(ambient.isPlaying);
		float volume = ambient.volume;

		// Hovering the gold button shows the full gold ramp, sets fine particle emission to 12 per
		// second, switches to the gold cursor, lowers the ambient to 0.04 and enlarges the button.
		Host.PointAt(cards.buttonGold.gameObject);
		Host.Run(0.5f);
		TeamChoiceFXManager fx = cards.canvasTeamChoice.GetComponent<TeamChoiceFXManager>();
		Assert.Equal(1f, fx.goldRampRT.GetComponent<UnityEngine.UI.Image>().color.a);
		Assert.Equal(12f, fx.particleSystemTeamChoiceFine.emission.rateOverTime.constant);
		Assert.Equal(CursorManager.instance.goldCursorHD, Host.cursor);
		Assert.Equal(0.04f, ambient.volume, 3);
		Assert.True(cards.buttonGold.GetComponent<AudioSource>().isPlaying);
		Assert.True(cards.buttonGold.transform.localScale.x > 1f);

		// Pointing at nothing and waiting 1.5 s undoes all of it: silver cursor, ambient back to
		// 0.18, button sound stopped, emission 0.
		Host.PointAt(null);
		Host.Run(1.5f);
		Assert.Equal(CursorManager.instance.silverCursorHD, Host.cursor);
		Assert.Equal(0.18f, ambient.volume, 3);
		Assert.False(cards.buttonGold.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0f, fx.particleSystemTeamChoiceFine.emission.rateOverTime.constant);

		string prefs = Path.Combine(dataFolder, "rex.prefs");
		cards.SetColour(true);
		Assert.True(Globals.instance.swapColours);
		// Index 7 of rex.prefs holds the colour swap and index 12 the language, so both choices
		// are already on disk when SetColour returns.
		Assert.Equal("True", File.ReadAllLines(prefs)[7]);
		Assert.Equal("french", File.ReadAllLines(prefs)[12]);
		Assert.False(ambient.isPlaying);
		// The load waits at 0.9, so the scene ends when the canvas has faded: on to the first load.
		Assert.True(Host.RunUntil(() => Globals.instance != null && Globals.instance.currentScene == "1 First Load", 2f));
	}

	[Fact]
	public void ReturningPlayerSeesTheLoadingBarThenFirstLoadGoesToTheMainMenu()
	{
		// The full game is started so the save and prefs exist on disk before Host.Reset and
		// FirstRun reopen the vanity scene for a returning player.
		Scenes.Start();
		Globals.instance.progressBattle = 30;
		FileIOManager.instance.SaveProgress();
		// Fifteen prefs lines, with "german" at index 12; the first load is later expected to read
		// that language back.
		File.WriteAllLines(Path.Combine(dataFolder, "rex.prefs"), new[] { "True", "True", "True", "False", "False", "True", "0", "False", "6", "60", "0", "0", "german", "False", "True" });
		Host.Reset();
		VanityCardsManager cards = FirstRun();
		RectTransform mask = cards.rectTransformMASKLoadingBar;
		// Each frame the mask is sized to the load's progress (0, 0.3, 0.6, then held at 0.9) of 1024, plus 102.
		List<float> widths = new List<float>();
		// Runs twenty frames and records the mask width only when it changes, so frames that hold
		// the same width add nothing to the list.
		for (int i = 0; i < 20; i++, Host.Frame())
			if (widths.Count == 0 || widths[widths.Count - 1] != mask.sizeDelta.x) widths.Add(mask.sizeDelta.x);
		// Tracing the sum: 0×1024+102 = 102, 0.3×1024+102 = 409.2, 0.6×1024+102 = 716.4 and
		// 0.9×1024+102 = 1023.6; the leading 100 is the width before the first update. Rounding to
		// one decimal absorbs float error in those products.
		Assert.Equal(new[] { 100f, 102f, 409.2f, 716.4f, 1023.6f }, widths.Select(w => (float)System.Math.Round(w, 1)));

		// Space while loading shows the loading text at size 48 with the gold bar animation and no
		// language canvas, since a language is already saved.
		Host.Tap(KeyCode.Space);
		Assert.True(Host.RunUntil(() => cards.decalLoading.text != null, 5f));
		Assert.Equal(Globals.instance.textLoading, cards.decalLoading.text);
		Assert.Equal(48f, cards.decalLoading.fontSize);
		Assert.Equal("loadingBarAnimGold", cards.animator.state);
		Assert.False(cards.canvasLanguage.activeSelf);
		Assert.True(Host.RunUntil(() => GameObject.Find("SCENE MGMT First Load") != null, 2f));

		// First load: prefs, settings texts, progress, boot report, then the main menu.
		Assert.True(Host.RunUntil(() => MainMenuManager.instance != null, 2f));
		// The saved language and battle progress both come back after the first load, and the boot
		// report records the first-load scene.
		Assert.Equal("german", Globals.instance.language);
		Assert.Equal(30, Globals.instance.progressBattle);
		Assert.Equal(Globals.instance.textSettingsSounds, TranslationManager.instance.labelSounds.text);
		Assert.True(SettingsManager.instance.buttonSettings.interactable);
		Assert.Null(GameObject.Find("CANVAS Vanity Cards"));
		Assert.Contains("Current Scene:\t\t\t1 First Load", File.ReadAllText(Path.Combine(dataFolder, "rex.boot")));
		Assert.Equal("2 Main Menu", Globals.instance.currentScene);
	}
}
