/*
 * Writes to Unity's debug log, tagged messages as "tag: message" and untagged ones as given, at
 * log, warning or error level.
 */
using UnityEngine;

public static class Logger {

	public static void Log(string tag, string message) {
		Debug.Log(tag + ": " + message);
	}

	public static void Log(string message) {
		Debug.Log(message);
	}

	public static void LogWarning(string tag, string message) {
		Debug.LogWarning(tag + ": " + message);
	}

	public static void LogError(string tag, string message) {
		Debug.LogError(tag + ": " + message);
	}
}
