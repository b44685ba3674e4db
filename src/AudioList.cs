using UnityEngine;

/// <summary>
/// The clips the scripts play, looked up on the object tagged SoundManager.
/// </summary>
public class AudioList : MonoBehaviour {
    public AudioClip clipMissileFire;
    // One is picked at random for each player explosion.
    public AudioClip[] clipMissileExplosion;
    public AudioClip clipEnemyDeath;
    public AudioClip clipMoonDeathExplosion;
    public AudioClip clipPlanetDeathExplosion;
    public AudioClip clipResultsUISlide;
    public AudioClip clipResultsScoreBonus;
    public AudioClip clipResultsMoonStampPositive;
    public AudioClip clipResultsMoonStampNegative;
}
