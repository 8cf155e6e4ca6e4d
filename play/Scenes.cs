using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds each scene from the game's own classes, as its scene file would: objects, components, field values, tags, parents, prefabs.
public static class Scenes
{
    // The UI buttons of the loaded scene, by name.
    public static Dictionary<string, System.Action> buttons = new Dictionary<string, System.Action>();

    public static void Register(bool plain)
    {
        SceneManager.Register("Menu", Menu);
        SceneManager.Register("Planet", () => Planet(plain));
        SceneManager.Register(Constants.garageSceneName, Garage);
    }

    static void Menu()
    {
        buttons.Clear();
        var handler = Make("ButtonHandler", Vector3.zero);
        handler.AddComponent<AudioSource>();
        var slider = Add<Slider>(Make("AudioSlider", new Vector3(0, -1, 0)), "value", Constants.volume);
        Add<ButtonHandler>(handler, "audioSlider", slider);
        var transition = Add<TransitionScene>(Make("Buttons", new Vector3(0, -2, 0)));
        buttons["Play"] = () => transition.MoveScene("Planet");
        buttons["Quit"] = transition.QuitGame;
    }

    static void Planet(bool plain)
    {
        buttons.Clear();
        var planetObject = Make("Planet", Vector3.zero, tag: "Planet");
        var planet = Add<Planet>(planetObject, "radius", 5f, "spinSpeedDeg", 10f);
        Add<Collider2D>(planetObject, "radius", 5f);

        var sockets = Sockets(new Vector3(-6, -8, 0));
        var gun = Gun("Fire1");
        Add<ChassieStats>(Make("ChassieStats", Vector3.zero, tag: "ChassieStats"),
            "moveSpeed", 50f, "health", 100, "abilitySockets", sockets, "startWeaponPrefab", gun);
        Add<Chassie>(Make("Chassie", Vector3.zero), "abilitySockets", sockets);
        var healthBar = Make("HealthBar", new Vector3(-6, 8, 0));
        Add<HealthBar>(healthBar, "barTransform", Make("Bar", new Vector3(-6, 8, 0), healthBar.transform).transform);

        var player = Make("Player", new Vector3(9, 0, 0));
        var floor = Make("Floor", new Vector3(8, 0, 0), player.transform);
        Make("Body", new Vector3(9, 0, 0), player.transform, "jiggly");
        Add<Collider2D>(player, "radius", 0.5f);
        if (plain) Add<PlayerMove>(player, "attatchedPlanet", planet, "floor", floor.transform);
        else Add<JigglyPlayer>(player, "attatchedPlanet", planet, "floor", floor.transform, "jiggleParameter", 40f);

        foreach (var angle in new[] { 60f, 90f, 120f })
        {
            var home = Make("Home", OnOrbit(angle, 6), planetObject.transform, "Home");
            home.AddComponent<Home>();
            home.AddComponent<SpriteRenderer>();
            Add<Collider2D>(home, "radius", 0.8f, "isTrigger", true);
        }

        var kleggo = Host.Prefab(Make("Kleggo", Vector3.zero));
        Add<Kleggo>(kleggo, "enemyBullet", true, "damage", 10, "speed", 4f);
        kleggo.AddComponent<SpriteRenderer>();
        Add<Collider2D>(kleggo, "radius", 0.5f, "isTrigger", true);
        Spawner(planet, Walker<Druglas>(planet, "coolDown", 1f), 3);
        Spawner(planet, Walker<Dreggo>(planet, "coolDown", 2f, "kleggo", kleggo), 4);
        Spawner(planet, Walker<AlienMove>(planet), 5);

        var bubble = Make("SpeechBubble", new Vector3(0, 9, 0));
        bubble.AddComponent<SpriteRenderer>();
        bubble.SetActive(false);
        Add<WantToGoHome>(Make("WantToGoHome", Vector3.zero), "speechBubble", bubble);

        Add<Battlerifle>(Make("Battlerifle", new Vector3(-3, 8, 0)),
            "bullet", TurretBullet(), "bulletSpeed", 5f, "timeUntillShooting", 1f, "fireRate", 1f);
        Add<Shotgun>(Make("Shotgun", new Vector3(0, 9, 0)),
            "bullet", TurretBullet(), "bulletSpeed", 5f, "timeUntillShooting", 1f, "firingrate", 2f, "orbitPlanet", true);
        var laser = Make("Laser", new Vector3(0, 8, 0));
        laser.AddComponent<LineRenderer>();
        Add<Laser>(laser, "laserHit", Make("LaserHit", Vector3.zero).transform, "orbitPlanet", true, "laserRange", 4f);
        var sniper = Make("Sniper", new Vector3(0, -8, 0));
        sniper.AddComponent<LineRenderer>();
        Add<Sniper>(sniper, "sniperHit", Make("SniperHit", Vector3.zero).transform, "firing", true);
        var bomber = Make("Bomberboy", new Vector3(8, 0, 0));
        bomber.AddComponent<Rigidbody2D>();
        bomber.AddComponent<Bomberboy>();
    }

    static void Garage()
    {
        buttons.Clear();
        var chassie = Add<Chassie>(Make("Chassie", Vector3.zero), "abilitySockets", Sockets(new Vector3(0, 0, 0)));
        GameObject[] stash = Cells("Stash", -2), shop = Cells("Shop", -4);
        Add<UINavigator>(Make("UINavigator", Vector3.zero), "selection", Make("Selection", Vector3.zero), "chassie", chassie,
            "UIelementsStash", stash, "UIelementsShop", shop);

        var zap = Host.Prefab(Make("Zap", Vector3.zero));
        Add<Projec>(zap, "damage", 2, "speed", 8f);
        Shot(zap);
        var zapper = Host.Prefab(Make("Zapper", Vector3.zero));
        Add<Zapper>(zapper, "bullet", zap, "buttonName", "Fire2", "cooldown", 0.5f, "socketType", AbilityComponent.ComponentType.Weapon, "icon", new Sprite());
        var shopSockets = System.Array.ConvertAll(shop, cell => cell.GetComponentInChildren<AbilitySocket>());
        Add<ShopSpawner>(Make("ShopSpawner", Vector3.zero), "abilitySocket", shopSockets,
            "spawnableAbilities", new AbilityComponent[] { Wheel(Host.Prefab(Make("Wheel", Vector3.zero))), Gun("Fire1"), zapper.GetComponent<Zapper>() });

        var timer = Make("ShopTimer", new Vector3(0, 2, 0));
        Add<ShopTimer>(timer, "sceneName", "Planet", "timerTime", 30f, "textObject", timer.AddComponent<Text>());
        var equip = Add<EquipStub>(Make("EquipStub", new Vector3(4, 2, 0)), "abilityComponent", Wheel(Make("EquipWheel", new Vector3(4, 2, 0))));
        buttons["Equip"] = equip.Equip;
    }

    // Three sockets in a row: wheel, weapon, weapon.
    static AbilitySocket[] Sockets(Vector3 at)
    {
        var types = new[] { AbilityComponent.ComponentType.Wheel, AbilityComponent.ComponentType.Weapon, AbilityComponent.ComponentType.Weapon };
        return System.Array.ConvertAll(new[] { 0, 1, 2 }, i => Socket(Make("Socket" + i, at + new Vector3(2 * i, 0, 0)), types[i]));
    }

    static AbilitySocket Socket(GameObject go, AbilityComponent.ComponentType type)
    {
        go.AddComponent<Image>();
        return Add<AbilitySocket>(go, "holdsComponentType", type);
    }

    // A row of five cells, each holding a socket.
    static GameObject[] Cells(string name, float y) => System.Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i =>
    {
        var cell = Make(name + i, new Vector3(2 * i, y, 0));
        Socket(Make("Slot", new Vector3(2 * i, y, 0), cell.transform), AbilityComponent.ComponentType.NotDefined);
        return cell;
    });

    static AbilityComponent Gun(string button)
    {
        var bullet = Host.Prefab(Make("Bullet", Vector3.zero));
        Add<ForwardBullet>(bullet, "speed", 8f);
        Add<Projec>(bullet, "damage", 1);
        Shot(bullet);
        return Add<AbilityGun>(Host.Prefab(Make("AbilityGun", Vector3.zero)), "bullet", bullet,
            "buttonName", button, "cooldown", 0.2f, "socketType", AbilityComponent.ComponentType.Weapon, "icon", new Sprite());
    }

    static AbilityComponent Wheel(GameObject go) =>
        Add<AbilityBasicWheel>(go, "socketType", AbilityComponent.ComponentType.Wheel, "speedBuff", 5f, "icon", new Sprite());

    static void Shot(GameObject go)
    {
        go.AddComponent<SpriteRenderer>();
        Add<Collider2D>(go, "radius", 0.2f, "isTrigger", true);
    }

    static Rigidbody2D TurretBullet()
    {
        var bullet = Host.Prefab(Make("TurretBullet", Vector3.zero));
        Add<Projec>(bullet, "damage", 1);
        Shot(bullet);
        return bullet.AddComponent<Rigidbody2D>();
    }

    // A walker prefab on the orbit of radius 6, with its floor, health, sprite and collider.
    static GameObject Walker<T>(Planet planet, params object[] fields) where T : EntityMove, new()
    {
        var walker = Host.Prefab(Make(typeof(T).Name, new Vector3(0, 6, 0)));
        var floor = Make("Floor", new Vector3(0, 5, 0), walker.transform);
        Add<T>(walker, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(fields, new object[] { "attatchedPlanet", planet, "floor", floor.transform })));
        Add<Enemy>(walker, "health", 3);
        walker.AddComponent<SpriteRenderer>();
        Add<Collider2D>(walker, "radius", 0.4f);
        return walker;
    }

    static void Spawner(Planet planet, GameObject enemy, int interval) =>
        Add<Spawner>(Make(enemy.name + "Spawner", Vector3.zero), "planet", planet, "enemyToSpawn", enemy, "interval", interval);

    static Vector3 OnOrbit(float angle, float radius) =>
        new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0) * radius;

    static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.position = position;
        return go;
    }

    // Adds a component and sets its fields, private ones too, as a scene file does: name, value, name, value...
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        var component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            var type = component.GetType();
            var field = type.GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            while (field == null) field = (type = type.BaseType).GetField((string)fields[i], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            field.SetValue(component, fields[i + 1]);
        }
        return component;
    }
}
