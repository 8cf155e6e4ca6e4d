/*
 * Runs the Planet scene frame by frame through Play.Line. A line such as "Fire1 *50" holds an
 * input for that many frames, and an empty line advances one frame. The tests check positions,
 * angles, health and counts read from the scene, often through private fields by reflection.
 * Angles are compared with Game.Turn so that 359 and 1 degrees count as 2 apart. Arrive narrows
 * spawning to a single walker and waits until it has picked a house.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlanetTests
{
    [Fact]
    public void PlayerLandsTurnsWithThePlanetAndMovesAtMoveSpeed()
    {
        Game.Planet(plain: true);
        Play.Line("*50");
        var player = Game.Find<PlayerMove>();
        // After fifty frames the player rests six units from the planet's centre.
        Assert.Equal(6f, Vector3.Distance(player.transform.position, Vector3.zero), 3);
        float before = (float)Game.Get(player, "moveRotation");
        Play.Line("*10");
        // With no input, the rotation drifts 0.2 degrees a frame with the planet's spin.
        Assert.Equal(2f, (float)Game.Get(player, "moveRotation") - before, 3);
        Play.Line("Horizontal=1 *10");
        float speed = Game.Find<ChassieStats>().moveSpeed;
        // With input added, the expected change is 2 + (10 − speed) × 0.2. A speed of 50 gives 2 −
        // 8 = −6 degrees over the ten frames.
        Assert.Equal(2f + (10 - speed) * 0.2f, (float)Game.Get(player, "moveRotation") - before, 3);
    }

    [Fact]
    public void JigglyPlayerWobblesWithinFiftyAndAimsWithTheWobble()
    {
        Game.Planet();
        Play.Line("Horizontal=1 *100");
        var jiggly = Game.Find<JigglyPlayer>();
        // Under steady input the wobble builds to between 40 and 50.
        Assert.InRange(jiggly.jiggleValue, 40, 50);
        // The angle is set in Move, before the frame's 0.2 degrees of spin.
        Assert.Equal(jiggly.jiggleValue + (float)Game.Get(jiggly, "moveRotation") - 90.2f, jiggly.shootingAngle, 3);
        Assert.Equal(jiggly.jiggleValue, GameObject.FindGameObjectWithTag("jiggly").transform.localRotation.eulerAngles.z, 2);
    }

    [Fact]
    public void StartGunFiresOncePerCooldownUntilItsButtonIsEmpty()
    {
        Game.Planet();
        Play.Line("Fire1 *50");
        // Fifty frames of fire give five bullets. Once buttonName is empty no further shot fires,
        // and 250 idle frames clear every bullet.
        Assert.Equal(5, Game.Count("Bullet(Clone)"));
        Game.Find<AbilityGun>().buttonName = "";
        Play.Line("Fire1 *50");
        Assert.Equal(5, Game.Count("Bullet(Clone)"));
        Play.Line("*250");
        Assert.Equal(0, Game.Count("Bullet(Clone)"));
    }

    [Fact]
    public void PlayerBulletsHitEnemiesOnlyEnemyBulletsHitHousesAndThePlanetStopsBoth()
    {
        Game.Planet();
        Play.Line("*155");
        var enemy = Game.Find<Enemy>();
        var home = Game.Find<Home>();
        var bullet = (GameObject)Game.Get(Game.Find<AbilityGun>(), "bullet");
        var dreggo = (GameObject)Game.Get(Game.All<Spawner>()[1], "enemyToSpawn");
        var kleggo = (GameObject)Game.Get(dreggo.GetComponent<Dreggo>(), "kleggo");

        // Each kind of shot is placed both on the enemy and on the house. After one frame, only
        // the bullet on the enemy and the kleggo on the house have done damage, and only that
        // kleggo is gone.
        var shots = new[] { bullet, bullet, kleggo, kleggo }.Zip(new[] { enemy.transform, home.transform, enemy.transform, home.transform },
            (shot, at) => Object.Instantiate(shot, at.position, Quaternion.identity)).ToArray();
        Play.Line("");
        Assert.Equal(2, Game.Get(enemy, "health"));
        Assert.Equal(90, Game.Get(home, "health"));
        Assert.True(shots[0] != null && shots[1] != null && shots[2] != null && shots[3] == null);

        // A point five units below the centre lies inside the planet, and both kinds of shot
        // placed there are removed.
        shots = new[] { Object.Instantiate(bullet, new Vector3(0, -5, 0), Quaternion.identity), Object.Instantiate(kleggo, new Vector3(0, -5, 0), Quaternion.identity) };
        Play.Line("");
        Assert.True(shots[0] == null && shots[1] == null);
    }

    [Fact]
    public void SpawnersSpawnTenInAllOneAnIntervalAndAllWalkersHeadTheShorterWayToTheFront()
    {
        Game.Planet();
        Play.Line("*155");
        // The first walker is out by frame 155 and the second fifty frames later, and spawning
        // stops at ten.
        Assert.Single(Game.All<Enemy>());
        Play.Line("*50");
        Assert.Equal(2, Game.All<Enemy>().Count);
        Play.Line("*700");
        Assert.Equal(10, Game.All<Enemy>().Count);
        Play.Line("*300");
        Assert.Equal(10, Game.All<Enemy>().Count);

        // The front point past 360 degrees: the planet near a full turn.
        Game.Find<Planet>().transform.rotation = Quaternion.Euler(0, 0, 350);
        var prefabs = Game.All<Spawner>().Select(spawner => (GameObject)Game.Get(spawner, "enemyToSpawn"));
        // Twenty extra walkers of each prefab are added. If the front point is 440, a walker at 90
        // gives Game.Turn(90, 440) = −10, a gap of 10. Over two frames each gap may only shrink,
        // within 0.01.
        var walkers = prefabs.SelectMany(prefab => Enumerable.Range(0, 20).Select(i => Object.Instantiate(prefab))).ToList();
        Play.Line("");
        System.Func<GameObject, float> gap = walker => Mathf.Abs(Game.Turn(Game.Angle(walker.transform.position), Game.Find<Planet>().RotationDeg + 90));
        var before = walkers.Select(gap).ToList();
        Play.Line("*2");
        for (int i = 0; i < walkers.Count; i++) Assert.True(gap(walkers[i]) < before[i] + 0.01f, walkers[i].name);
    }

    // Only the named spawner runs, and it stops after its first enemy; then frames until that one has reached a house.
    static T Arrive<T>(int spawner) where T : HouseHunter
    {
        Game.Planet();
        var spawners = Game.All<Spawner>();
        // The other spawners are switched off. Once the first walker of type T appears, its own
        // spawner is switched off too, so only one walks.
        foreach (var other in spawners.Where((s, i) => i != spawner)) other.gameObject.SetActive(false);
        while (Game.All<T>().Count == 0) Play.Line("");
        spawners[spawner].gameObject.SetActive(false);
        var walker = Game.Find<T>();
        for (int i = 0; i < 1000 && Game.Get(walker, "target") == null; i++) Play.Line("");
        return walker;
    }

    [Fact]
    public void DruglasStopsAtAHouseAndHitsItForOneEachCoolDownAndTheHouseFlashes()
    {
        var druglas = Arrive<Druglas>(0);
        var home = (Home)Game.Get(druglas, "target");
        var sprite = home.GetComponent<SpriteRenderer>();
        System.Func<float> offset = () => Game.Turn(Game.Angle(home.transform.position), Game.Angle(druglas.transform.position));
        // rest is the signed angle from the house to Druglas while Druglas waits.
        float rest = offset();
        Play.Line("");
        Assert.Equal(99, Game.Get(home, "health"));
        Assert.Equal(Color.red, sprite.color);
        // The hit costs the house one health and turns it red, and Druglas is jolted five degrees.
        // Twenty frames restore the colour and Druglas's place, and the next hit comes within 31
        // frames more.
        Assert.Equal(5, Mathf.Abs(offset() - rest), 0.05f);
        Play.Line("*20");
        Assert.Equal(Color.white, sprite.color);
        Assert.Equal(rest, offset(), 0.05f);
        Play.Line("*31");
        Assert.Equal(98, Game.Get(home, "health"));
    }

    [Fact]
    public void DreggoFiresKleggosThatHitTheHouseForTen()
    {
        var dreggo = Arrive<Dreggo>(1);
        var home = (Home)Game.Get(dreggo, "target");
        Play.Line("*10");
        Assert.Equal(90, Game.Get(home, "health"));
        // Ten frames after arrival a kleggo has struck for ten and is gone; a hundred more frames
        // bring a second strike.
        Assert.Equal(0, Game.Count("Kleggo(Clone)"));
        Play.Line("*100");
        Assert.Equal(80, Game.Get(home, "health"));
    }

    [Fact]
    public void AlienPinsToTheFrontPointOnceItTouchesATrigger()
    {
        Game.Planet();
        while (Game.All<AlienMove>().Count == 0) Play.Line("");
        var alien = Game.Find<AlienMove>();
        var planet = Game.Find<Planet>();
        Play.Line("");
        // A player bullet placed on the alien is the trigger it touches.
        Object.Instantiate((GameObject)Game.Get(Game.Find<AbilityGun>(), "bullet"), alien.transform.position, Quaternion.identity);
        Play.Line("*2");
        Assert.Equal(0, Game.Turn(planet.RotationDeg + 90, Game.Angle(alien.transform.position)), 1);
        Play.Line("*50");
        // Fifty frames later the alien still sits at the front point, within a degree, though the
        // planet has turned.
        Assert.Equal(0, Game.Turn(planet.RotationDeg + 90, Game.Angle(alien.transform.position)), 1);
    }

    [Fact]
    public void HitEnemyFlashesAndDiesAtZeroHealth()
    {
        Game.Planet();
        Play.Line("*155");
        var enemy = Game.Find<Enemy>();
        var sprite = enemy.GetComponent<SpriteRenderer>();
        enemy.takeDamage(1);
        Assert.Equal(Color.red, sprite.color);
        // The flash alternates about every twenty-five frames: white by frame 26, red again by 51
        // and white by 76.
        Play.Line("*26");
        Assert.Equal(Color.white, sprite.color);
        Play.Line("*25");
        Assert.Equal(Color.red, sprite.color);
        Play.Line("*25");
        Assert.Equal(Color.white, sprite.color);
        // A further two damage makes three in all, and the enemy is destroyed within a frame.
        enemy.takeDamage(2);
        Play.Line("");
        Assert.True(enemy == null);
    }

    [Fact]
    public void LevelEndsWhenAllTenAreDeadAndAHouseThenLeadsToTheGarage()
    {
        Game.Planet();
        var bubble = ((GameObject)Game.Get(Game.Find<WantToGoHome>(), "speechBubble"));
        Play.Line("Horizontal=-1 *60");
        // While the level runs, walking left sixty frames and pressing up does nothing.
        Play.Line("Vertical=1");
        Assert.Equal("Planet", SceneManager.loadedScene);
        Play.Line("*800");
        // By 800 frames all ten walkers have spawned. Killing them ends the level, and the bubble
        // shows a frame later.
        foreach (var enemy in Game.All<Enemy>()) enemy.takeDamage(100);
        Assert.False(bubble.activeInHierarchy);
        Play.Line("");
        Assert.True(bubble.activeInHierarchy);
        Play.Line("Horizontal=1 *60");
        Play.Line("Vertical=1");
        Assert.Equal("Planet", SceneManager.loadedScene);
        // Only the spot to the left of the start leads to the garage; pressing up back at the
        // start does nothing.
        Play.Line("Horizontal=-1 *60");
        Play.Line("Vertical=1");
        Assert.Equal(Constants.garageSceneName, SceneManager.loadedScene);

        // The next level counts its walkers from zero.
        Game.Load("Planet");
        Play.Line("*155");
        Assert.Single(Game.All<Enemy>());
    }

    [Fact]
    public void LevelHandlerRefusesPastTheGoalAndIsDoneOnlyWhenAllHaveDied()
    {
        Game.Start();
        // Ten spawns are allowed and the eleventh is refused. Only the tenth death reports the
        // level done.
        for (int i = 0; i < 10; i++) Assert.True(LevelHandler.trySpawn());
        Assert.False(LevelHandler.trySpawn());
        for (int i = 0; i < 9; i++) Assert.False(LevelHandler.notifyDeath());
        Assert.True(LevelHandler.notifyDeath());
        Assert.True(LevelHandler.levelDone());
    }

    [Fact]
    public void TurretsFireDrawAndOrbit()
    {
        Game.Planet();
        Play.Line("*60");
        var rifle = (Rigidbody2D[])Game.Get(Game.Find<Battlerifle>(), "bullets");
        // After sixty frames one rifle bullet is out, at (-3, 9). ToString compares the positions
        // only to their printed precision.
        Assert.Equal(new Vector3(-3, 9, 0).ToString(), rifle[0].transform.position.ToString());
        Assert.Null(rifle[1]);

        var shotgun = Game.Find<Shotgun>();
        var spread = ((Rigidbody2D[])Game.Get(shotgun, "bullets")).Select(b => Game.Turn(shotgun.transform.rotation.eulerAngles.z, b.transform.rotation.eulerAngles.z)).ToList();
        // There are six pellets, each at its own angle within 30 degrees of the barrel.
        Assert.Equal(6, spread.Distinct().Count());
        // The volley left ten frames ago; the shotgun has turned two degrees since.
        Assert.All(spread, turn => Assert.InRange(turn + 2, -30.01f, 30.01f));
        Assert.Equal(102.2f, Game.Angle(shotgun.transform.position), 1);

        var laser = Game.Find<Laser>().GetComponent<LineRenderer>();
        Assert.True(laser.enabled);
        // The beam ends at laserHit. Doubling the laser's distance from the centre switches the
        // beam off.
        Assert.Equal(Game.Find<Laser>().laserHit.position, laser.GetPosition(1));
        Assert.Equal(114.4f, Game.Angle(laser.transform.position), 1);
        laser.transform.position = laser.transform.position * 2;
        Play.Line("");
        Assert.False(laser.enabled);

        var sniper = Game.Find<Sniper>();
        // The sniper's line ends at (0, -5), and clearing firing hides it on the next frame.
        Assert.Equal(new Vector3(0, -5, 0).ToString(), sniper.lRenderer.GetPosition(1).ToString());
        Assert.True(sniper.lRenderer.enabled);
        sniper.firing = false;
        Play.Line("");
        Assert.False(sniper.lRenderer.enabled);

        Assert.Equal(25.2f, Game.Angle(Game.Find<Bomberboy>().transform.position), 1);

        // Its velocity is in units per second.
        var bomber = Game.Find<Bomberboy>();
        bomber.transform.position = new Vector3(8, 0, 0);
        bomber.velX = 5;
        Play.Line("*10");
        // From eight units out, a velX of 5 over ten frames adds one unit, so fifty frames make
        // one second.
        Assert.Equal(9, Vector3.Distance(bomber.transform.position, Vector3.zero), 1);

        // Turned to the planet, the rifle and the shotgun go on firing after their first shots have hit it.
        Game.Find<Battlerifle>().transform.rotation = Quaternion.Euler(0, 0, 180);
        shotgun.orbitPlanet = false;
        shotgun.transform.rotation = Quaternion.Euler(0, 0, Game.Angle(shotgun.transform.position));
        Play.Line("*200");
        Assert.Contains(rifle, bullet => bullet != null && bullet.transform.position.y < 8);
        Assert.Contains((Rigidbody2D[])Game.Get(shotgun, "bullets"), bullet => bullet != null);
    }
}
