/*
 * Spawns numberEnemies copies of the Enemy prefab at random delays, each offset randomly along a
 * line through the spawner. It then waits once more and destroys the spawner itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniSpawner : MonoBehaviour
{
    public GameObject Enemy;
    public float wait_sec_min_interval = 0.5f;
    public float wait_sec_max_interval = 2f;
    public int numberEnemies = 5;
    public float intervallo_spazio_min = -3f;
    public float intervallo_spazio_max = 3f;
    public string direzione = "destra";
    private Vector3 direction;
    int destra = 0;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Spawn());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Spawn()
    {
        // "alto" spreads enemies horizontally and "sinistra" or "destra" spreads them vertically.
        // Any other value leaves direction at zero, so every enemy appears at the spawner itself.
        if (direzione.CompareTo("alto") == 0)
            direction = transform.right;
        else if (direzione.CompareTo("sinistra") == 0 || direzione.CompareTo("destra") == 0)
            direction = transform.up;

        float wait_time = 2f;

        for (int i = 0; i < numberEnemies; ++i)
        {
            // Float Random.Range includes both ends, so by default the delay is 0.5 to 2 seconds
            // and the offset is -3 to 3 units.
            wait_time = Random.Range(wait_sec_min_interval, wait_sec_max_interval);
            float distanza = Random.Range(intervallo_spazio_min, intervallo_spazio_max);
            yield return new WaitForSeconds(wait_time);
            Instantiate(Enemy, transform.position + distanza * direction, Quaternion.identity);
        }
        // Reuses the last delay, or 2 seconds if numberEnemies is 0 or less.
        yield return new WaitForSeconds(wait_time);
        Destroy(gameObject);
    }
}
