/*
 * Fills the engine stub's level table with a builder for each level. Loading gets a sprite and a
 * LoadingScript; Game gets named plain objects, labels, sprites, a submarine renderer, a camera
 * and the Overlord with GameScript. Engine.Frame runs a builder in the frame its level loads, and
 * the scripts added there run Awake and Start on the next frame.
 */
using UnityEngine;

// The host's part: the objects that the Loading and Game levels hold.
public static class Levels {
	public static void Register () {
		Application.levels["Loading"] = () => {
			GameObject loading = new GameObject("loading");
			loading.AddComponent<UISprite>();
			loading.AddComponent<LoadingScript>();
		};
		Application.levels["Game"] = () => {
			foreach (string name in new[] { "black", "penguin", "Infopopup", "pause", "btn_play", "btn_replay", "Endpopup", "fx_effect", "Settings", "btn_settings", "btn_restore", "01_home" }) {
				new GameObject(name);
			}
			foreach (string name in new[] { "Label - Score", "Label - End Score", "Label - Best Score", "Label - Highscore", "Label - Info Text", "Label - Score Text" }) {
				new GameObject(name).AddComponent<UILabel>();
			}
			foreach (string name in new[] { "title", "btn_start", "btn_more", "btn_noads", "restore_cover", "03_play", "info 1", "settings_bg" }) {
				new GameObject(name).AddComponent<UISprite>();
			}
			new GameObject("Submarine").AddComponent<SpriteRenderer>();
			GameObject camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			// Starts out playing, so that a later Stop shows in isPlaying.
			camera.AddComponent<AudioSource>().isPlaying = true;
			GameObject overlord = new GameObject("Overlord");
			overlord.AddComponent<AudioSource>();
			overlord.AddComponent<GameScript>().EndSound = new AudioClip();
		};
	}
}
