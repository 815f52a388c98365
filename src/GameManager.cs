using System;

/// <summary>
/// The game's state that lasts across scenes. Nothing saves it.
/// </summary>
[Serializable]
public class GameManager
{
	/// <summary>
	/// The scene that the "loading" scene opens next.
	/// </summary>
	public static string levelToLoad;

	/// <summary>
	/// The level picked on the level-select screen.
	/// </summary>
	public static int levelCount = 1;

	/// <summary>
	/// The level being played; 31, past the last level, goes to EndGame.
	/// </summary>
	public static int currentLevel;

	/// <summary>
	/// One value a level, read at level - 1: 0 is locked, above 0 unlocked with that many stars.
	/// </summary>
	public static int[] level = new int[30];

	/// <summary>
	/// One score a level, read at level - 1.
	/// </summary>
	public static int[] score = new int[30];

	static GameManager()
	{
		level[0] = 1;
	}
}
