/*
 * Moves an enemy down, left or right through its Rigidbody2D. It removes the enemy when it drops
 * below y = -6 or hits the chain, a player or a blast, and plays the enemy explosion sound on
 * every removal. Only a hit on the chain costs lives, one from each player, through the
 * GameManager.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float velocità = 100f;
    public string direzione = "basso";
    public string nomeNemico = "Little";

    private Rigidbody2D rb;
    private Vector2 direction;
    private GameManager gm;
    private AudioManager audio;

    // Start is called before the first frame update
    void Start()
    {
        audio = GameObject.Find("SoundManager").GetComponent<AudioManager>();
        rb = GetComponent<Rigidbody2D>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        // Any other direzione value leaves direction at its previous value, which is zero if no
        // branch has ever matched.
        if (direzione.CompareTo("basso") == 0)
            direction = new Vector2(0, -velocità * Time.deltaTime);


        else if (direzione.CompareTo("sinistra") == 0)
            direction = new Vector2(-velocità * Time.deltaTime, 0);

        else if (direzione.CompareTo("destra") == 0)
            direction = new Vector2(velocità * Time.deltaTime, 0);

        // The speed is scaled by deltaTime before being used as a velocity, so with 100 and a 60
        // fps frame this sets about 1.67 units per second.
        rb.velocity = direction;

        if (transform.position.y < -6)
            Destroy(gameObject);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "catena")
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so this call still runs after it.
            gm.Toglivita("both");
        }
        if (coll.gameObject.tag == "Player1" || coll.gameObject.tag == "Player2")
            Destroy(gameObject);

        if(coll.gameObject.tag== "Blast")
            Destroy(gameObject);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Blast"))
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Runs for every removal, including the clearing in GameManager.DestroyPlayer, so each removed
    /// enemy plays the explosion sound.
    /// </summary>
    void OnDestroy()
    {
        audio.PlayEnemyExplosion();
    }
}
