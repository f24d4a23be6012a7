/*
 * Shows a popup by activating its container, fading the container's sprite to white and scaling
 * the popup to full size in 0.2 s; closing fades the sprite clear, shrinks the popup to zero and
 * deactivates the container in the same call.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour {

	public GameObject popUp;
	public GameObject containBox;

	private UISprite _sprite;

	void Awake(){
		_sprite = containBox.GetComponent <UISprite>();
	}

	public void PopupOpen(){
		containBox.SetActive (true);
		//Fade in
		Holoville.HOTween.HOTween.To(this._sprite, 0.2f, new Holoville.HOTween.TweenParms().Prop ("color",Color.white));
		//ScaleUp
		iTween.ScaleTo(popUp, iTween.Hash("x",1f, "y",1f, "z",1f, "time", 0.2f ,"easetype", iTween.EaseType.easeInElastic));
	}

	public void PopupClose () {
		//fade out
		Holoville.HOTween.HOTween.To(this._sprite, 0.2f, new Holoville.HOTween.TweenParms().Prop ("color",Color.clear));
		//scaleDown
		iTween.ScaleTo(popUp, iTween.Hash("x",0f, "y",0f, "z",0f, "time", 0.01f, "easetype", iTween.EaseType.linear));
		containBox.SetActive (false);
	}
}
