/*
 * Opens a pause popup by fading an overlay sprite to white and stopping time 0.2 s later; closing
 * restores time, hides the popup and fades the overlay clear.
 */
using UnityEngine;

public class ButtonPause : MonoBehaviour {

	public GameObject popUp;
	public GameObject fadeImage;

	private UISprite _sprite;

	void Awake(){
		_sprite = fadeImage.GetComponent <UISprite>();
	}

	public void PopupOpen(){
		this.popUp.SetActive (true);
		Holoville.HOTween.HOTween.To(this._sprite, 0.2f, new Holoville.HOTween.TweenParms().Prop ("color",Color.white));
		
		Invoke("TimeStop",0.2f);
	}
	void TimeStop () {
		Time.timeScale = 0;
	}

	public void PopupClose () {
		Time.timeScale = 1;
		popUp.SetActive(false);
		Holoville.HOTween.HOTween.To(this._sprite, 0.2f, new Holoville.HOTween.TweenParms().Prop ("color",Color.clear));
	}
}
