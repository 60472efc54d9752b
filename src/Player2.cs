/*
 * Moves a second Rigidbody2D from the RightH and RightV axes, with RightV negated so a positive
 * value moves down. Only a Top trigger is tracked; while it is overlapped, input that would move
 * up is dropped. An Enemy collision or a Bottom trigger destroys the object and reports "Player2"
 * to the GameManager.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{
    Rigidbody2D rb;
    public float velocity = 300;
    public bool onTop = false;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // Since RightV is negated, RightV <= 0 means upward or no motion, which the top edge
        // blocks, while RightV > 0 moves down and is kept.
        if(onTop==false)
        rb.velocity = new Vector2(Input.GetAxis("RightH") * velocity * Time.deltaTime, Input.GetAxis("RightV") * -velocity * Time.deltaTime);

        else if(onTop==true && Input.GetAxis("RightV") <= 0.0)
        rb.velocity = new Vector2(Input.GetAxis("RightH") * velocity * Time.deltaTime, 0);
        else if(onTop==true && Input.GetAxis("RightV") > 0.0)
        rb.velocity = new Vector2(Input.GetAxis("RightH") * velocity * Time.deltaTime, Input.GetAxis("RightV") * -velocity * Time.deltaTime);       
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == "Enemy"){ 
        Destroy(gameObject);
        GameManager instance = GameObject.Find("GameManager").GetComponent<GameManager>();
        instance.Toglivita("Player2");
        }
    }

    public void  OnTriggerEnter2D(Collider2D other) {
        // Bottom is checked before Top, and both checks run on the same collider.
        if(other.CompareTag("Bottom")){
            Destroy(gameObject);
            GameManager instance = GameObject.Find("GameManager").GetComponent<GameManager>();
            instance.Toglivita("Player2");
        }  
        if(other.CompareTag("Top")){
            onTop = true;
        }   
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Top"))
        {
            onTop = false;
        }
    }
}
