/*
 * One lazily made GameManager holds the level and its open objectives; TaskComplete counts one
 * down and logs task complete or level complete.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager _instance;
	public int CurrentLevel;
	public int Objectives; // still to do

	public static GameManager Instance
	{
		get { return _instance ?? (_instance = new GameManager()); }
	}

	public void TaskComplete()
	{
		Objectives--;
		Debug.Log(Objectives > 0 ? "task complete" : "level complete");
	}
}
