/*
 * Moves a 2D player straight through its transform with the arrow keys. Touching the shield
 * records that it was obtained. A later collision with the wall destroys the wall only if that
 * shield contact came first.
 */
using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour
{


    private Rigidbody2D rg;
    int speed = 4;
    private float h;
    private float v;
    private Vector2 velocity;
    public GameObject shield;
    bool shield_obtained = false;
    public GameObject wall;




    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody2D>();
    
      
    }

    // Update is called once per frame
    void Update()
    {

        // for horzontal move ment
        if (Input.GetKey(KeyCode.RightArrow))
            transform.position += transform.right * speed * Time.deltaTime;
        // Right and left are checked separately, so holding both cancels out.
        if (Input.GetKey(KeyCode.LeftArrow))
            transform.position -= transform.right * speed * Time.deltaTime;
        // This step has no deltaTime, so each held frame rises a fixed 0.6 units whatever the
        // frame rate.
        if (Input.GetKey(KeyCode.UpArrow))
            transform.position += transform.up * 0.6f;

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "shield")
        {
            Destroy(shield);
            shield_obtained = true;
        }
        if (coll.gameObject.name == "wall")
        {
            // The flag is only set by the shield branch, so the wall stays until the shield has
            // been touched.
            if (shield_obtained == true)
                Destroy(wall);
        }
    }

}
