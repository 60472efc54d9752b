/*
 * Checks the menu buttons, the charged blast, the time text with its saved best, and the sound
 * manager that outlives scene loads, by driving frames and reading the objects' fields. The
 * helpers press menu buttons, press fire axes in turn and list the blasts in the scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// The button only asks for a load; the frame's end performs it and builds the new scene.
    /// </summary>
    static void Click(string button, string scene)
    {
        GameObject.Find("MainMenu").SendMessage(button);
        Engine.Frame();
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        Open("Menu");
        Click("ClickOnCredits", "Credits");
        Click("ClickOnButton", "Menu");
        Assert.False(Engine.quit);
        // Engine.Frame does not check quit, only Run does, so the Play click afterwards still
        // loads Gameplay.
        Click("ClickOnQuit", "Menu");
        Assert.True(Engine.quit);
        Click("ClickOnPlay", "Gameplay");
    }

    static void Press(params string[] buttons)
    {
        foreach (string button in buttons)
        {
            // Each press is followed by 0.1 s more of frames, which spaces the presses out.
            Hold(0.1f, (button, 1));
            Engine.Run(0.1f);
        }
    }

    /// <summary>
    /// The blast prefab stays out of the scene, so only fired copies are listed, in the order they
    /// joined it.
    /// </summary>
    static GameObject[] Blasts => GameObject.FindGameObjectsWithTag("Blast");

    [Fact]
    public void ChargedPowerUpFiresABlastAboveEachShip()
    {
        Gameplay();
        Fire fire = Find<Fire>("Fire");
        Engine.Run(0.5f);
        Assert.Equal(0.5f, fire.PowerUpSlider.value, 3);
        fire.secondiProssimoPowerUp = 0.6f;
        Engine.Run(0.2f);
        Press("FirePlayer1", "FirePlayer2", "FirePlayer1");
        Assert.True(Find<AudioSource>("EnergyBlast").isPlaying);
        Assert.Equal(2, Blasts.Length);
        // The first blast listed sits above Player1 at x -1.5 and the second above Player2, both
        // at y 2.
        Near(-1.5f, 2, Blasts[0].transform.position);
        Near(1.5f, 2, Blasts[1].transform.position);
        Engine.Run(3f);
        Assert.Empty(Blasts);
    }

    static Fire Armed()
    {
        Gameplay();
        Fire fire = Find<Fire>("Fire");
        fire.secondiProssimoPowerUp = 0.1f;
        Engine.Run(0.2f);
        return fire;
    }

    [Fact]
    public void BlastNeedsThePowerUpAndThreeDifferentPressesInTime()
    {
        Gameplay();
        Engine.Frame();
        Press("FirePlayer1", "FirePlayer2", "FirePlayer1");
        Assert.Empty(Blasts);
        Armed();
        Press("FirePlayer1", "FirePlayer1", "FirePlayer2");
        Assert.Empty(Blasts);
        Armed().tempoTasti = 0.15f;
        Press("FirePlayer1", "FirePlayer2", "FirePlayer1");
        Assert.Empty(Blasts);
    }

    [Fact]
    public void TimeRunsAndABetterTimeIsSavedAsTheBest()
    {
        // 0.5 s of play beats the saved 0.250, so UpdateScore writes 0.500, while the screen shows
        // 00.50.
        Gameplay("0.250");
        ScoreManager score = Find<ScoreManager>("ScoreManager");
        Engine.Run(0.5f);
        Assert.Equal("00.50", score.uitime.text);
        Assert.Equal("0.250", score.uihightime.text);
        score.UpdateScore();
        Assert.Equal("0.500", File.ReadAllText(Best).Trim());
    }

    [Fact]
    public void TimeTextAndBestTimeRules()
    {
        // With two saved times, the best text shows the larger one.
        Gameplay("1.000\n20.500\n");
        ScoreManager score = Find<ScoreManager>("ScoreManager");
        Engine.Frame();
        Assert.Equal("20.500", score.uihightime.text);
        score.time = 9.5f;
        // One frame adds 0.02, so 9.5 shows as 09.52, padded to two digits before the point.
        Engine.Frame();
        Assert.Equal("09.52", score.uitime.text);
        score.time = 10f;
        Engine.Frame();
        Assert.Equal("10.02", score.uitime.text);
        // 10.02 is below 20.5, so the file is left unchanged.
        score.UpdateScore();
        Assert.Equal("1.000\n20.500\n", File.ReadAllText(Best));
        Gameplay("");
        Engine.Frame();
        Find<GameManager>("GameManager").NemiciFilo();
        Assert.Equal("0.020", File.ReadAllText(Best).Trim());
    }

    [Fact]
    public void FirstSoundManagerPlaysAndOutlivesSceneLoads()
    {
        Open("Gameplay");
        Engine.Frame();
        AudioManager audio = Find<AudioManager>("SoundManager");
        audio.PlayDamage();
        Assert.True(audio.as_damage.isPlaying);
        audio.StopDamage();
        Assert.False(audio.as_damage.isPlaying);
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        SceneManager.LoadScene("Gameplay");
        Engine.Frame();
        // Find returns only the first match, so this counts every default-tagged object named
        // SoundManager.
        int SoundManagers() => GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "SoundManager");
        // The kept manager survives both loads and Gameplay builds a second one; a frame later
        // only the first remains.
        Assert.Equal(2, SoundManagers());
        Engine.Frame();
        Assert.Equal(1, SoundManagers());
        Assert.Same(audio, Find<AudioManager>("SoundManager"));
        Find<GameManager>("GameManager").Toglivita("Player1");
        Assert.True(audio.as_damage.isPlaying);
    }
}
