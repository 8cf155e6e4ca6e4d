using UnityEngine;

/// <summary>
/// Counts spawns and deaths for the current level; the static fields carry over between scene
/// loads until resetLevel starts the count anew.
/// </summary>
public static class LevelHandler
{
    private static int currentlySpawned = 0;

    private static int spawnGoal = 10;
    static int currentlyAlive = 0;

    public static bool trySpawn()
    {
        // With spawnGoal 10, the eleventh call returns false and nothing is counted.
        if (currentlySpawned < spawnGoal)
        {
            currentlySpawned++;
            currentlyAlive++;
            Debug.Log("tried spawn and: trueeee");
            return true;
        }

        return false;
    }

    public static bool notifyDeath()
    {
        currentlyAlive--;
        return levelDone();
    }

    /// <summary>
    /// True only once every planned enemy has spawned and none are left alive.
    /// </summary>
    public static bool levelDone()
    {
        if (spawnGoal <= currentlySpawned &&  currentlyAlive <= 0)
        {
            return true;
        }
        return false;
    }

    public static void resetLevel()
    {
        currentlySpawned = 0;
        currentlyAlive = 0;
    }
}
