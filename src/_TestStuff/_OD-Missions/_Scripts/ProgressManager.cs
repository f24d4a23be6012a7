using UnityEngine;
using Holoville.HOTween;

public class ProgressManager : MonoBehaviour {

	public GameObject greenBar;
	public GameObject yellowBar;
	public GameObject redBar;
	public GameObject orangeBar;
	public GameObject loadingBar;

	private UISlider greenbarTimer;
	private UISlider yellowbarTimer;
	private UISlider redbarTimer;
	private UISlider orangebarTimer;
	private UISlider loadingbarTimer;

	void Awake (){
		greenbarTimer = greenBar.GetComponent <UISlider>();
		yellowbarTimer = yellowBar.GetComponent <UISlider>();
		redbarTimer = redBar.GetComponent <UISlider>();
		orangebarTimer = orangeBar.GetComponent <UISlider>();
		loadingbarTimer = loadingBar.GetComponent <UISlider>();
	}

	// Update is called once per frame
	void Update () {
		float greenbarValue = greenBar.GetComponent<UISlider> ().value;
		float yellowbarValue = yellowBar.GetComponent<UISlider> ().value;
		float redbarValue = redBar.GetComponent<UISlider> ().value;
		float orangebarValue = orangeBar.GetComponent<UISlider> ().value;
		float loadingbarValue = loadingBar.GetComponent<UISlider> ().value;


		// progress bar move
		if (greenbarValue == 0 || greenbarValue <= 0.01) {
			Holoville.HOTween.HOTween.To(greenbarTimer, 1.2f, new Holoville.HOTween.TweenParms().Prop("value", 1).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		} else if (greenbarValue == 1) {
			Holoville.HOTween.HOTween.To(greenbarTimer, 1.2f, new Holoville.HOTween.TweenParms().Prop("value", 0.01).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		}

		if (yellowbarValue == 0 || yellowbarValue <= 0.01) {
			Holoville.HOTween.HOTween.To(yellowbarTimer, 1.5f, new Holoville.HOTween.TweenParms().Prop("value", 1).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		} else if (yellowbarValue == 1) {
			Holoville.HOTween.HOTween.To(yellowbarTimer, 1.5f, new Holoville.HOTween.TweenParms().Prop("value", 0.01).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		}

		if (redbarValue == 0 || redbarValue <= 0.01) {
			Holoville.HOTween.HOTween.To(redbarTimer, 1.7f, new Holoville.HOTween.TweenParms().Prop("value", 1).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		} else if (redbarValue == 1) {
			Holoville.HOTween.HOTween.To(redbarTimer, 1.7f, new Holoville.HOTween.TweenParms().Prop("value", 0.01).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		}

		if (orangebarValue == 0 || orangebarValue <= 0.01) {
			Holoville.HOTween.HOTween.To(orangebarTimer, 1.3f, new Holoville.HOTween.TweenParms().Prop("value", 1).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		} else if (orangebarValue == 1) {
			Holoville.HOTween.HOTween.To(orangebarTimer, 1.3f, new Holoville.HOTween.TweenParms().Prop("value", 0.01).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
		}
		//Page loading
		if (loadingbarValue == 0 || loadingbarValue <= 0.01) {
			Holoville.HOTween.HOTween.To(loadingbarTimer, 3f, new Holoville.HOTween.TweenParms().Prop("value", 1));
		} else if (loadingbarValue == 1) {
			Holoville.HOTween.HOTween.To(loadingbarTimer, 3f, new Holoville.HOTween.TweenParms().Prop("value", 0.01));
		}
	}
}
