/*
 * Drives the garage with typed input lines, as a player would, and checks the loadout grid behind
 * UINavigator: row 0 is the equipped sockets that ChassieStats.abilitySockets points at, row 1 the
 * stash and row 2 the shop. Cell reads the navigator's private UIelements array by reflection. Go
 * presses until the navigator's private indexY and indexX match. Buy adds scene reloads to find a
 * part of the wanted type. Several tests load Planet and come back, to check that the loadout
 * outlives scene changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    static UINavigator Navigator => Game.Find<UINavigator>();
    static AbilitySocket Cell(int row, int column) => ((GameObject[,])Game.Get(Navigator, "UIelements"))[row, column].GetComponentInChildren<AbilitySocket>();

    // One press a line, let go on the next, as a player steps the cursor.
    static void Press(string line)
    {
        Play.Line(line);
        // The empty line lets go of the input. The cursor test shows that a held axis moves only
        // one cell, so back-to-back presses need this release to keep stepping.
        Play.Line("");
    }

    /// <summary>
    /// Vertical=-1 raises indexY and Horizontal=1 raises indexX, and each wraps round, so both
    /// loops end. The row is settled first, then the column within it.
    /// </summary>
    static void Go(int row, int column)
    {
        while ((int)Game.Get(Navigator, "indexY") != row) Press("Vertical=-1");
        while ((int)Game.Get(Navigator, "indexX") != column) Press("Horizontal=1");
    }

    // Buys a part of type T from the shop, opening the garage again until its shop has one.
    static T Buy<T>() where T : AbilityComponent
    {
        int column;
        // FirstOrDefault returns its default of -1 when no shop cell holds a T, and the garage is
        // then loaded again. An empty cell never matches. For example, a shop of wheel, gun,
        // Zapper, wheel, gun gives column 2 when T is Zapper.
        while ((column = Enumerable.Range(0, 5).FirstOrDefault(i => Cell(2, i).abilityComponent is T, -1)) < 0)
            Game.Load(Constants.garageSceneName);
        // The part is read before the press, because buying empties its shop cell.
        var part = (T)Cell(2, column).abilityComponent;
        Go(2, column);
        Press("ButtonA");
        return part;
    }

    [Fact]
    public void LoadoutSurvivesLoadsAndEachChassieShowsIt()
    {
        // The start loadout fits a gun in slot 1 of three. The HUD socket image is white where a
        // part sits and clear where none does.
        Game.Planet();
        var stats = Game.Find<ChassieStats>();
        var gun = stats.abilityComponents[1];
        Assert.IsType<AbilityGun>(gun);
        var hud = Game.Find<Chassie>().abilitySockets;
        Assert.Same(gun, hud[1].abilityComponent);
        Assert.Equal(Color.white, hud[1].GetComponent<Image>().color);
        Assert.Equal(Color.clear, hud[0].GetComponent<Image>().color);

        Game.Load(Constants.garageSceneName);
        Assert.Same(stats, Game.Find<ChassieStats>());
        Assert.Same(gun, Cell(0, 1).abilityComponent);
        Assert.Same(Cell(0, 1), stats.abilitySockets[1]);

        Game.Load("Planet");
        // There is still only one ChassieStats and one AbilityGun, so the same objects come back
        // rather than copies.
        Assert.Same(stats, Assert.Single(Game.All<ChassieStats>()));
        Assert.Same(gun, Game.Find<Chassie>().abilitySockets[1].abilityComponent);
        Assert.Same(gun, Assert.Single(Game.All<AbilityGun>()));
    }

    [Fact]
    public void CursorStepsOneCellAPressWrapsAndSkipsEmptySockets()
    {
        Game.Garage();
        var selection = Navigator.selection.transform;
        Press("Horizontal=-1");
        Assert.Equal(Cell(0, 2).transform.position, selection.position);
        Press("Horizontal=1");
        Assert.Equal(Cell(0, 0).transform.position, selection.position);
        // Holding right for five frames moves the cursor one cell.
        Play.Line("Horizontal=1 *5");
        Assert.Equal(Cell(0, 1).transform.position, selection.position);
        Press("Vertical=1");
        Assert.Equal(Cell(2, 1).transform.position, selection.position);
        Press("Horizontal=-1");
        Press("Horizontal=-1");
        Assert.Equal(Cell(2, 4).transform.position, selection.position);
        // Row 0 has only three columns, so reaching it upward from the shop's column 4 lands on
        // column 0.
        Press("Vertical=1");
        Press("Vertical=1");
        Assert.Equal(Cell(0, 0).transform.position, selection.position);
        Press("Vertical=-1");
        Press("Vertical=-1");
        Press("Vertical=-1");
        Assert.Equal(Cell(0, 0).transform.position, selection.position);
    }

    [Fact]
    public void BuyingMovesAShopPartIntoTheFirstEmptyStashSlotUntilTheStashIsFull()
    {
        Game.Garage();
        var kinds = new[] { typeof(AbilityBasicWheel), typeof(AbilityGun), typeof(Zapper) };
        Assert.All(Enumerable.Range(0, 5), i => Assert.Contains(Cell(2, i).abilityComponent.GetType(), kinds));
        var bought = Enumerable.Range(0, 5).Select(i => Cell(2, i).abilityComponent).ToList();
        for (int i = 0; i < 5; i++)
        {
            // The columns are bought in the order 3, 4, 0, 1, 2. Finding the stash in that same
            // order shows that each part goes to the first empty slot, whatever its shop column.
            Go(2, (i + 3) % 5);
            Press("ButtonA");
        }
        Assert.All(Enumerable.Range(0, 5), i => Assert.Null(Cell(2, i).abilityComponent));
        Assert.Equal(new[] { 3, 4, 0, 1, 2 }.Select(i => bought[i]), Game.Find<ChassieStats>().stashAbilityComponents);

        Game.Load("Planet");
        Game.Load(Constants.garageSceneName);
        Assert.Equal(new[] { 3, 4, 0, 1, 2 }.Select(i => bought[i]), Enumerable.Range(0, 5).Select(i => Cell(1, i).abilityComponent));
        // The refusal only reaches the console, so standard output is captured around the press
        // and reopened afterwards.
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        var part = Cell(2, 0).abilityComponent;
        Go(2, 0);
        Press("ButtonA");
        System.Console.SetOut(new System.IO.StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("ERROR: NO SPACE IN STASH!", log.ToString());
        Assert.Same(part, Cell(2, 0).abilityComponent);
    }

    [Fact]
    public void EquippingFitsAPartIntoTheFirstFreeSocketOfItsType()
    {
        Game.Garage();
        var stats = Game.Find<ChassieStats>();
        var wheel = Buy<AbilityBasicWheel>();
        // Equip fits the part held by EquipStub into socket 0. This raises moveSpeed to 55,
        // against 50 with nothing fitted.
        Play.Line("click Equip");
        Assert.Same(Game.Find<EquipStub>().abilityComponent, Cell(0, 0).abilityComponent);
        Assert.Equal(55, stats.moveSpeed);

        Go(1, 0);
        // The wheel stays in the stash because its socket is taken, and a second Equip adds no
        // more speed.
        Press("ButtonA");
        Assert.Same(wheel, Cell(1, 0).abilityComponent);
        Play.Line("click Equip");
        Assert.Equal(55, stats.moveSpeed);

        // The Zapper sits in stash slot 1. It passes over socket 1, which holds the gun, and is
        // fitted into socket 2.
        var weapon = Buy<Zapper>();
        Go(1, 1);
        Press("ButtonA");
        Assert.Null(Cell(1, 1).abilityComponent);
        Assert.Same(weapon, Cell(0, 2).abilityComponent);
        Assert.Same(weapon, stats.abilityComponents[2]);
        Assert.Null(stats.stashAbilityComponents[1]);
    }

    [Fact]
    public void UnequippingStashesThePartAndSwitchesItOffAndSellingDestroysIt()
    {
        Game.Garage();
        var stats = Game.Find<ChassieStats>();
        Play.Line("click Equip");
        var gun = stats.abilityComponents[1];
        Go(0, 1);
        Press("ButtonA");
        Go(0, 0);
        Press("ButtonA");
        Assert.Equal(50, stats.moveSpeed);
        Assert.Equal(new AbilityComponent[3], stats.abilityComponents);
        Assert.Same(gun, Cell(1, 0).abilityComponent);
        Assert.IsType<AbilityBasicWheel>(stats.stashAbilityComponents[1]);

        var wheel = stats.stashAbilityComponents[1];
        Go(1, 1);
        // Selling with ButtonB empties the slot and destroys the part, which the overloaded ==
        // null reports.
        Press("ButtonB");
        Assert.Null(stats.stashAbilityComponents[1]);
        Assert.Same(gun, stats.stashAbilityComponents[0]);
        Assert.True(wheel == null);

        Game.Load("Planet");
        Play.Line("Fire1 *20");
        Assert.Equal(0, Game.Count("Bullet(Clone)"));
        Game.Load(Constants.garageSceneName);
        Assert.Null(Cell(0, 1).abilityComponent);
        Assert.Same(gun, Cell(1, 0).abilityComponent);

        Go(1, 0);
        // Once the gun is back on and five purchases fill the stash, taking the gun off again is
        // refused.
        Press("ButtonA");
        for (int i = 0; i < 5; i++) Buy<AbilityComponent>();
        Go(0, 1);
        Press("ButtonA");
        Assert.Same(gun, Cell(0, 1).abilityComponent);
    }

    [Fact]
    public void TimerCountsDownToThePlanetWhereTheFittedZapperFiresAtTheShootingAngle()
    {
        Game.Garage();
        var zapper = Buy<Zapper>();
        Go(1, 0);
        Press("ButtonA");
        var wheel = Buy<AbilityBasicWheel>();
        var text = Game.Find<ShopTimer>().textObject;
        Play.Line("");
        int shown = int.Parse(text.text);
        // Fifty frames lower the shown count by one, and the planet loads when the count reaches
        // 0.
        Play.Line("*50");
        Assert.Equal(shown - 1, int.Parse(text.text));
        while (SceneManager.loadedScene != "Planet") Play.Line("*50");
        Assert.Equal("0", text.text);

        Play.Line("");
        var player = Game.Find<JigglyPlayer>();
        // Game.Turn compares the rotation with shootingAngle across the 360 wrap, so angles of 359
        // and 1 count as 2 apart.
        Play.Line("Fire2");
        var zap = Assert.Single(Game.All<Projec>().Where(p => p.name == "Zap(Clone)"));
        Assert.Equal(0, Game.Turn(zap.transform.localRotation.eulerAngles.z, player.shootingAngle), 2);
        // Holding fire for forty-nine more frames gives exactly one more Zap.
        Play.Line("Fire2 *49");
        Assert.Equal(2, Game.All<Projec>().Count(p => p.name == "Zap(Clone)"));

        Game.Load(Constants.garageSceneName);
        Assert.Same(zapper, Cell(0, 2).abilityComponent);
        Assert.Same(wheel, Cell(1, 0).abilityComponent);
    }
}
