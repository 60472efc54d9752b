/*
 * Tracks two lives per player and ends the round. Each frame it measures the distance between the
 * players, and past distanzaMassimaplayer it destroys them and goes to game over. Enemies report
 * hits through Toglivita, which takes a life and hides a life icon. It then clears the players,
 * rope segments and tagged enemies through DestroyPlayer and spawns a new catena prefab at (assex,
 * assey). GameOver saves the time through ScoreManager and loads the GameOver scene once either
 * player has no lives left.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    HingeJoint2D hj;
    public static GameManager instance = null;
    public Image[] imagePlayer1 = new Image[2];
    public Image[] imagePlayer2 = new Image[2];
    public Text score;
    public Text highscore;
    public GameObject catena;
    float distance;
    public float distanzaMassimaplayer = 5f;
    public float assex = 0f;
    public float assey = 0f;
    public float distanzaSpawn = 3f;
    GameObject player1, player2, rope;
    Scene scena;
    public int vitePlayer1 = 2, vitePlayer2 = 2;

    // Start is called before the first frame update
    void Start()
    {
        Instantiate(catena, new Vector3(assex, assey, 0f), Quaternion.identity);
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
        rope = GameObject.Find("Rope");
    }

    // Update is called once per frame
    void Update()
    {
        // Uses fresh lookups instead of the cached fields, so the check is skipped whenever either
        // named player is absent.
        if (GameObject.Find("Player1") != null && GameObject.Find("Player2") != null)
        {
            distance = Vector3.Distance(GameObject.Find("Player1").transform.position, GameObject.Find("Player2").transform.position);
            if (distance > distanzaMassimaplayer)
            {
                NemiciFilo();
            }
        }
    }

    public void NemiciFilo()
    {
        DestroyPlayer();
        // Zeroing both counts makes GameOver's check pass no matter how many lives remained.
        vitePlayer1 = 0;
        vitePlayer2 = 0;
        GameOver();
    }

    public void GameOver()
    {
        ScoreManager sc = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        // One player at zero is enough to end the game; while both are above zero the call does
        // nothing.
        if (vitePlayer1 <= 0 || vitePlayer2 <= 0)
        {
            sc.UpdateScore();
            SceneManager.LoadScene("GameOver");
        }
    }

    /// <summary>
    /// The argument names the player whose contact caused the hit, and the other player pays.
    /// "Player2" costs Player1 a life, "Player1" costs Player2 one, and "both" costs each one. Any
    /// other string changes nothing but still reaches GameOver.
    /// </summary>
    public void Toglivita(string player)
    {
        // A hit after the game is over, in the same step, costs nothing.
        if (vitePlayer1 <= 0 || vitePlayer2 <= 0)
            return;
        // attiva is local and set again on every call, so it never blocks a later call.
        bool attiva = true;
        AudioManager audio = GameObject.Find("SoundManager").GetComponent<AudioManager>();
        if (player.CompareTo("Player2") == 0)
        {
            if (attiva)
            {
                attiva = false;
                vitePlayer1--;
                audio.PlayDamage();
                DestroyPlayer();
                // The icon index is the new life count. From 2 lives, the first loss hides index 1
                // and the second hides index 0, and the early return keeps the index from going
                // below 0.
                imagePlayer1[vitePlayer1].enabled = false;
                // The fresh chain replaces the one DestroyPlayer just removed. The lookups right
                // after it may still return the old objects, since Destroy takes effect at the end
                // of the frame.
                Instantiate(catena, new Vector3(assex, assey, 0f), Quaternion.identity);
                player1 = GameObject.Find("Player1");
                player2 = GameObject.Find("Player2");
            }
        }
        if (player.CompareTo("Player1") == 0)
        {
            if (attiva)
            {
                attiva = false;
                vitePlayer2--;
                audio.PlayDamage();
                DestroyPlayer();
                imagePlayer2[vitePlayer2].enabled = false;
                Instantiate(catena, new Vector3(assex, assey, 0f), Quaternion.identity);
                player1 = GameObject.Find("Player1");
                player2 = GameObject.Find("Player2");
            }
        }
        if (player.CompareTo("both") == 0)
        {
            if (attiva)
            {
                attiva = false;
                vitePlayer2--;
                vitePlayer1--;
                audio.PlayPlayerExplosion();
                DestroyPlayer();
                imagePlayer2[vitePlayer2].enabled = false;
                imagePlayer1[vitePlayer1].enabled = false;
                Instantiate(catena, new Vector3(assex, assey, 0f), Quaternion.identity);
                player1 = GameObject.Find("Player1");
                player2 = GameObject.Find("Player2");
            }
        }
        attiva = true;
        // Runs after every branch and loads the GameOver scene only if a count reached zero.
        GameOver();
    }

    public void DestroyPlayer()
    {
        AudioManager audio = GameObject.Find("SoundManager").GetComponent<AudioManager>();
        player1 = GameObject.Find("Player1");
        player2 = GameObject.Find("Player2");
        rope = GameObject.Find("Rope");
        Destroy(rope);
        // Removes the segments named Rope (1) through Rope (11); any segment numbered above that
        // is left in place.
        for (int i = 1; i < 12; i++)
        {
            rope = GameObject.Find("Rope (" + i + ")");
            Destroy(rope);
        }

        // Only objects tagged Enemy are cleared here.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemies)
            Destroy(enemy);

        Destroy(player1);
        Destroy(player2);
        audio.PlayPlayerExplosion();
    }
}
