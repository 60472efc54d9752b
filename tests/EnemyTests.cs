/*
 * Drives frames of a fresh Gameplay scene to check how enemies move, what their hits cost the
 * ships and the order in which the spawners release them. Each test places enemies from the
 * spawner's prefabs, then reads positions, lives, sounds and the active scene. One frame is 0.02
 * s, so Run(1f) is 50 frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class EnemyTests
{
    [Fact]
    public void EnemiesFallOrCrossAndHitTheShips()
    {
        Gameplay();
        Spawner spawner = Find<Spawner>("Spawner");
        GameManager game = Find<GameManager>("GameManager");
        Engine.Frame();
        GameObject enemy = Spawn(spawner.LittleEnemy, new Vector3(5, 0, 0));
        Engine.Run(0.1f);
        float start = enemy.transform.position.y;
        Engine.Run(1f);
        // Falling 2 units in 50 frames is 0.04 a frame, 2 units a second.
        Assert.Equal(start - 2f, enemy.transform.position.y, 3);
        Assert.False(Find<AudioSource>("EnemyExplosion").isPlaying);
        Engine.Run(2f);
        // By now it is below y -4.75, where its 0.5 box starts to overlap the Bottom wall box,
        // which spans -6 to -5.
        Assert.True(enemy == null);
        Assert.True(Find<AudioSource>("EnemyExplosion").isPlaying);
        Find<AudioManager>("SoundManager").StopEnemyExplosion();

        GameObject lateral = spawner.spawnerDestra.GetComponent<MiniSpawner>().Enemy;
        GameObject crossing = Spawn(lateral, new Vector3(5, 3, 0));
        Engine.Run(0.5f);
        // The right spawner's lateral enemy heads "sinistra" at 4 units a second, so 25 frames
        // take it from x 5 to 3.
        Near(3, 3, crossing.transform.position);
        Spawn(lateral, At("Player1"));
        Engine.Frame();
        // A lateral enemy placed on a ship costs that ship one life.
        Assert.Equal((1, 2), (game.vitePlayer1, game.vitePlayer2));
        Assert.True(Find<AudioSource>("EnemyExplosion").isPlaying);
        Spawn(lateral, At("Player2"));
        Engine.Frame();
        Assert.Equal((1, 1), (game.vitePlayer1, game.vitePlayer2));
    }

    [Fact]
    public void EnemiesStillOrBlastedOrOnTheChain()
    {
        Gameplay();
        Spawner spawner = Find<Spawner>("Spawner");
        GameObject blast = Find<Fire>("Fire").blast;
        GameManager game = Find<GameManager>("GameManager");
        Engine.Frame();
        GameObject still = Spawn(spawner.BigEnemy, new Vector3(5, 3, 0));
        still.GetComponent<Enemy>().direzione = "su";
        Engine.Run(0.5f);
        Near(5, 3, still.transform.position);
        // With centres 0.5 apart, the blast's 1.5 box meets the enemy's 1 box, so one frame is
        // enough.
        Spawn(blast, new Vector3(5, 3.5f, 0));
        Engine.Frame();
        Assert.True(still == null);

        // A falling enemy on the chain's middle ropes costs no life, while a lateral one there
        // costs each ship a life.
        Spawn(spawner.LittleEnemy, new Vector3(0, 0, 0));
        Engine.Frame();
        Assert.Equal((1, 1), (game.vitePlayer1, game.vitePlayer2));
        Spawn(spawner.spawnerSinistra.GetComponent<MiniSpawner>().Enemy, new Vector3(0, 0, 0));
        Engine.Frame();
        Assert.Equal((0, 0), (game.vitePlayer1, game.vitePlayer2));
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WavesRunLittleArmedBigAndSideSpawnersAlternate()
    {
        Open("Gameplay");
        Spawner spawner = Find<Spawner>("Spawner");
        // Equal bounds fix every random draw, so the waves' timing and spacing repeat on every
        // run.
        spawner.wait_sec_min_interval = spawner.wait_sec_max_interval = 0.1f;
        spawner.intervallo_spazio_min = spawner.intervallo_spazio_max = 5;
        spawner.numberEnemies = 2;
        spawner.nemiciLaterali = 1;
        MiniSpawner side = spawner.spawnerDestra.GetComponent<MiniSpawner>();
        side.wait_sec_min_interval = side.wait_sec_max_interval = 0.1f;
        side.intervallo_spazio_min = side.intervallo_spazio_max = 2;
        side.numberEnemies = 2;
        Engine.Run(0.34f);
        Near(8, 0, At("SpawnerDestra(Clone)"));
        Assert.Null(GameObject.Find("SpawnerSinistra(Clone)"));
        Engine.Run(0.46f);
        Assert.Null(GameObject.Find("SpawnerDestra(Clone)"));
        Near(-8, 0, At("SpawnerSinistra(Clone)"));
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // FindGameObjectsWithTag keeps scene order, which is spawn order here.
        Assert.Equal(new[] { "LittleEnemy(Clone)", "ArmedEnemy(Clone)", "ArmedEnemy(Clone)", "BigEnemy(Clone)", "ArmedEnemy(Clone)" },
            enemies.Where(e => e.GetComponent<Enemy>() != null).Select(e => e.name));
        Assert.Equal(new[] { 2f, 2f }, enemies.Where(e => e.GetComponent<LateralEnemy>() != null).Select(e => e.transform.position.y));
    }
}
