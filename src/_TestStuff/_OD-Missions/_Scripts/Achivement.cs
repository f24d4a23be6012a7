/*
 * Handles clicks on the achievement screen by casting a 2D ray at the mouse's world point and
 * branching on the name of the collider it hits. Heart and coin hits swap normal images for dimmed
 * ones and count down a shared counter that first changes and then removes an alarm image. Back
 * and menu hits fade the popup and a common panel in opposite directions with HOTween. Closing
 * hides the popup only after a delayed Invoke.
 */
using UnityEngine;

public class Achivement : MonoBehaviour {
	//message progress imgae normal vs dim

	public GameObject heartNormal;
	public GameObject heartDim;

	public GameObject coinsNormal;
	public GameObject conisDim;

	public GameObject progress_02;
	public GameObject progress_02_dim;

	public GameObject progress_03;
	public GameObject progress_03_dim;

	public GameObject Popup;
	public GameObject onoffPaner;
	public GameObject alramImageOut;

	public GameObject scrollBox;

	AnimatedAlpha popUpAlpha;
	AnimatedAlpha panneAlpha;

	/// <summary>
	/// Starts at 2 and drops by one on each heart or coin hit: heart then coins gives 2, then 1
	/// (alarm sprite swapped), then 0 (alarm object destroyed).
	/// </summary>
	int alramTime = 2;

	// Update is called once per frame
	void Update () {
		popUpAlpha = Popup.GetComponent<AnimatedAlpha> ();
		panneAlpha = onoffPaner.GetComponent<AnimatedAlpha> ();

		if (Input.GetMouseButtonDown (0)) {
			Vector3 mousPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (mousPos, mousPos);
						
			if(hit.collider != null){
				// Names are matched by substring in this order, so the first branch whose text
				// appears in the collider's name wins.
				if (hit.collider.gameObject.name.Contains ("heart_btn")) {
					//reward heart popup open
					heartNormal.SetActive (false);
					heartDim.SetActive (true);
					progress_02.SetActive (false);
					progress_02_dim.SetActive (true);
					alramTime -=1;
				}else if (hit.collider.gameObject.name.Contains ("coins_btn")) {
					Debug.Log ("coins");
					// reward koin popup open
					conisDim.SetActive (true);
					coinsNormal.SetActive (false);
					progress_03.SetActive (false);
					progress_03_dim.SetActive (true);
					alramTime -=1;
				}else if (hit.collider.gameObject.name.Contains ("Btn_back")) {
					//popup close
					scrollBox.SetActive (false);
					//common panel on
					Holoville.HOTween.HOTween.To(panneAlpha, 1f, new Holoville.HOTween.TweenParms().Prop("alpha", 1f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
					//PopUp Close fadeout
					Holoville.HOTween.HOTween.To(popUpAlpha, 0.5f, new Holoville.HOTween.TweenParms().Prop("alpha", 0f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));

					// PopupClose runs 1 s later, after the 0.5 s fade-out has finished, so the
					// popup is seen fading before it is deactivated.
					Invoke("PopupClose", 1f);
				}else if (hit.collider.gameObject.name.Contains ("menu04_achivement")) {
					//massage btn for popup.
					scrollBox.SetActive (true);
					Popup.SetActive (true);	
					// popup fade in
					Holoville.HOTween.HOTween.To(popUpAlpha, 0.8f, new Holoville.HOTween.TweenParms().Prop("alpha", 1f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
					//common panel off
					Holoville.HOTween.HOTween.To(panneAlpha, 0.6f, new Holoville.HOTween.TweenParms().Prop("alpha", 0f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
				}
			}

			//alram image out after click
			if (alramTime == 1) {
				alramImageOut.GetComponent<UISprite>().spriteName = "achivement_alram_01@sprite";
			} else if (alramTime == 0) {
				Object.DestroyObject(alramImageOut);
			}
		}
	}

	void PopupClose(){
		Popup.SetActive (false);
	}
}
