/*
 * Builds small scenes by hand for the UI scripts and plays them with clicks and frames from the
 * engine stub. It checks what the scripts do to objects, alphas, colours, scales, sliders and the
 * time scale. Scene places a camera, colliders for the buttons and the script with its GameObject
 * fields filled. Click turns a button index into a point on that button and plays the one frame in
 * which the press is seen. PlayRewards runs the shared open, take-rewards and back sequence of the
 * two reward popups.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UITests : Fresh {
	// As a scene would: a camera, the buttons in a row two units apart, the script with each GameObject field wired to an object of that name.
	static T Scene<T> (params string[] buttons) where T : MonoBehaviour, new() {
		new GameObject("Main Camera").AddComponent<Camera>();
		for (int i = 0; i < buttons.Length; i++) {
			// Colliders default to a size of 1, so a click at x = 2i is within half a unit of
			// button i only. For example, Click(5) at x = 10 misses buttons at 0, 2, 4 and 6.
			new GameObject(buttons[i]).AddComponent<Collider2D>().transform.position = new Vector3(i * 2, 0, 0);
		}
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		// GetFields returns public instance fields, so only public GameObject fields get objects;
		// tests add any components those objects need.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject))) {
			field.SetValue(script, new GameObject(field.Name));
		}
		return script;
	}

	static void Click (int button) {
		// The stub moves the point into mousePosition at the start of the next frame and reports
		// the button as down for that frame only.
		Input.Click(new Vector3(button * 2, 0, 0));
		Engine.Frame();
	}

	// Opens the popup (button 0), takes the heart (1) and coins (2) rewards, then goes back (3).
	static void PlayRewards (GameObject popup, GameObject panel, GameObject scrollBox, Action afterHeart, Action afterCoins) {
		AnimatedAlpha popupAlpha = popup.AddComponent<AnimatedAlpha>();
		AnimatedAlpha panelAlpha = panel.AddComponent<AnimatedAlpha>();
		// The panel starts visible and the popup, at the default 0, hidden; opening must swap the
		// two alphas.
		panelAlpha.alpha = 1;
		popup.SetActive(false);
		scrollBox.SetActive(false);
		Click(0);
		// At a time scale of 1, each frame is 1/60 s of game time, so 60 frames give the opening a
		// full second.
		Frames(60);
		Assert.True(scrollBox.activeSelf && popup.activeSelf);
		Assert.Equal(1, popupAlpha.alpha);
		Assert.Equal(0, panelAlpha.alpha);
		Click(1);
		afterHeart();
		Click(2);
		afterCoins();
		Click(3);
		// The popup must still be active after 50 frames and gone by 70, so its closing fade ends
		// in between.
		Frames(50);
		Assert.False(scrollBox.activeSelf);
		Assert.True(popup.activeSelf);
		Frames(20);
		Assert.False(popup.activeSelf);
		Assert.Equal(0, popupAlpha.alpha);
		Assert.Equal(1, panelAlpha.alpha);
	}

	[Fact]
	public void LoadTitleRestartsTimeAndLoadPlayLoadsPlay () {
		// Time starts stopped, so LoadTitle has to set the time scale back to 1.
		Time.timeScale = 0;
		// A zero delay is due in the same frame, since the due time equals Engine.time even when
		// deltaTime is 0. The load then happens later in that frame. No builder is registered for
		// 01_Title or 02_Play, so loading them only destroys the objects and sets loadedLevelName.
		new GameObject("buttons").AddComponent<LoadLevel>().Invoke("LoadTitle", 0);
		Engine.Frame();
		Assert.Equal("01_Title", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// The first buttons object was destroyed by the load, so a new one is made.
		new GameObject("buttons").AddComponent<LoadLevel>().Invoke("LoadPlay", 0);
		Engine.Frame();
		Assert.Equal("02_Play", Application.loadedLevelName);
	}

	[Fact]
	public void AchievementPopupGivesRewardsAndIgnoresClicksOnNothing () {
		Achivement achievement = Scene<Achivement>("menu04_achivement", "heart_btn", "coins_btn", "Btn_back");
		UISprite alarm = achievement.alramImageOut.AddComponent<UISprite>();
		// This click lands on no collider, so nothing may change.
		Click(5);
		Assert.True(achievement.heartNormal.activeSelf);
		Assert.Null(alarm.spriteName);
		PlayRewards(achievement.Popup, achievement.onoffPaner, achievement.scrollBox, () => {
			Assert.False(achievement.heartNormal.activeSelf || achievement.progress_02.activeSelf);
			Assert.True(achievement.heartDim.activeSelf && achievement.progress_02_dim.activeSelf);
			Assert.Equal("achivement_alram_01@sprite", alarm.spriteName);
		}, () => {
			Assert.False(achievement.coinsNormal.activeSelf || achievement.progress_03.activeSelf);
			Assert.True(achievement.conisDim.activeSelf && achievement.progress_03_dim.activeSelf);
			// The implicit bool ignores activeSelf and is false only when an object is null or
			// destroyed, so the alarm must be destroyed, not just hidden.
			Assert.False(achievement.alramImageOut);
		});
	}

	[Fact]
	public void MessagesPopupGivesRewards () {
		Messages messages = Scene<Messages>("menu03_message", "heart_normal", "conis_normal", "button_back");
		UISprite alarmIn = messages.alramImageIn.AddComponent<UISprite>();
		UISprite alarmOut = messages.alramImageOut.AddComponent<UISprite>();
		PlayRewards(messages.Popup, messages.onoffPaner, messages.scrollBox, () => {
			Assert.False(messages.heartNormal.activeSelf || messages.list01Normal.activeSelf);
			Assert.True(messages.heartDim.activeSelf && messages.list01Dim.activeSelf);
			Assert.Equal("count_01@sprite", alarmIn.spriteName);
			Assert.Equal("message_alram_01@sprite", alarmOut.spriteName);
		}, () => {
			Assert.False(messages.coinsNormal.activeSelf || messages.list02Normal.activeSelf);
			Assert.True(messages.conisDim.activeSelf && messages.list02Dim.activeSelf);
			Assert.False(messages.alramImageIn || messages.alramImageOut);
		});
	}

	[Fact]
	public void PauseFadesInThenStopsTimeAndCloseRestartsIt () {
		ButtonPause pause = Scene<ButtonPause>();
		UISprite fade = pause.fadeImage.AddComponent<UISprite>();
		pause.popUp.SetActive(false);
		// One frame runs Awake and Start before the popup is opened.
		Engine.Frame();
		pause.PopupOpen();
		Assert.True(pause.popUp.activeSelf);
		// After 6 frames time is still running, and by 16 the fade is fully white and time has
		// stopped, so the fade finishes before the pause.
		Frames(6);
		Assert.Equal(1, Time.timeScale);
		Frames(10);
		Assert.Equal(new Color(1, 1, 1, 1), fade.color);
		Assert.Equal(0, Time.timeScale);
		pause.PopupClose();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.popUp.activeSelf);
		// With time running again, each frame advances game time by 1/60 s, so 15 frames give the
		// fade-out a quarter second.
		Frames(15);
		Assert.Equal(new Color(0, 0, 0, 0), fade.color);
	}

	[Fact]
	public void PopupOpensAndCloses () {
		PopupManager popup = Scene<PopupManager>();
		UISprite box = popup.containBox.AddComponent<UISprite>();
		popup.containBox.SetActive(false);
		// Scale 0 means the opening scale-in starts from nothing.
		popup.popUp.transform.localScale = new Vector3(0, 0, 0);
		Engine.Frame();
		popup.PopupOpen();
		Assert.True(popup.containBox.activeSelf);
		Frames(15);
		Assert.Equal(new Color(1, 1, 1, 1), box.color);
		Assert.Equal(new Vector3(1, 1, 1), popup.popUp.transform.localScale);
		popup.PopupClose();
		Assert.False(popup.containBox.activeSelf);
		Frames(15);
		Assert.Equal(new Color(0, 0, 0, 0), box.color);
		Assert.Equal(new Vector3(0, 0, 0), popup.popUp.transform.localScale);
	}

	[Fact]
	public void EndEffectScalesInAndSpins () {
		FxParticle fx = Scene<FxParticle>();
		fx.endPopup.transform.localScale = fx.fxEffect.transform.localScale = new Vector3(0, 0, 0);
		// After 26 frames the end popup is at full size while the effect is still partway, so the
		// effect scales more slowly.
		Frames(26);
		Assert.Equal(new Vector3(1, 1, 1), fx.endPopup.transform.localScale);
		Assert.InRange(fx.fxEffect.transform.localScale.x, 0.1f, 0.9f);
		Frames(160);
		Assert.Equal(new Vector3(1, 1, 1), fx.fxEffect.transform.localScale);
		// The effect turns at -50 degrees per second for all 186 frames: -50 × 186 / 60 = -155
		// degrees, checked to two places.
		Assert.Equal(-50 * 186 / 60f, fx.fxEffect.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void ProgressBarsClimbAndFallAgainAndAgain () {
		ProgressManager progress = Scene<ProgressManager>();
		UISlider[] sliders = new[] { progress.greenBar, progress.yellowBar, progress.redBar, progress.orangeBar, progress.loadingBar }.Select(bar => bar.AddComponent<UISlider>()).ToArray();
		// Full, as a scene's sliders start.
		foreach (UISlider slider in sliders) {
			slider.value = 1;
		}
		int[] tops = new int[5], bottoms = new int[5];
		// 660 frames are 11 seconds. A top or bottom is counted only when a bar reaches exactly 1
		// or 0.01 after holding another value the frame before, so a bar resting there counts
		// once.
		for (int frame = 0; frame < 660; frame++) {
			float[] before = sliders.Select(slider => slider.value).ToArray();
			Engine.Frame();
			for (int i = 0; i < 5; i++) {
				tops[i] += sliders[i].value == 1 && before[i] != 1 ? 1 : 0;
				bottoms[i] += sliders[i].value == 0.01f && before[i] != 0.01f ? 1 : 0;
			}
		}
		// Each bar must reach the top at least once and the bottom at least twice, which shows it
		// keeps cycling.
		Assert.All(tops, count => Assert.True(count >= 1));
		Assert.All(bottoms, count => Assert.True(count >= 2));
	}
}
