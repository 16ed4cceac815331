/*
 * Holds the shared progress flags as static properties that every script reads and writes
 * directly. Nothing resets them except assignment. SaveGame writes part of them to PlayerPrefs as
 * 0 or 1 ints, and MainScript.Start reads those keys back.
 */
using UnityEngine;

public static class GameData {
	
	/// <summary>
	/// Static fields outlive a scene reload. MainScript.Start overwrites the saved flags from
	/// PlayerPrefs, but it clears GameStarted by hand before reloading.
	/// </summary>
	private static bool gameStarted;
	private static bool modernMode;
	private static bool recentMode;
	//0 = playing, 1 = paused, 2 = footnotes
	private static short state;
	/// <summary>
	/// Set true on floor contact and false on a jump or Bounce hit; PlayerScript halves movement
	/// force while it is false.
	/// </summary>
	private static bool canJump;
	private static bool gotGPU;
	private static bool placedGPU;
	/// <summary>
	/// Set when the football enters a Goal trigger; it lets the CPU fall into reach.
	/// </summary>
	private static bool goal;
	private static bool gotCPU;
	private static bool placedCPU;
	private static bool inColor;
	/// <summary>
	/// Set at the save block; it lets the NVRAM fall into reach.
	/// </summary>
	private static bool gameSaved;
	private static bool gotNVRAM;
	private static bool placedNVRAM;
	private static bool gotCDDrive;
	private static bool placedCDDrive;
	private static bool gameOver;

	public static bool GameStarted
	{
		get {return gameStarted;}
		set {gameStarted = value;}
	}

	public static bool ModernMode
	{
		get {return modernMode;}
		set {modernMode = value;}
	}

	public static bool RecentMode
	{
		get {return recentMode;}
		set {recentMode = value;}
	}

	public static short State
	{
		get {return state;}
		set {state = value;}
	}

	public static bool CanJump
	{
		get {return canJump;}
		set {canJump = value;}
	}

	public static bool GotGPU
	{
		get {return gotGPU;}
		set {gotGPU = value;}
	}

	public static bool PlacedGPU
	{
		get {return placedGPU;}
		set {placedGPU = value;}
	}

	public static bool Goal
	{
		get {return goal;}
		set {goal = value;}
	}

	public static bool GotCPU
	{
		get {return gotCPU;}
		set {gotCPU = value;}
	}

	public static bool PlacedCPU
	{
		get {return placedCPU;}
		set {placedCPU = value;}
	}

	public static bool InColor
	{
		get {return inColor;}
		set {inColor = value;}
	}

	public static bool GameSaved
	{
		get {return gameSaved;}
		set {gameSaved = value;}
	}

	public static bool GotNVRAM
	{
		get {return gotNVRAM;}
		set {gotNVRAM = value;}
	}

	public static bool PlacedNVRAM
	{
		get {return placedNVRAM;}
		set {placedNVRAM = value;}
	}

	public static bool GotCDDrive
	{
		get {return gotCDDrive;}
		set {gotCDDrive = value;}
	}

	public static bool PlacedCDDrive
	{
		get {return placedCDDrive;}
		set {placedCDDrive = value;}
	}

	public static bool GameOver
	{
		get {return gameOver;}
		set {gameOver = value;}
	}

	/// <summary>
	/// Each got key is written from its placed flag, so a part picked up but not yet placed is
	/// saved as never taken. State, CanJump, GameOver, GameStarted and both mode flags are not
	/// saved.
	/// </summary>
	public static void SaveGame(){
		if(placedGPU)
		{
			PlayerPrefs.SetInt("gotGPU", 1);
			PlayerPrefs.SetInt("placedGPU", 1);
		}
		else
		{
			PlayerPrefs.SetInt("gotGPU", 0);
			PlayerPrefs.SetInt("placedGPU", 0);
		}

		if(inColor)
		{
			PlayerPrefs.SetInt("inColor", 1);
		}
		else
		{
			PlayerPrefs.SetInt("inColor", 0);
		}

		if(goal)
		{
			PlayerPrefs.SetInt("goal", 1);
		}
		else
		{
			PlayerPrefs.SetInt("goal", 0);
		}

		if(placedCPU)
		{
			PlayerPrefs.SetInt("gotCPU", 1);
			PlayerPrefs.SetInt("placedCPU", 1);
		}
		else
		{
			PlayerPrefs.SetInt("gotCPU", 0);
			PlayerPrefs.SetInt("placedCPU", 0);
		}

		if(gameSaved)
		{
			PlayerPrefs.SetInt("gameSaved", 1);
		}
		else
		{
			PlayerPrefs.SetInt("gameSaved", 0);
		}

		if(placedNVRAM)
		{
			PlayerPrefs.SetInt("gotNVRAM", 1);
			PlayerPrefs.SetInt("placedNVRAM", 1);
		}
		else
		{
			PlayerPrefs.SetInt("gotNVRAM", 0);
			PlayerPrefs.SetInt("placedNVRAM", 0);
		}

		if(placedCDDrive)
		{
			PlayerPrefs.SetInt("gotCDDrive", 1);
			PlayerPrefs.SetInt("placedCDDrive", 1);
		}
		else
		{
			PlayerPrefs.SetInt("gotCDDrive", 0);
			PlayerPrefs.SetInt("placedCDDrive", 0);
		}
	}
}
