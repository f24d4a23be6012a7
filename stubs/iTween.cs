// Stand-in for iTween: scales an object's transform to a size over game time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeInElastic }

	Vector3 from, to;
	float time, elapsed;
	EaseType ease;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		// Reads only x, y, z, time and easetype from the hash; iTween's other keys are not read.
		tween.to = new Vector3((float)args["x"], (float)args["y"], (float)args["z"]);
		tween.time = (float)args["time"];
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1);
		float e = t;
		if (ease == EaseType.easeOutBack) {
			e = (t - 1) * (t - 1) * (2.70158f * (t - 1) + 1.70158f) + 1;
		} else if (ease == EaseType.easeInElastic && t > 0) {
			e = -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3));
		}
		transform.localScale = t == 1 ? to : new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
		if (t == 1) {
			DestroyObject(this);
		}
	}
}
