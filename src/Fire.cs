/*
 * Runs the shared special attack. While it is not armed, a timer fills the power-up slider and
 * arms the attack once the timer reaches secondiProssimoPowerUp seconds. Once armed, each change
 * in which single fire button is held counts one press. After numSequenzaTasti presses, a blast
 * appears two units above each player, and a coroutine removes both three seconds later. The count
 * resets once fire buttons have been held for tempoTasti seconds in total without finishing the
 * sequence.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class Fire : MonoBehaviour
{
    float secondi;
    int conta;
    public Slider PowerUpSlider;
    public float secondiProssimoPowerUp = 15f;
    public float secondiPowerUp = 0f;
    bool powerup=false;
    public float tempoTasti=3f;
    public int numSequenzaTasti=3;
    string lastkey;
    public GameObject blast;
    GameObject TempUlti1, TempUlti2;

    void Start()
    {
        PowerUpSlider.value = 0;
        conta = 0;
        secondi = 0;
        secondiPowerUp = 0;
        lastkey ="nessuno";
    }

    void FixedUpdate()
    {
        if (PowerUpSlider != null)
        {
            if (!powerup)
            {
                secondiPowerUp += Time.deltaTime;
                // Wraps at 60 seconds, but with the default threshold of 15 the timer is reset
                // below long before that.
                secondiPowerUp %= 60;
                PowerUpSlider.value = secondiPowerUp;
            }
            // While the attack is armed the timer stays at 0, so for any positive threshold this
            // arms the attack once per charge.
            if (secondiPowerUp >= secondiProssimoPowerUp)
            {
                powerup = true;
                secondiPowerUp = 0;
            }

            if (secondi >= tempoTasti)
            {
                conta = 0;
                secondi = 0;
                PowerUpSlider.value = 0;
            }

            if ((Input.GetAxis("FirePlayer1") == 1 || Input.GetAxis("FirePlayer2") == 1) && powerup==true)
            {
                // The window time only advances while a fire button is held with the power-up armed.
                secondi += Time.deltaTime;
                secondi %= 60;
                // Holding both buttons counts nothing, and the same button twice in a row counts
                // once because lastkey must change. Example: one, two, one gives three counts,
                // which meets the default of 3.
                if (Input.GetAxis("FirePlayer1") == 1 && Input.GetAxis("FirePlayer2") < 1)
                {
                    if (lastkey != "one")
                    {
                        lastkey = "one";
                        conta++;
                    }
                }
                else if (Input.GetAxis("FirePlayer2") == 1 && Input.GetAxis("FirePlayer1") < 1)
                {
                    if (lastkey != "two")
                    {
                        lastkey = "two";
                        conta++;
                    }
                }
            }
            if (conta >= numSequenzaTasti&&powerup==true)
            {
                secondi = 0;
                conta = 0;
                Player1 pl1 = GameObject.Find("Player1").GetComponent<Player1>();
                Player2 pl2 = GameObject.Find("Player2").GetComponent<Player2>();
                // If either component is null the count is lost but the attack stays armed.
                if (pl1 != null && pl2 != null)
                {
                    AudioManager audio = GameObject.Find("SoundManager").GetComponent<AudioManager>();
                    audio.PlayEnergyBlast();
                    GameObject player1 = GameObject.Find("Player1");
                    GameObject player2 = GameObject.Find("Player2");
                    TempUlti1 = Instantiate(blast, player1.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
                    TempUlti2 = Instantiate(blast, player2.transform.position + new Vector3(0, 2, 0), Quaternion.identity);
                    // The two fields hold only this pair for deleteFinal. With default settings,
                    // another pair needs a full 15-second charge, which is longer than the
                    // 3-second delay.
                    StartCoroutine(deleteFinal());
                    powerup = false;
                }
            }
        }
    }

    IEnumerator deleteFinal()
    {
        yield return new WaitForSeconds(3f);
        Destroy(TempUlti1);
        Destroy(TempUlti2);
    }
}
