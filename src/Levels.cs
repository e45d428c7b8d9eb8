using UnityEngine;

/// <summary>
/// Per-level settings, indexed from 0: lInfo[n-1] holds level n's target, time and start spot.
/// </summary>
public class Levels : MonoBehaviour {

	public LevelInfo[] lInfo;
}

[System.Serializable]
public class LevelInfo {
	public int targetScore;
	public int timeLimit;
	public GameObject randomPoistion;
}
