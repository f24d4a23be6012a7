/*
 * Loads the Game level through the engine stub and checks what its scripts do to the objects that
 * Levels builds. The checks cover language texts and sprites, the saved highscore and music
 * setting, the billing and ad stubs, and game over. StartGame loads the level and plays two
 * frames: the first frame builds the objects, and the second runs Awake, Start and Update on them.
 * Only after that is MainManager.Instance read.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class GameTests : Fresh {
	static MainManager StartGame () {
		Application.LoadLevel("Game");
		Frames(2);
		return MainManager.Instance;
	}

	[Fact]
	public void LoadingShowsTheLanguageAndLoadsGame () {
		// The first frame builds the loading object; the second runs LoadingScript's Start.
		Application.LoadLevel("Loading");
		Frames(2);
		Assert.Equal("loading_English", GameObject.Find("loading").GetComponent<UISprite>().spriteName);
		// The stub adds 0.25 to an async load's progress each frame and loads the level in the
		// frame it reaches 1. Scripts start one frame later, so five frames are enough for Game to
		// arrive and its scripts to start.
		Frames(5);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Contains("Loading progress: 0.75", log.ToString());
		// A time scale of zero shows that the Game level's scripts have run Start.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void NewPlayerStartsOnTheTitleWithABanner () {
		MainManager main = StartGame();
		// The billing stub's Init always fails, so this log line appears on every new run.
		Assert.Contains("Billing init Failed", log.ToString());
		Assert.False(main.bPremium);
		Assert.Equal(0, main.iHighScore);
		Assert.True(UM_AdManager.instance.IsInited);
		// CreateAdBanner's returned id is the key under which the banner's anchor is stored.
		Assert.Equal(TextAnchor.LowerCenter, UM_AdManager.instance.banners[main.iBannerID]);
		// All of these objects exist in the level, but Find skips inactive ones, so a null here
		// means the title screen hid the object.
		foreach (string name in new[] { "pause", "btn_play", "btn_replay", "Endpopup", "Label - Highscore", "Label - Best Score", "fx_effect", "Settings", "btn_restore", "restore_cover", "01_home", "03_play", "black" }) {
			Assert.Null(GameObject.Find(name));
		}
		Assert.NotNull(GameObject.Find("btn_noads"));
		Assert.False(main.m_Submarine.enabled);
		Assert.Equal("SCORE: 0", main.lblScore.text);
		Assert.Equal("BEST SCORE: ", main.strBestScore);
		Assert.Equal(1, main.m_MusicSource.volume);
		Assert.Equal(1, main.m_SoundSource.volume);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SavedHighscoreAndMusicOffAreRead () {
		// The values are written as invariant text before the level loads, so Start reads them as
		// an earlier run's save.
		ES2.Save<long>(42, "HIGHSCORE");
		ES2.Save<int>(0, "MUSIC");
		MainManager main = StartGame();
		Assert.Equal(42, main.iHighScore);
		Assert.False(main.bMusic);
		Assert.Equal(0, main.m_MusicSource.volume);
		Assert.Equal(1, main.m_SoundSource.volume);
	}

	[Fact]
	public void JapaneseAndTurkishChangeTextsAndSprites () {
		// The stub takes the first word of the culture's English name, so "Japanese (Japan)" gives
		// SystemLanguage.Japanese.
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		MainManager main = StartGame();
		Assert.Equal("menu_Japanese", GameObject.Find("title").GetComponent<UISprite>().spriteName);
		Assert.Equal("moregames_ja", GameObject.Find("btn_more").GetComponent<UISprite>().spriteName);
		Assert.Equal("noads_ja", GameObject.Find("btn_noads").GetComponent<UISprite>().spriteName);
		Assert.Equal("settings_Japanese@sprite", GameObject.Find("settings_bg").GetComponent<UISprite>().spriteName);

		CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
		Application.LoadLevel("Game");
		Engine.Frame();
		// The reloaded level's objects exist after one frame, and their scripts start on the next,
		// which is when the sprite is expected to change.
		UISprite share = GameObject.Find("03_play").GetComponent<UISprite>();
		Engine.Frame();
		Assert.Equal("share_tr", share.spriteName);
		Assert.Equal("SKOR: 0", main.lblScore.text);
		Assert.Equal("EN IYI SKOR: ", main.strBestScore);
		Assert.Equal(25, GameObject.Find("Label - Info Text").GetComponent<UILabel>().fontSize);
	}

	[Fact]
	public void OnlyASuccessfulPurchaseMakesThePlayerPremium () {
		MainManager main = StartGame();
		// A failed result must leave the player without premium, with no saved key and with the
		// title banner still up.
		UM_InAppPurchaseManager.instance.dispatch("on_purchase_flow_finished", new UM_PurchaseResult { isSuccess = false, product = new UM_InAppProduct { id = "noads" } });
		Frames(2);
		Assert.False(main.bPremium);
		Assert.False(ES2.Exists("PREMIUM"));
		Assert.Single(UM_AdManager.instance.banners);

		// The same product with isSuccess true saves PREMIUM as 1, removes every banner and hides
		// the no-ads button.
		UM_InAppPurchaseManager.instance.dispatch("on_purchase_flow_finished", new UM_PurchaseResult { isSuccess = true, product = new UM_InAppProduct { id = "noads" } });
		Frames(2);
		Assert.True(main.bPremium);
		Assert.Equal(1, ES2.Load<int>("PREMIUM"));
		Assert.Contains("PREMIUM OK", log.ToString());
		Assert.Empty(UM_AdManager.instance.banners);
		Assert.Null(GameObject.Find("btn_noads"));
	}

	[Fact]
	public void GameOverShowsHighscoreOrBestScoreAndEverySecondAnInterstitial () {
		MainManager main = StartGame();
		main.SetScore(5);
		Assert.Equal("SCORE: 5", main.lblScore.text);
		main.GameOver();
		Assert.False(main.m_MusicSource.isPlaying);
		Assert.Equal(main.EndSound, Assert.Single(main.m_SoundSource.clips));
		Assert.False(main.btnPause.activeSelf || main.m_ScoreObject.activeSelf);
		Assert.True(main.m_Title.activeSelf && main.m_Endpopup.activeSelf);
		Assert.Equal("5", main.lblEndScore.text);
		Assert.True(main.m_HighscoreObject.activeSelf && main.m_EndEffectObject.activeSelf);
		// Five beats the starting highscore of 0, so it is saved.
		Assert.Equal(5, ES2.Load<long>("HIGHSCORE"));
		Assert.Equal(0, UM_AdManager.instance.interstitials);

		// This is a second game in the same run. The interstitial count rising from 0 to 1 here,
		// and not after the first game, is the every-second-game rule. A lower score of 3 shows
		// the best score and leaves the saved 5 alone.
		StartGame();
		main.SetScore(3);
		main.GameOver();
		Assert.False(main.m_HighscoreObject.activeSelf);
		Assert.True(main.m_BestscoreObject.activeSelf);
		Assert.Equal("BEST SCORE: 5", main.lblBestScore.text);
		Assert.Equal(5, ES2.Load<long>("HIGHSCORE"));
		Assert.Equal(1, UM_AdManager.instance.interstitials);
	}
}
