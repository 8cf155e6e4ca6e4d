/*
 * Checks the menu's controls through typed lines, and drives two TextMeshPro validators directly.
 * Results are read from scene objects, SceneManager and Application.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    // The phone mask is full at fourteen characters: an eleventh digit changes nothing.
    [Theory]
    [InlineData(false, "123", "123")]
    [InlineData(true, "55512345678", "(555) 123-4567")]
    public void ValidatorsKeepDigitsAndRefuseLetters(bool phone, string typed, string shown)
    {
        TMP_InputValidator validator = phone ? new TMP_PhoneNumberValidator() : new TMP_DigitValidator();
        string text = "";
        int pos = 0;
        // Each character is offered as if typed, and the text and caret are carried by reference
        // from one call to the next.
        foreach (char ch in typed) validator.Validate(ref text, ref pos, ch);
        Assert.Equal(shown, text);
        // A letter returns char 0 and leaves the text as it was.
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal(shown, text);
    }

    [Fact]
    public void HealthBarScalesItsBarAndClamps()
    {
        Game.Planet();
        // The bar's x scale follows the health fraction, and 1.4 is clamped to 1.
        Play.Line("health 0.4");
        Assert.Equal(0.4f, Game.Find<HealthBar>().barTransform.localScale.x);
        Play.Line("health 1.4");
        Assert.Equal(1f, Game.Find<HealthBar>().barTransform.localScale.x);
    }

    [Theory]
    [InlineData("ButtonA")]
    [InlineData("click Play")]
    public void PlayLoadsThePlanet(string line)
    {
        Game.Start();
        Play.Line(line);
        Assert.Equal("Planet", SceneManager.loadedScene);
    }

    [Theory]
    [InlineData("ButtonB")]
    [InlineData("click Quit")]
    public void QuitQuits(string line)
    {
        Game.Start();
        Play.Line(line);
        Assert.True(Application.quitRequested);
        // Quitting only sets the request; the menu scene stays loaded.
        Assert.Equal("Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void SliderSetsTheVolume()
    {
        Game.Start();
        Play.Line("volume 0.3");
        Assert.Equal(0.3f, Game.Find<AudioSource>().volume);
    }
}
