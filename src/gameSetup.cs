using UnityEngine;

/// <summary>
/// Carries the records and the last game's results between scenes. The records are loaded from
/// PlayerPrefs on the title scene, under the keys that ResultsScreen_Controller saves them with.
/// </summary>
public class gameSetup : MonoBehaviour {
    /// <summary>
    /// Records
    /// </summary>
    public static int gameRecordScore;
    public static int gameRecordWave;
    public static float gameRecordTime;

    /// <summary>
    /// Last Game
    /// </summary>
    public static int gameFinalScore;
    public static int gameFinalWave;
    public static float gameFinalTime;

    // Leaderboards are only sent to this portal.
    public static string targetPortal = "gamejolt";

    void Awake() {
        gameRecordScore = PlayerPrefs.GetInt("RecordScore");
        gameRecordWave = PlayerPrefs.GetInt("RecordWave");
        gameRecordTime = PlayerPrefs.GetFloat("RecordTime");
    }
}
