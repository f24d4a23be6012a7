// Stand-in for NGUI's widgets: they hold what the scripts set; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color;
}

public class UILabel : MonoBehaviour {
	public string text;
	public int fontSize;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class AnimatedAlpha : MonoBehaviour {
	public float alpha;
}
