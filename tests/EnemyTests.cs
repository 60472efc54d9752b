using UnityEngine;
using UnityEngine.Audio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EnemyTests
{
    [Fact]
    public void EnemyFallsAndExplodesWhenRemovedBelowTheScreen()
    {
        Engine.Reset();
        AudioManager audio = new GameObject("SoundManager").AddComponent<AudioManager>();
        audio.as_player_explosion = new GameObject("PlayerExplosion").AddComponent<AudioSource>();
        audio.as_enemy_explosion = new GameObject("EnemyExplosion").AddComponent<AudioSource>();
        audio.as_energy_blast = new GameObject("EnergyBlast").AddComponent<AudioSource>();
        audio.as_damage = new GameObject("Damage").AddComponent<AudioSource>();
        new GameObject("GameManager");
        GameObject prefab = GameObject.Prefab("LittleEnemy");
        prefab.tag = "Enemy";
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<Enemy>().velocità = 100f;
        GameObject enemy = Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);

        Engine.Run(0.1f);
        float start = enemy.transform.position.y;
        Engine.Run(1f);
        Assert.Equal(start - 2f, enemy.transform.position.y, 3);
        Assert.False(audio.as_enemy_explosion.isPlaying);

        Engine.Run(2f);
        Assert.True(enemy == null);
        Assert.True(audio.as_enemy_explosion.isPlaying);
    }
}
