/*
 * Exercises the two ships of the Gameplay scene through Play's helpers. Each test opens the scene
 * with the Spawner removed and lets one more frame pass before acting. It then drives input,
 * placement or direct GameManager calls and checks positions, life counters, life images, sounds,
 * the active scene and the saved best time.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class ShipTests
{
    [Fact]
    public void ShipsFollowTheirAxes()
    {
        Gameplay();
        Engine.Frame();
        // Player2 reaches y 1.5 with RightV at -0.5, and in the edge test RightV 1 moves it down,
        // so its vertical axis runs opposite to Player1's.
        Hold(0.5f, ("Horizontal", 1), ("Vertical", 0.5f), ("RightH", 1), ("RightV", -0.5f));
        Near(1.5f, 1.5f, At("Player1"));
        Near(4.5f, 1.5f, At("Player2"));
    }

    [Fact]
    public void EdgeTriggersStopOnlyOutwardPushes()
    {
        Gameplay();
        // A limit of 100 keeps the ships' distance from ending the game while Player1 visits the
        // far edges.
        Find<GameManager>("GameManager").distanzaMassimaplayer = 100;
        Engine.Frame();
        Place("Player1", 0, 4.9f);
        // At y 4.9 the upward push is held back while the sideways push still moves 0.6 in 0.1 s.
        Hold(0.1f, ("Horizontal", 1), ("Vertical", 1));
        Near(0.6f, 4.9f, At("Player1"));
        Hold(0.1f, ("Vertical", -1));
        Near(0.6f, 4.3f, At("Player1"));
        Place("Player1", 8.9f, 0);
        Hold(0.1f, ("Horizontal", 1), ("Vertical", 1));
        Near(8.9f, 0.6f, At("Player1"));
        // With no input the ship stays put, so the edge adds no drift.
        Hold(0.1f);
        Near(8.9f, 0.6f, At("Player1"));
        Hold(0.1f, ("Horizontal", -1));
        Near(8.3f, 0.6f, At("Player1"));
        Place("Player1", -8.9f, 0);
        Hold(0.1f, ("Horizontal", -1), ("Vertical", 1));
        Near(-8.9f, 0.6f, At("Player1"));
        Hold(0.1f);
        Near(-8.9f, 0.6f, At("Player1"));
        Hold(0.1f, ("Horizontal", 1));
        Near(-8.3f, 0.6f, At("Player1"));
        Place("Player2", 0, 4.9f);
        Hold(0.1f, ("RightH", 1), ("RightV", -1));
        Near(0.6f, 4.9f, At("Player2"));
        Hold(0.1f, ("RightV", 1));
        Near(0.6f, 4.3f, At("Player2"));
    }

    [Fact]
    public void HitShipsAreReplacedAndCostALife()
    {
        Gameplay();
        // The prefab is read before the frame that removes the Spawner, while it is still at hand.
        GameObject enemy = Find<Spawner>("Spawner").LittleEnemy;
        GameManager game = Find<GameManager>("GameManager");
        Engine.Frame();
        game.assex = 2;
        Spawn(enemy, At("Player1"));
        Spawn(enemy, new Vector3(5, 0, 0));
        Engine.Frame();
        // After one frame the counters read (2, 1) and every enemy is gone.
        Assert.Equal((2, 1), (game.vitePlayer1, game.vitePlayer2));
        Assert.False(game.imagePlayer2[1].enabled);
        Assert.True(game.imagePlayer2[0].enabled && game.imagePlayer1[1].enabled);
        Assert.True(Find<AudioSource>("Damage").isPlaying && Find<AudioSource>("PlayerExplosion").isPlaying);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal(12, GameObject.FindGameObjectsWithTag("catena").Length);
        Near(0.5f, 0, At("Player1"));

        Spawn(enemy, At("Player2"));
        Engine.Frame();
        Assert.Equal((1, 1), (game.vitePlayer1, game.vitePlayer2));
        Assert.False(game.imagePlayer1[1].enabled);
        // Running the frame after this placement takes vitePlayer2 to 0 and loads GameOver in that
        // same step.
        Place("Player1", 3.5f, -4.9f);
        Assert.Equal((1, 0), (game.vitePlayer1, game.vitePlayer2));
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ToglivitaCostsTheLifeItNamesAndEndsTheGameAtZero()
    {
        Gameplay();
        Engine.Frame();
        GameManager game = Find<GameManager>("GameManager");
        // An unknown name changes no counter and plays no Damage sound.
        game.Toglivita("nobody");
        Engine.Frame();
        Assert.Equal((2, 2), (game.vitePlayer1, game.vitePlayer2));
        Assert.False(Find<AudioSource>("Damage").isPlaying);
        // Naming Player2 lowers vitePlayer1 and hides imagePlayer1[1].
        game.Toglivita("Player2");
        Assert.Equal((1, 2), (game.vitePlayer1, game.vitePlayer2));
        Assert.False(game.imagePlayer1[1].enabled);
        Assert.True(game.imagePlayer1[0].enabled);
        game.Toglivita("Player1");
        Assert.Equal((1, 1), (game.vitePlayer1, game.vitePlayer2));
        Assert.False(game.imagePlayer2[1].enabled);
        Engine.Frame();
        // At (1, 1) the scene stays Gameplay; only zero lives bring GameOver on the next frame.
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        game.Toglivita("both");
        Assert.Equal((0, 0), (game.vitePlayer1, game.vitePlayer2));
        Assert.False(game.imagePlayer1[0].enabled || game.imagePlayer2[0].enabled);
        Engine.Frame();
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShipsPulledTooFarApartEndTheGameAndSaveTheTime()
    {
        Gameplay();
        Engine.Frame();
        ScoreManager score = Find<ScoreManager>("ScoreManager");
        // The distance limit lies between x -3.4 and -3.6 for Player1.
        Place("Player1", -3.4f, 0);
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        Assert.Equal("0.000", File.ReadAllText(Best));
        string time = score.time.ToString("f3");
        Place("Player1", -3.6f, 0);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
        // The file holds the time as read before the last placement, to three decimals; Trim
        // allows trailing whitespace.
        Assert.Equal(time, File.ReadAllText(Best).Trim());
    }
}
