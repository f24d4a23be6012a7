using UnityEngine;

public class FxParticle : MonoBehaviour {

	public GameObject endPopup;
	public GameObject fxEffect;
	/// <summary>
	/// Degrees per second. Update negates it, so the effect spins clockwise about Z.
	/// </summary>
	private float fxSpeed = 50.0f;

	// Use this for initialization
	void Start () {
		//Fx Animation
		iTween.ScaleTo(fxEffect,iTween.Hash("x",1f,"y",1f,"z",1f,"time",3f));
		iTween.ScaleTo(endPopup,iTween.Hash("x",1f,"y",1f,"z",1f,"time",0.4f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	// Update is called once per frame
	void Update () {
		fxEffect.transform.Rotate (0, 0, -1 * Time.deltaTime * fxSpeed);
	}
}
