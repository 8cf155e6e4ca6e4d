using UnityEngine;

public class Spawner : MonoBehaviour
{
    [SerializeField] private int spawnCountLimit;

    int spawnCount = 0;

    [SerializeField] private Planet planet; // The planet we are spawning on.

    [SerializeField] private GameObject enemyToSpawn;

    [SerializeField] private int ratio; // The ratio what this spawner should occupy.

    [SerializeField] private int interval; // Delay between spawning enteties.

    private float timeLeft;

    private void Start()
    {
        // The first spawn comes no earlier than interval seconds after Start.
        timeLeft = interval;
    }

    private void Update()
    {
        timeLeft -= Time.deltaTime;
        // Once the timer runs out, a spawn is retried every frame until LevelHandler.trySpawn
        // allows it. Only then does the timer reset.
        if (timeLeft < 0)
        {
            if (LevelHandler.trySpawn())
            {
                EntityMove enemy = enemyToSpawn.GetComponent<EntityMove>();
                // Set on the prefab before cloning, so the new enemy carries the same planet.
                enemy.attatchedPlanet = planet;
                Instantiate(enemy);

                timeLeft = interval;
            }
        }
    }
}
