/*
 * Moves a Rigidbody player from axis input, lifts it while Space is held, plays a particle effect
 * while B is held and spawns projectile copies while Left Control is held. Collisions with named
 * pickups destroy them and reveal the matching held object, and the shield pickup sets
 * shieldactive. The trigger handler checks shieldactive before taking honeybar damage, and Update
 * shows honeybar in the text each frame. Touching "endone" loads scene build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
    {
    private Rigidbody rg;
    int speed = 8;
    private float h;
    private float v;
    private Vector3 velocity;
    public ParticleSystem ps;
    public GameObject enemy;
    public GameObject shield;
    public GameObject player;
    public GameObject gameshield;
    public GameObject spear;
    public GameObject gamespear;
    public GameObject spearp;
    public int honeybar = 100;
    public int shieldpower = 50;
    public bool shieldactive = false;
    public Rigidbody rigidB;
    public Text txt;

    void Start()
    {
        // Update dereferences rg every frame, so it has to be fetched here before the first
        // Update.
        rg = GetComponent<Rigidbody>();
        ps.Stop();
        // Both held objects stay hidden until OnCollisionEnter enables them on pickup.
        gameshield.SetActive(false);
        gamespear.SetActive(false);



    }


    // Update is called once per frame
    void Update()
    {
        // Refreshing every frame makes a decrement from OnTriggerEnter show up on the next frame.
        txt.text = honeybar.ToString();
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        // Both axes are negated, so full right input (h = 1) at speed 8 gives x = -8.
        velocity = new Vector3(-h * speed, 0, -v * speed);
        // The step scales by the fixed timestep; at 0.02 full input moves 0.16 units per frame.
        rg.MovePosition(rg.position + velocity * Time.fixedDeltaTime);
        if (Input.GetKey(KeyCode.Space))
        {
            transform.position += transform.up * 10.0f * Time.deltaTime;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            ps.Play();
        }
        if (Input.GetKeyUp(KeyCode.B))
        {
            ps.Stop();
        }
        if (Input.GetKey(KeyCode.LeftControl))
        {
            // GetKey is true on every held frame, so holding the key spawns one copy of rigidB per
            // frame at the player's pose, moving forward at 1 unit per second.
            Rigidbody projectile = Instantiate(rigidB, transform.position, transform.rotation);
            projectile.velocity = transform.forward * 1.0f;
        }


    }
    private void OnCollisionEnter(Collision coll)
    {


        // The match is by object name, and it destroys the object assigned to the enemy field
        // rather than coll.gameObject.
        if (coll.gameObject.name == "enemy")
        {
            Destroy(enemy);
        }
        
        if (coll.gameObject.name == "shield")
        {
            Destroy(shield);
            gameshield.SetActive(true);
            shieldactive = true;
        }

        if (coll.gameObject.name == "spear")
        {
            Destroy(spear);
            gamespear.SetActive(true);
        }

        if (coll.gameObject.name == "sphere_c")
        {
            
        }

        if (coll.gameObject.name == "endone")
        {
           
                SceneManager.LoadScene(1);
        
        }

    }

    private void OnTriggerEnter(Collider c)
    {
        if (c.name == "sphere_c")
        {
            // With the shield collected a hit costs nothing; otherwise each hit costs 50, so 100
            // reaches 0 after two hits and goes on below it.
            if (shieldactive == true)
            {

            }
            else
            {
                honeybar -= 50;
                Debug.Log(honeybar);
            }
        }
    }
}
