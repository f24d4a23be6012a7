using UnityEngine;

/// <summary>
/// Message popup input. The button hit is chosen by a substring of the collider's object name, so
/// renaming scene objects changes which branch runs.
/// </summary>
public class Messages : MonoBehaviour {
	//message progress imgae normal vs dim
	public GameObject heartDim;
	public GameObject conisDim;

	public GameObject heartNormal;
	public GameObject coinsNormal;

	public GameObject list01Dim;
	public GameObject list01Normal;

	public GameObject list02Dim;
	public GameObject list02Normal;

	public GameObject Popup;
	public GameObject onoffPaner;
	public GameObject alramImageIn;
	public GameObject alramImageOut;

	public GameObject scrollBox;

	AnimatedAlpha popUpAlpha;
	AnimatedAlpha panneAlpha;

	/// <summary>
	/// Counts the two unread rewards down. At 1 both badge sprites change; at 0 both badges are
	/// destroyed.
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
				if (hit.collider.gameObject.name.Contains ("heart_normal")) {
					//reward heart popup open
					heartNormal.SetActive (false);
					heartDim.SetActive (true);
					list01Normal.SetActive (false);
					list01Dim.SetActive (true);
					alramTime -=1;
				}else if (hit.collider.gameObject.name.Contains ("conis_normal")) {
					// reward koin popup open
					conisDim.SetActive (true);
					coinsNormal.SetActive (false);
					list02Dim.SetActive (true);
					list02Normal.SetActive (false);
					alramTime -=1;
				}else if (hit.collider.gameObject.name.Contains ("button_back")) {
					//popup close
					scrollBox.SetActive (false);
					//common panel on
					Holoville.HOTween.HOTween.To(panneAlpha, 1f, new Holoville.HOTween.TweenParms().Prop("alpha", 1f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
					//PopUp Close fadeout
					Holoville.HOTween.HOTween.To(popUpAlpha, 0.5f, new Holoville.HOTween.TweenParms().Prop("alpha", 0f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));

					// Waits 1 s, longer than the 0.5 s fade-out, so the popup disappears only
					// after it has faded.
					Invoke("PopupClose", 1f);
				}else if (hit.collider.gameObject.name.Contains ("menu03_message")) {
					//massage btn for popup.
					scrollBox.SetActive (true);
					// Activated before the fade-in so the tween is visible.
					Popup.SetActive (true);	
					// popup fade in
					Holoville.HOTween.HOTween.To(popUpAlpha, 0.8f, new Holoville.HOTween.TweenParms().Prop("alpha", 1f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
					//common panel off
					Holoville.HOTween.HOTween.To(panneAlpha, 0.6f, new Holoville.HOTween.TweenParms().Prop("alpha", 0f).Ease(Holoville.HOTween.EaseType.EaseInOutCubic));
				}
			}

			//alram image out after click
			if (alramTime == 1) {
				// The inner count sprite and the outer badge are swapped together so they stay in
				// step.
				alramImageIn.GetComponent<UISprite>().spriteName = "count_01@sprite";
				alramImageOut.GetComponent<UISprite>().spriteName = "message_alram_01@sprite";
			} else if (alramTime == 0) {
				Object.DestroyObject(alramImageIn);
				Object.DestroyObject(alramImageOut);
			}
		}
	}

	void PopupClose(){
		Popup.SetActive (false);
	}
}
