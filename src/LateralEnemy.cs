/*
 * Moves an enemy by shifting its transform down, left or right each frame, and destroys it below y
 * = -6 or when it touches a trigger. Touching the catena costs both players a life. Touching a
 * player passes that player's name to GameManager.Toglivita, which charges the other player. Every
 * removal plays the enemy explosion sound.
 */
using UnityEngine;

public class LateralEnemy : MonoBehaviour
{
    public float velocità = 100f;
    public string direzione = "basso";
    public string nomeNemico = "Little";
    private Vector3 direction;
    private GameManager gm;
    private AudioManager audio;

    // Start is called before the first frame update
    void Start()
    {
        audio = GameObject.Find("SoundManager").GetComponent<AudioManager>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        if (direzione.CompareTo("basso") == 0)
            direction = new Vector2(0, -velocità * Time.deltaTime);


        else if (direzione.CompareTo("sinistra") == 0)
            direction = new Vector2(-velocità * Time.deltaTime, 0);

        else if (direzione.CompareTo("destra") == 0)
            direction = new Vector2(velocità * Time.deltaTime, 0);

        // Shifts by velocità × deltaTime per frame, so 100 means 100 units per second at any frame
        // rate.
        gameObject.transform.position += direction;

        if (transform.position.y < -6)
            Destroy(gameObject);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("catena"))
        {
            Destroy(gameObject);
            // The three checks are independent, and the Toglivita call still runs because Destroy
            // takes effect at the end of the frame.
            gm.Toglivita("both");
        }
        if (collision.CompareTag("Player1"))
        {
            gm.Toglivita("Player2");
            Destroy(gameObject);
        }
        if (collision.CompareTag("Player2"))
        {
            gm.Toglivita("Player1");
            Destroy(gameObject);
        }
    }
    void OnDestroy()
    {
        audio.PlayEnemyExplosion();
    }
}
