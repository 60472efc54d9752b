/*
 * Spawns waves without end. Each wave places numberEnemies enemies at random delays and offsets
 * along the spawner's axis, cycling Little, Armed and Big. After every nemiciLaterali waves it
 * places a side spawner at x = 8 or x = -8, alternating sides, and resets the cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject BigEnemy;
    public GameObject ArmedEnemy;
    public GameObject LittleEnemy;
    public GameObject spawnerDestra;
    public GameObject spawnerSinistra;
    public float wait_sec_min_interval = 0.5f;
    public float wait_sec_max_interval = 2f;
    public int numberEnemies = 5;
    public float intervallo_spazio_min = -3f;
    public float intervallo_spazio_max = 3f;
    public string direzione = "alto";
    private Vector3 direction;
    int destra = 1;
    int conta = 0;
    public int nemiciLaterali=3;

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
        // The cycle advances before each Instantiate, so starting from BigEnemy makes the first
        // enemy a LittleEnemy.
        GameObject nemico = BigEnemy;
        // The loop never exits and runs until the coroutine is stopped, for example when this
        // object is disabled or destroyed.
        while (true)
        {
            if (direzione.CompareTo("alto") == 0)
                direction = transform.right;
            else if (direzione.CompareTo("sinistra") == 0 || direzione.CompareTo("destra") == 0)
                direction = transform.up;

            float wait_time = 2f;

            for (int i = 0; i < numberEnemies; ++i)
            {
                wait_time = Random.Range(wait_sec_min_interval, wait_sec_max_interval);
                float distanza = Random.Range(intervallo_spazio_min, intervallo_spazio_max);
                yield return new WaitForSeconds(wait_time);
                if (nemico == LittleEnemy)
                    nemico = ArmedEnemy;
                else if (nemico == ArmedEnemy)
                    nemico = BigEnemy;
                else
                    nemico = LittleEnemy;
                Instantiate(nemico, transform.position + distanza * direction, Quaternion.identity);
            }
            yield return new WaitForSeconds(wait_time);
            conta++;
            // With the default 3, the third, sixth and later multiples of three waves each add a
            // side spawner.
            if (conta == nemiciLaterali)
            {
                destra++;
                // Because the cycle advances before each spawn, this makes the next wave start
                // with ArmedEnemy.
                nemico = LittleEnemy;
                // destra starts at 1, so the first side spawner goes right (2 is even), the next
                // goes left, and so on.
                if (destra % 2 == 0)
                    Instantiate(spawnerDestra, new Vector3(8, 0, 0), Quaternion.identity);
                else
                    Instantiate(spawnerSinistra, new Vector3(-8, 0, 0), Quaternion.identity);
                conta = 0;
            }
        }
    }
}
