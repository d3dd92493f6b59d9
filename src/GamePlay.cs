using UnityEngine;

public enum Version
{
	Free,
	Full
}

/// <summary>
/// What the build sets: the store version and whether it is the free or the full game.
/// </summary>
public static class GamePlay
{
	public static OtherVersion otherversion = OtherVersion.normal;

	public static Version version = Version.Full;
}
