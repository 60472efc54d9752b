using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The engine's scenes, built from the game's own classes when they load: "Gameplay", and the menu
/// scenes ("Menu", "Credits", "GameOver"), whose buttons call the object named MainMenu. The screen
/// runs from -9 to 9 across and from -5 to 5 up.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        if (name != "Gameplay")
        {
            new GameObject("MainMenu").AddComponent<MainMenu>();
            return;
        }
        GameObject sound = new GameObject("SoundManager");
        AudioManager audio = sound.AddComponent<AudioManager>();
        audio.as_player_explosion = new GameObject("PlayerExplosion", sound.transform).AddComponent<AudioSource>();
        audio.as_enemy_explosion = new GameObject("EnemyExplosion", sound.transform).AddComponent<AudioSource>();
        audio.as_energy_blast = new GameObject("EnergyBlast", sound.transform).AddComponent<AudioSource>();
        audio.as_damage = new GameObject("Damage", sound.transform).AddComponent<AudioSource>();

        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.catena = GameObject.Prefab("Catena");
        Ship(game.catena, "Player1", -1.5f).AddComponent<Player1>();
        Ship(game.catena, "Player2", 1.5f).AddComponent<Player2>();
        for (int i = 0; i < 12; i++)
            Box(new GameObject(i == 0 ? "Rope" : "Rope (" + i + ")", game.catena.transform), "catena", -1.1f + 0.2f * i, 0, 0.2f, 0.1f, false);
        for (int i = 0; i < 2; i++)
        {
            game.imagePlayer1[i] = new GameObject("LifePlayer1 (" + i + ")").AddComponent<Image>();
            game.imagePlayer2[i] = new GameObject("LifePlayer2 (" + i + ")").AddComponent<Image>();
        }

        ScoreManager score = new GameObject("ScoreManager").AddComponent<ScoreManager>();
        score.uitime = new GameObject("Time", score.transform).AddComponent<Text>();
        score.uihightime = new GameObject("BestTime", score.transform).AddComponent<Text>();

        Fire fire = new GameObject("Fire").AddComponent<Fire>();
        fire.PowerUpSlider = new GameObject("PowerUpSlider", fire.transform).AddComponent<Slider>();
        fire.blast = Box(GameObject.Prefab("Blast"), "Blast", 0, 0, 1.5f, 1.5f, true);

        Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
        spawner.transform.position = new Vector3(0, 6, 0);
        spawner.LittleEnemy = Enemy("LittleEnemy", "Little", 0.5f);
        spawner.ArmedEnemy = Enemy("ArmedEnemy", "Armed", 0.75f);
        spawner.BigEnemy = Enemy("BigEnemy", "Big", 1f);
        spawner.spawnerDestra = SideSpawner("SpawnerDestra", "destra", "sinistra");
        spawner.spawnerSinistra = SideSpawner("SpawnerSinistra", "sinistra", "destra");

        Box(new GameObject("Top"), "Top", 0, 5.5f, 20, 1, true);
        Box(new GameObject("Bottom"), "Bottom", 0, -5.5f, 20, 1, true);
        Box(new GameObject("Left"), "Left", -9.5f, 0, 1, 12, true);
        Box(new GameObject("Right"), "Right", 9.5f, 0, 1, 12, true);
    }

    /// <summary>
    /// Tags the object, places it at (x, y) from its parent and gives it a box of the given size.
    /// </summary>
    static GameObject Box(GameObject part, string tag, float x, float y, float width, float height, bool trigger)
    {
        part.tag = tag;
        part.transform.localPosition = new Vector3(x, y, 0);
        BoxCollider2D box = part.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return part;
    }

    /// <summary>
    /// A ship of the chain, tagged with its name, with a body that its script moves.
    /// </summary>
    static GameObject Ship(GameObject chain, string name, float x)
    {
        GameObject ship = Box(new GameObject(name, chain.transform), name, x, 0, 0.5f, 0.5f, false);
        ship.AddComponent<Rigidbody2D>();
        return ship;
    }

    static GameObject Enemy(string name, string kind, float size)
    {
        GameObject enemy = Box(GameObject.Prefab(name), "Enemy", 0, 0, size, size, false);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Enemy>().nomeNemico = kind;
        return enemy;
    }

    /// <summary>
    /// A side spawner whose enemies cross the screen at 4 units a second, in the given direction.
    /// </summary>
    static GameObject SideSpawner(string name, string side, string direzione)
    {
        LateralEnemy enemy = Box(GameObject.Prefab("LateralEnemy"), "Enemy", 0, 0, 0.5f, 0.5f, true).AddComponent<LateralEnemy>();
        enemy.direzione = direzione;
        enemy.velocità = 4f;
        MiniSpawner spawner = GameObject.Prefab(name).AddComponent<MiniSpawner>();
        spawner.direzione = side;
        spawner.Enemy = enemy.gameObject;
        return spawner.gameObject;
    }
}
