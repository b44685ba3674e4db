using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends each finished game's results to analytics.
/// </summary>
public class AnalyticsManager : MonoBehaviour {

    public void ReportGameResults(int score, int wave, int time) {
        Analytics.CustomEvent("gameResults", new Dictionary<string, object> {
            { "score", score },
            { "wave", wave },
            { "time", time }
        });
    }
}
