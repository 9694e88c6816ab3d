/*
 * Stores the game mode list and the review and about links; Start publishes the Google review link
 * through static ReviewURL.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class GameModesInfo
{
	public string modeName;
	public GameMode gameMode;

	public int modeIndex;
	public bool isActive;
}

public class GameInfo : Singleton<GameInfo>
{
	public List<GameModesInfo> gameModesInfo;
   [SerializeField] string ReviewURL_Google;
   [SerializeField] string ReviewURL_iOS;
    public static string ReviewURL;
	public string AboutURL;

    void Start()
	{
		// Until this Start runs, ReviewURL keeps its default null.
		ReviewURL = ReviewURL_Google;
	}
}
