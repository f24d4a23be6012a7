/*
 * Holds shared game state for other scripts: localized strings, UI and audio references filled in
 * by GameScript, the score and high score, and the premium and sound flags. Instance gives one
 * shared object. GameOver turns that state into the end screen, saving a new high score and
 * alternating interstitial ads.
 */
using UnityEngine;

public class MainManager : MonoBehaviour {
	public string strScore;
	public string strBestScore;
	public string strShare;
	
	public GameObject m_Pause;
	public SpriteRenderer m_Submarine;
	
	public GameObject	m_Black;
	public GameObject	m_Title;
	public GameObject	m_Infopopup;
	public GameObject	m_Penguin;
	
	public GameObject	btnStart;
	public GameObject	btnPause;
	public GameObject	btnPlay;
	public GameObject	btnReplay;
	public GameObject	btnMore;
	public GameObject btnSettings;
	public GameObject btnNoAds;
	public GameObject btnRestore;
	
	public GameObject	m_ScoreObject;
	public UILabel 		lblScore;

	public GameObject m_Settings;
	public GameObject	m_Endpopup;
	public GameObject	m_HighscoreObject;
	public GameObject	m_BestscoreObject;
	public GameObject	m_EndEffectObject;
	
	public UILabel			lblEndScore;
	public UILabel			lblBestScore;
	public GameObject m_RestoreCover;
	
	public long	iScore;
	public long	iHighScore;
	public bool		bPremium;
	/// <summary>
	/// Toggles on each non-premium game over, so an interstitial shows on every second one: false
	/// becomes true with no ad, then the ad plays and the flag resets.
	/// </summary>
	public bool		bShowAd = false;
	public int		iBannerID;
	public bool bMusic = true;
	public bool bSound = true;
	public AudioSource m_MusicSource;
	public AudioSource m_SoundSource;
	public AudioClip EndSound;

	public static MainManager _instance;
	
	/// <summary>
	/// Returns the cached instance, else any MainManager already in the scene, else a new one; only
	/// a newly created one is kept across scene loads.
	/// </summary>
	public static MainManager Instance {
		get {
			if(_instance == null) {
				_instance = GameObject.FindObjectOfType<MainManager>();
				
				if(_instance == null) {
					GameObject go = new GameObject("Main Manager");
					_instance = go.AddComponent<MainManager>();
					DontDestroyOnLoad(go);
				}
			}
			return _instance;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void HideBanner() {
		UM_AdManager.instance.DestroyBanner(iBannerID);
	}

	public void SetScore(int score) {
		iScore = score;
 		
		if (lblScore != null) {
			lblScore.text = strScore+": "+iScore;
		}
	}

	public void GameOver () {

		// Sound Stop & Play

		if ( m_MusicSource ){
			m_MusicSource.Stop();
		}

		if(m_SoundSource){
			m_SoundSource.PlayOneShot(EndSound);
		}

		btnPause.SetActive (false);
		m_ScoreObject.SetActive (false);

		// New start & End
		// title back
		m_Title.SetActive (true);
		m_Endpopup.SetActive (true);

		// Score

		lblEndScore.text = ""+iScore;
		// A tie counts as a new high score but 0 never does: with iHighScore at 40, a score of 40
		// is saved. iHighScore itself is not updated here.
		if(iScore >= this.iHighScore && iScore > 0) {
			m_HighscoreObject.SetActive(true);
			m_EndEffectObject.SetActive(true);
			m_BestscoreObject.SetActive(false);
			ES2.Save<long>(iScore, "HIGHSCORE");
		} else {
			m_BestscoreObject.SetActive(true);
			this.lblBestScore.text = strBestScore + "" +  iHighScore;
		}
		//Interstitial Ad
		if(!this.bPremium){
			if(bShowAd) {
				UM_AdManager.instance.StartInterstitialAd();
				bShowAd = false;
			} else {
				bShowAd = true;
			}
		}
	}
}
