/*
 * Keeps five UISlider bars moving back and forth by polling each value every frame and starting a
 * HOTween tween at either end: at or below 0.01 a bar rises to 1, and at exactly 1 it falls back
 * to 0.01. Awake caches the sliders as tween targets, while Update reads their values fresh each
 * frame. Each bar has its own duration, so the bars drift out of step.
 */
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
			// The fall stops at 0.01, which passes this test and starts the next rise; green takes
			// 1.2 s each way, a 2.4 s cycle.
			HOTween.To(greenbarTimer, 1.2f, new TweenParms().Prop("value", 1).Ease(EaseType.EaseInOutCubic));
		} else if (greenbarValue == 1) {
			HOTween.To(greenbarTimer, 1.2f, new TweenParms().Prop("value", 0.01).Ease(EaseType.EaseInOutCubic));
		}

		if (yellowbarValue == 0 || yellowbarValue <= 0.01) {
			HOTween.To(yellowbarTimer, 1.5f, new TweenParms().Prop("value", 1).Ease(EaseType.EaseInOutCubic));
		} else if (yellowbarValue == 1) {
			HOTween.To(yellowbarTimer, 1.5f, new TweenParms().Prop("value", 0.01).Ease(EaseType.EaseInOutCubic));
		}

		if (redbarValue == 0 || redbarValue <= 0.01) {
			HOTween.To(redbarTimer, 1.7f, new TweenParms().Prop("value", 1).Ease(EaseType.EaseInOutCubic));
		} else if (redbarValue == 1) {
			HOTween.To(redbarTimer, 1.7f, new TweenParms().Prop("value", 0.01).Ease(EaseType.EaseInOutCubic));
		}

		if (orangebarValue == 0 || orangebarValue <= 0.01) {
			HOTween.To(orangebarTimer, 1.3f, new TweenParms().Prop("value", 1).Ease(EaseType.EaseInOutCubic));
		} else if (orangebarValue == 1) {
			HOTween.To(orangebarTimer, 1.3f, new TweenParms().Prop("value", 0.01).Ease(EaseType.EaseInOutCubic));
		}
		//Page loading
		if (loadingbarValue == 0 || loadingbarValue <= 0.01) {
			// The loading bar has no ease set, so it uses HOTween's default ease over 3 s each
			// way.
			HOTween.To(loadingbarTimer, 3f, new TweenParms().Prop("value", 1));
		} else if (loadingbarValue == 1) {
			HOTween.To(loadingbarTimer, 3f, new TweenParms().Prop("value", 0.01));
		}
	}
}
