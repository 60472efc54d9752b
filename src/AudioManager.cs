/*
 * Holds four audio sources assigned in the Inspector and gives each a play and a stop method, so
 * other scripts can trigger sound effects by finding this object. Start keeps the first instance
 * alive across scene loads and destroys any later copy.
 */
using UnityEngine.Audio;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource as_player_explosion;
    public AudioSource as_enemy_explosion;
    public AudioSource as_energy_blast;
    public AudioSource as_damage;
    /// <summary>
    /// Set in Start rather than Awake, so it stays null until the first instance's Start has run.
    /// </summary>
    public static AudioManager instance = null;

    private void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void PlayPlayerExplosion()
    {
        as_player_explosion.Play();
    }
    public void PlayEnemyExplosion()
    {
        as_enemy_explosion.Play();
    }
    public void PlayEnergyBlast()
    {
        as_energy_blast.Play();
    }
    public void PlayDamage()
    {
        as_damage.Play();
    }
    public void StopPlayerExplosion()
    {
        as_player_explosion.Stop();
    }
    public void StopEnemyExplosion()
    {
        as_enemy_explosion.Stop();
    }
    public void StopEnergyBlast()
    {
        as_energy_blast.Stop();
    }
    public void StopDamage()
    {
        as_damage.Stop();
    }
}
