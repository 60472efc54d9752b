using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the engine's part. It opens the game at "Menu" and reads lines from standard
/// input: "click NAME" presses a menu button and runs the new scene's first frame, and
/// "SECONDS AXIS=VALUE ..." holds those axes (the rest at 0) for that much game time. After each
/// line it prints what the screen would show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneManager.build = Scenes.Build;
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        Console.WriteLine(Status());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Input.axes.Clear();
            if (words.Length == 2 && words[0] == "click")
            {
                GameObject.Find("MainMenu")?.SendMessage(words[1]);
                Engine.Run(2 * Time.deltaTime);
            }
            else if (words.Length > 0 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                for (int i = 1; i < words.Length; i++)
                {
                    string[] axis = words[i].Split('=');
                    Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                }
                Engine.Run(seconds);
            }
            else
            {
                Console.Error.WriteLine("expected: click NAME, or SECONDS AXIS=VALUE ...");
                continue;
            }
            if (!Engine.quit)
                Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// The scene; in play also the time and best-time texts, both ships' lives and positions, the
    /// enemies in play and the power-up charge.
    /// </summary>
    static string Status()
    {
        string status = SceneManager.GetActiveScene().name;
        GameObject score = GameObject.Find("ScoreManager");
        if (score == null)
            return status;
        ScoreManager time = score.GetComponent<ScoreManager>();
        GameManager game = GameObject.Find("GameManager").GetComponent<GameManager>();
        Fire fire = GameObject.Find("Fire").GetComponent<Fire>();
        return FormattableString.Invariant($"{status} time {time.uitime.text} best {time.uihightime.text} lives {game.vitePlayer1}/{game.vitePlayer2} Player1 {Where("Player1")} Player2 {Where("Player2")} enemies {GameObject.FindGameObjectsWithTag("Enemy").Length} charge {fire.PowerUpSlider.value:f2}");
    }

    static string Where(string name)
    {
        GameObject ship = GameObject.Find(name);
        return ship == null ? "-" : FormattableString.Invariant($"({ship.transform.position.x:f2}, {ship.transform.position.y:f2})");
    }
}
