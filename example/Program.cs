using UnityEngine;

// Plays the Loading level until the Game level has started: GameScript's Start stops time on the title.
Levels.Register();
Application.LoadLevel("Loading");
// The 60-frame cap ends the run even if time never stops.
for (int frame = 0; frame < 60 && Time.timeScale != 0; frame++) {
	Engine.Frame();
}
