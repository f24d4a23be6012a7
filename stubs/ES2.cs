// Stand-in for Easy Save 2: each key is kept in a file of its own under Application.persistentDataPath.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2 {
	static string PathOf (string key) {
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(Application.persistentDataPath, key);
	}

	public static bool Exists (string key) {
		return File.Exists(PathOf(key));
	}
	public static T Load<T> (string key) {
		return (T)Convert.ChangeType(File.ReadAllText(PathOf(key)), typeof(T), CultureInfo.InvariantCulture);
	}
	public static void Save<T> (T value, string key) {
		File.WriteAllText(PathOf(key), Convert.ToString(value, CultureInfo.InvariantCulture));
	}
}
