using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: builds the scenes, loads Menu and plays frames from typed lines.
public static class Play
{
    const float deltaTime = 0.02f;

    public static void Main(string[] args)
    {
        Start(args.Contains("plain"));
        string line;
        while (!Application.quitRequested && (line = System.Console.ReadLine()) != null)
        {
            try { Line(line); }
            catch (System.Exception e) { System.Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Start(bool plain)
    {
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        Scenes.Register(plain);
        SceneManager.LoadScene("Menu");
        Host.Run(1, 0);
    }

    public static void Line(string line)
    {
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        var rest = string.Join(" ", words.Skip(1));
        switch (words.FirstOrDefault())
        {
            case "click":
                Scenes.buttons[rest]();
                Host.Run(1, deltaTime);
                break;
            case "volume":
                var handler = Find<ButtonHandler>();
                handler.audioSlider.value = float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture);
                handler.OnValueChanged();
                break;
            case "health":
                Find<HealthBar>().value = float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture);
                break;
            case "type":
                TMP_InputValidator validator = words[1] == "phone" ? new TMP_PhoneNumberValidator() : new TMP_DigitValidator();
                string text = "";
                int pos = 0;
                foreach (char ch in string.Join(" ", words.Skip(2))) validator.Validate(ref text, ref pos, ch);
                System.Console.WriteLine("text: " + text);
                break;
            case "show":
                foreach (var go in Host.Objects.Where(go => go.activeInHierarchy)) System.Console.WriteLine(Show(go));
                break;
            default:
                int frames = 1;
                var buttons = new List<string>();
                var axes = new Dictionary<string, float>();
                foreach (var word in words)
                    if (word.StartsWith("*")) frames = int.Parse(word.Substring(1));
                    else if (word.Contains('=')) axes[word.Split('=')[0]] = float.Parse(word.Split('=')[1], System.Globalization.CultureInfo.InvariantCulture);
                    else buttons.Add(word);
                Input.Hold(buttons, axes);
                Host.Run(frames, deltaTime);
                Input.Hold(new string[0], new Dictionary<string, float>());
                break;
        }
        var roots = Host.Objects.Where(go => go.transform.parent == null && go.activeInHierarchy).GroupBy(go => go.name);
        System.Console.WriteLine($"frame {Time.frameCount}, {SceneManager.loadedScene}: " +
            string.Join(", ", roots.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
    }

    static T Find<T>() => Host.Objects.Select(go => go.GetComponent<T>()).First(c => c != null);

    static string Show(GameObject go)
    {
        var parts = new List<string> { go.name + " " + go.transform.position };
        var socket = go.GetComponent<AbilitySocket>();
        if (socket != null) parts.Add("holds " + (socket.abilityComponent != null ? socket.abilityComponent.name : "nothing"));
        var sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null) parts.Add("colour " + sprite.color);
        var line = go.GetComponent<LineRenderer>();
        if (line != null) parts.Add("line " + (line.enabled ? "on" : "off") + " to " + line.GetPosition(1));
        var slider = go.GetComponent<UnityEngine.UI.Slider>();
        if (slider != null) parts.Add("slider " + slider.value);
        var audio = go.GetComponent<AudioSource>();
        if (audio != null) parts.Add("volume " + audio.volume);
        var bar = go.GetComponent<HealthBar>();
        if (bar != null) parts.Add("bar " + bar.barTransform.localScale.x);
        var text = go.GetComponent<UnityEngine.UI.Text>();
        if (text != null) parts.Add("text " + text.text);
        var stats = go.GetComponent<ChassieStats>();
        if (stats != null) parts.Add("moveSpeed " + stats.moveSpeed);
        return string.Join(", ", parts);
    }
}
