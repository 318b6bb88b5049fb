// The start: does the host's part. It plays the scenes of Scenes.cs from commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

// Registers every scene builder, queues the menu and runs one frame so the menu exists before the
// first command. It then reads commands from standard input until input ends or the game quits.
// hold sets an axis that stays set, and press queues a key for the next frame only. click fires a
// named button, wait runs frames and prints one status line, and look lists every active object
// with its position.
Scenes.Register();
SceneManager.LoadSceneAsync("Menu");
Engine.Frame();
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (word[0])
        {
            case "hold": Engine.Hold(word[1], float.Parse(word[2], CultureInfo.InvariantCulture)); break;
            case "press": Engine.Press(word[1]); break;
            case "click": if (!Scenes.Click(word[1])) Console.WriteLine($"no button {word[1]} on screen"); break;
            case "wait": Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); Console.WriteLine(Screen()); break;
            case "look": Engine.Objects.ForEach(o => Console.WriteLine($"{o.name} {o.transform.position}")); break;
            default: throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine($"unknown command: {line}");
    }
}

// One line of what the screen shows.
static string Screen()
{
    var ui = GameManager.Instance.GetComponent<UIController>();
    var player = GameObject.FindGameObjectWithTag("Player");
    return $"[{SceneManager.GetActiveScene().name}] player {(player ? player.transform.position.ToString() : "gone")}"
        + $" | life {GameManager.Instance.player_life} | crowns {ui.coronamesnbr.text} | bar {ui.imglife.fillAmount.ToString(CultureInfo.InvariantCulture)}"
        + $" | hud {Shows(ui.PlayerUI)} | door {Shows(Scenes.Find("Prompt"))} | end {Shows(ui.endCG)} {ui.endGameUIText.text}";
}

static string Shows(GameObject obj) => obj && obj.activeInHierarchy ? "shown" : "hidden";
