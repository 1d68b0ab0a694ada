using UnityEngine;

// Holds the latest debug message that the scripts stream.
public class DebugStreamer {
	public static string message;
}
