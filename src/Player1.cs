/*
 * Moves a Rigidbody2D each physics step from the Horizontal and Vertical input axes, scaled by
 * velocity and Time.deltaTime. Entering and leaving triggers tagged Top, Right or Left sets and
 * clears flags that FixedUpdate reads, so the velocity part pointing into that edge is zeroed
 * while moving away from it still works. An Enemy collision or a Bottom trigger destroys the
 * object and reports "Player1" to the GameManager's Toglivita.
 */
using UnityEngine;

public class Player1 : MonoBehaviour
{
    /// <summary>
    /// Set in Start from the same GameObject and written in every FixedUpdate.
    /// </summary>
    Rigidbody2D rb;
    /// <summary>
    /// Multiplied by the axis value and Time.deltaTime, e.g. an axis of 1 with 300 at a 0.02 s step
    /// gives a speed of 6.
    /// </summary>
    public float velocity = 300;
    public bool onTop = false;
    public bool onRight = false;
    public bool onLeft = false;
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// If two flags are set, such as onTop and onRight, only the top branches run, so the right
    /// edge does not stop rightward input.
    /// </summary>
    void FixedUpdate()
    {
        // Top is checked before the sides, and at each edge one of its branches always runs.
        if(onTop==false && onRight==false && onLeft==false)
        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * velocity * Time.deltaTime, Input.GetAxis("Vertical") * velocity * Time.deltaTime);

        else if(onTop==true && Input.GetAxis("Vertical") >= 0)
        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * velocity * Time.deltaTime, 0);
        else if(onTop==true && Input.GetAxis("Vertical") < 0)
        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * velocity * Time.deltaTime, Input.GetAxis("Vertical") * velocity * Time.deltaTime);

        else if(onRight==true && Input.GetAxis("Horizontal") >= 0)
        rb.velocity = new Vector2(0, Input.GetAxis("Vertical") * velocity * Time.deltaTime);
        else if(onRight==true && Input.GetAxis("Horizontal") < 0)
        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * velocity * Time.deltaTime, Input.GetAxis("Vertical") * velocity * Time.deltaTime);

        else if(onLeft==true && Input.GetAxis("Horizontal") <= 0)
        rb.velocity = new Vector2(0, Input.GetAxis("Vertical") * velocity * Time.deltaTime);
        else if(onLeft==true && Input.GetAxis("Horizontal") > 0)
        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * velocity * Time.deltaTime, Input.GetAxis("Vertical") * velocity * Time.deltaTime);
    }

    void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == "Enemy"){ 
        Destroy(gameObject);
        // Destroy takes effect later in the frame, so this lookup by object name and the report
        // still run.
        GameManager instance = GameObject.Find("GameManager").GetComponent<GameManager>();
        instance.Toglivita("Player1");
        }
    }

    public void  OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Bottom")){
            Destroy(gameObject);
            GameManager instance = GameObject.Find("GameManager").GetComponent<GameManager>();
            instance.Toglivita("Player1");
        }  
        if(other.CompareTag("Top")){
            onTop = true;
        }  
        if(other.CompareTag("Right")){
            onRight = true;
        }  
        if(other.CompareTag("Left")){
            onLeft = true;
        }   
    }

    /// <summary>
    /// Clearing each flag on exit brings back free two-axis movement once no edge trigger is
    /// overlapped.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Top"))
        {
            onTop = false;
        }
        if (collision.CompareTag("Right"))
        {
            onRight = false;
        }
        if (collision.CompareTag("Left"))
        {
            onLeft = false;
        }
    }
}
