/*
 * Shared game-wide values: gravity is the fall speed EntityMove applies per second, and
 * garageSceneName is the scene PlayerMove loads after a finished level.
 */
using UnityEngine;

public static class Constants
{
    public static AudioSource _audioSource;
    public static float gravity = 9.82f;
    public static float volume = 0.5f;
    public static string garageSceneName = "GarageMode";
}
