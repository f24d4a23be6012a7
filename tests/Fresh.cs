using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run: no objects, the example's levels, an empty save folder, new billing and ad services, English.
public class Fresh {
	protected StringWriter log = new StringWriter();

	public Fresh () {
		Engine.Reset();
		Levels.Register();
		// Each test gets a new folder, so keys saved by other tests are never read.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "PrincessFishTests", Guid.NewGuid().ToString());
		UM_InAppPurchaseManager.instance = new UM_InAppPurchaseManager();
		UM_AdManager.instance = new UM_AdManager();
		// systemLanguage follows the UI culture, so English is fixed for the tests that expect
		// English texts.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Console.SetOut(log);
	}

	protected static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}
}
