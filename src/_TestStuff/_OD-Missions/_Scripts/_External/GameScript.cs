/*
 * Sets up the game scene and fills the shared MainManager with state and scene references. Awake
 * subscribes billing callbacks and starts in-app purchase setup. Start freezes time, restores the
 * premium flag and high score from ES2, creates a banner ad for non-premium players, localizes
 * text and sprites, looks up objects by name, hides most of them and applies the saved music and
 * sound settings. A successful purchase saves the premium flag and reloads the Game scene, so the
 * next Start picks it up.
 */
using UnityEngine;

using UnionAssets.FLE;

public class GameScript : MonoBehaviour {
	// MainManager
	MainManager m_MainManager;


	/// <summary>
	/// Handed to MainManager in Start so that GameOver can play it through the sound source.
	/// </summary>
	public AudioClip EndSound;

	void Awake (){
		// Listeners are added before Init so they are in place for any result it reports; the two
		// string events stay subscribed, while the action handler removes itself after its first
		// call.
		UM_InAppPurchaseManager.instance.addEventListener("on_purchase_flow_finished", OnPurchaseFinished);
		UM_InAppPurchaseManager.instance.addEventListener("on_billing_connect_finished", OnConnectFinished);
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.instance.Init();
	}
	void OnPlayerConnected() {
		Debug.Log("Player Connected");
	}
	void OnPlayerDisconnected() {
		Debug.Log("Player Disconnected");
	}

	// Use this for initialization
	void Start () {
		// Time stays frozen from scene start; in the shown code, timeScale goes back to 1 only in
		// ButtonPause.PopupClose and LoadLevel.LoadTitle.
		Time.timeScale = 0f;

		// MainManager Instance
		m_MainManager = MainManager.Instance;


		//PREMIUM CHECK
		if(ES2.Exists("PREMIUM") && ES2.Load<int>("PREMIUM") == 1) {
		 	// Reached only when PREMIUM was saved as 1; a missing key or any other value leaves
		 	// bPremium as it was.
		 	Debug.Log("PREMIUM OK");
		 	m_MainManager.bPremium = true;
		}

		// Runs before the score label is built below, because that text uses the strScore it sets,
		// and before 03_play is hidden, because it looks that object up by name.
		DoLocalization ();

		//HIGH SCORE CHECK
		if(ES2.Exists("HIGHSCORE")) {
			m_MainManager.iHighScore = ES2.Load<long>("HIGHSCORE");
			Debug.Log("Highscore: " + m_MainManager.iHighScore);
		}
		//Banner
		if (!m_MainManager.bPremium) {
			if (!UM_AdManager.instance.IsInited) {
				UM_AdManager.instance.Init();
			}

			// The banner ID is kept so that HideBanner can destroy this banner after a purchase.
			m_MainManager.iBannerID = UM_AdManager.instance.CreateAdBanner(TextAnchor.LowerCenter);
		}

		// Getting GameObject by Name
		m_MainManager.m_Black = GameObject.Find ("black");
		// GameObject.Find returns only active objects, so each lookup must come before the
		// SetActive(false) that hides that object; a hidden object cannot be found by name again.
		m_MainManager.m_Title = GameObject.Find ("title");
		m_MainManager.btnStart = GameObject.Find ("btn_start");
		m_MainManager.m_Penguin = GameObject.Find ("penguin");
		m_MainManager.m_Infopopup = GameObject.Find ("Infopopup");
		m_MainManager.m_ScoreObject = GameObject.Find ("Label - Score");
		m_MainManager.lblScore = m_MainManager.m_ScoreObject.GetComponent<UILabel>();
		// With the English text and iScore at 0, this reads "SCORE: 0".
		m_MainManager.lblScore.text = m_MainManager.strScore + ": " + m_MainManager.iScore;
		m_MainManager.m_ScoreObject.SetActive (false);
		m_MainManager.btnPause = GameObject.Find ("pause");
		m_MainManager.btnPlay = GameObject.Find ("btn_play");
		m_MainManager.btnReplay = GameObject.Find ("btn_replay");
		m_MainManager.btnPause.SetActive (false);
		m_MainManager.btnPlay.SetActive (false);
		m_MainManager.btnReplay.SetActive (false);
		m_MainManager.m_Endpopup = GameObject.Find ("Endpopup");
		m_MainManager.lblEndScore = GameObject.Find ("Label - End Score").GetComponent<UILabel>();
		m_MainManager.lblEndScore.text = "0";
		m_MainManager.lblBestScore = GameObject.Find ("Label - Best Score").GetComponent<UILabel>();
		m_MainManager.m_HighscoreObject = GameObject.Find ("Label - Highscore");
		m_MainManager.m_HighscoreObject.SetActive (false);
		m_MainManager.m_BestscoreObject = GameObject.Find ("Label - Best Score");
		m_MainManager.m_BestscoreObject.SetActive (false);
		m_MainManager.m_EndEffectObject = GameObject.Find ("fx_effect");
		m_MainManager.m_EndEffectObject.SetActive (false);

		m_MainManager.m_Settings = GameObject.Find ("Settings");
		m_MainManager.btnMore = GameObject.Find ("btn_more");
		m_MainManager.btnSettings = GameObject.Find ("btn_settings");
		m_MainManager.btnRestore = GameObject.Find ("btn_restore");
		m_MainManager.btnNoAds = GameObject.Find ("btn_noads");
		m_MainManager.m_RestoreCover = GameObject.Find ("restore_cover");

		// The restore button and its cover are hidden in both branches; premium players also lose
		// the no-ads button.
		if (m_MainManager.bPremium) {
			m_MainManager.btnNoAds.SetActive (false);
			m_MainManager.btnRestore.SetActive (false);
			m_MainManager.m_RestoreCover.SetActive (false);
		} else {
			m_MainManager.btnRestore.SetActive (false);
			m_MainManager.m_RestoreCover.SetActive (false);
		}


		// These two objects are found and hidden without being stored in MainManager.
		GameObject.Find("01_home").SetActive(false);
		GameObject.Find("03_play").SetActive(false);
		m_MainManager.m_Settings.SetActive (false);
		m_MainManager.m_Endpopup.SetActive (false);

		m_MainManager.m_Submarine = GameObject.Find ("Submarine").GetComponent<SpriteRenderer>();
		m_MainManager.m_Submarine.enabled = false;

		m_MainManager.m_MusicSource = GameObject.Find ("Main Camera").GetComponent<AudioSource>();
		m_MainManager.m_SoundSource = GameObject.Find ("Overlord").GetComponent<AudioSource>();
		m_MainManager.EndSound = EndSound;

		// Must follow the audio source lookups, since it sets their volumes.
		CheckSound ();

		//Init Vars
		m_MainManager.iScore = 0;
		// Rewrites the score label with the localized prefix and a zero score.
		m_MainManager.SetScore (0);

		m_MainManager.m_Black.SetActive (false);
	}

	/// <summary>
	/// Sets English text first and then overrides it for Japanese or Turkish; any other language
	/// returns early, which keeps the English text and skips the sprite renames at the end.
	/// </summary>
	void DoLocalization() {
		string lang = Application.systemLanguage.ToString();
		string langCode = "en";
		m_MainManager.strScore = "SCORE";
		m_MainManager.strBestScore = "BEST SCORE: ";

		UILabel lblInfoText = GameObject.Find ("Label - Info Text").GetComponent<UILabel>();
		UILabel lblScoreText = GameObject.Find ("Label - Score Text").GetComponent<UILabel>();
		lblScoreText.text = "SCORE";
		UILabel lblHighScore = GameObject.Find ("Label - Highscore").GetComponent<UILabel>();
		lblHighScore.text = "HIGHSCORE !";
		UISprite btnShare = GameObject.Find ("03_play").GetComponent<UISprite>();
		btnShare.spriteName = "share_en";
		UISprite imgInfo1 = GameObject.Find ("info 1").GetComponent<UISprite>();
		imgInfo1.spriteName = "frame1";

		// [POINT] and [LINK] are kept as literal markers in this text.
		m_MainManager.strShare = "I got [POINT] points in Princess Fish! [LINK]";

		if(lang == "Japanese"){
			langCode = "ja";
			lblInfoText.text = string.Empty;
			imgInfo1.spriteName = "frame1_japanese";
			m_MainManager.strScore = "SCORE";
			m_MainManager.strBestScore = "BEST SCORE: ";
			lblScoreText.text = "SCORE";
			lblHighScore.text = "HIGHSCORE !";
			m_MainManager.strShare = "プリンセスフィッシュで[POINT]ポイントを獲得しました！ [LINK]";
		}
		else if(lang == "Turkish"){
			langCode = "tr";
			lblInfoText.text = "Ekrana dokunarak prenses balığı hareket ettirin ve altınları toplayın. Yoldaki engellere dikkat edin!";
			lblInfoText.fontSize = 25;
			m_MainManager.strScore = "SKOR";
			m_MainManager.strBestScore = "EN IYI SKOR: ";
			lblScoreText.text = "SKOR";
			lblHighScore.text = "YUKSEK SKOR !";
			m_MainManager.strShare = "Prenses Balık'da [POINT] puan aldım! [LINK]";
			btnShare.spriteName = "share_tr";

		}
		else {
			return;
		}

		// Sprite names use either the full language name or the two-letter code: Turkish gives
		// menu_Turkish, moregames_tr and settings_Turkish@sprite.
		UISprite imgTitle = GameObject.Find ("title").GetComponent<UISprite>();
		imgTitle.spriteName = "menu_" + lang;
		UISprite imgStart = GameObject.Find ("btn_start").GetComponent<UISprite>();
		imgStart.spriteName = "start_" + lang;
		UISprite btnMore = GameObject.Find ("btn_more").GetComponent<UISprite>();
		btnMore.spriteName = "moregames_" + langCode;
		UISprite btnNoAds = GameObject.Find ("btn_noads").GetComponent<UISprite>();
		btnNoAds.spriteName = "noads_" + langCode;
		UISprite imgCover = GameObject.Find ("restore_cover").GetComponent<UISprite>();
		imgCover.spriteName = "restore_" + lang;
		//Settings
		UISprite imgSettList = GameObject.Find ("settings_bg").GetComponent<UISprite>();
		imgSettList.spriteName = "settings_"+ lang + "@sprite";
	}


	/// <summary>
	/// On success the banner is removed, premium is saved as 1 and Game reloads, and that scene's
	/// Start then skips the banner and hides the no-ads button; a failure is only logged.
	/// </summary>
	void OnPurchaseFinished(CEvent e) {
		UM_PurchaseResult result =  e.data as UM_PurchaseResult;
		if(result.isSuccess) {
			Debug.Log("Product " + result.product.id + " purchase Success");
			
			m_MainManager.HideBanner();
			m_MainManager.bPremium = true;
			ES2.Save<int>(1, "PREMIUM");
			//Restore Page
			Application.LoadLevel("Game");
		} else {
			Debug.Log("Product " + result.product.id + " purchase Failed");
		}
		
		
	}
	
	void OnConnectFinished(CEvent e) {
		UM_BillingConnectionResult result = e.data as UM_BillingConnectionResult;
		if(result.isSuccess) {
			Debug.Log("Billing init Success");
		} else {
			Debug.Log("Billing init Failed");
		}
	}
	
	/// <summary>
	/// Removes itself before handling, so it reacts to at most one purchase result per
	/// subscription.
	/// </summary>
	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
		if(result.isSuccess) {
			Debug.Log("Product2 " + result.product.id + " purchase Success");
		} else {
			Debug.Log("Product2 " + result.product.id + " purchase Failed");
		}
	}
	
	/// <summary>
	/// Unsubscribes on its first call, so only the first billing connection result reaches it.
	/// </summary>
	void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {
		UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
		if(result.isSuccess) {
			Debug.Log("Connected");
		} else {
			Debug.Log("Failed to connect");
		}
	}

	/// <summary>
	/// For MUSIC and SOUND alike, a saved 1 means on, any other saved value means off and a missing
	/// key means on; the volume is set to 1 or 0 only when the matching audio source exists.
	/// </summary>
	void CheckSound() {

		//For Music
		if(ES2.Exists("MUSIC")) {
			if(ES2.Load<int>("MUSIC") == 1){
				Debug.Log("MUSIC ON");
				this.m_MainManager.bMusic = true;
				if(this.m_MainManager.m_MusicSource)
					this.m_MainManager.m_MusicSource.volume = 1;
			} else {
				Debug.Log("MUSIC OFF");
				this.m_MainManager.bMusic = false;
				if(this.m_MainManager.m_MusicSource)
					this.m_MainManager.m_MusicSource.volume = 0;
			}

		} else {
			Debug.Log("MUSIC NOT EXIST");
			this.m_MainManager.bMusic = true;
			if(this.m_MainManager.m_MusicSource)
				this.m_MainManager.m_MusicSource.volume = 1;
		}

		//For Sound
		if(ES2.Exists("SOUND")) {
			if(ES2.Load<int>("SOUND") == 1){
				Debug.Log("SOUND ON");
				this.m_MainManager.bSound = true;
				if(this.m_MainManager.m_SoundSource)
					this.m_MainManager.m_SoundSource.volume = 1;
			} else {
				Debug.Log("SOUND OFF");
				this.m_MainManager.bSound = false;
				if(this.m_MainManager.m_SoundSource)
					this.m_MainManager.m_SoundSource.volume = 0;
			}

		} else {
			Debug.Log("SOUND NOT EXIST");
			this.m_MainManager.bSound = true;
			if(this.m_MainManager.m_SoundSource)
				this.m_MainManager.m_SoundSource.volume = 1;
		}




	}
}
