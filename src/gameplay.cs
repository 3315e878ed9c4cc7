/*
 * Tracks player health and one enemy's health, writing both to UI text every frame. Holding E sets
 * an animator bool and shieldapply. While shieldapply is set, hits from two named particle systems
 * show the deflection object and cost the enemy health instead of the player. Wall contact sets
 * collied on enter and clears it on exit, so holding E while touching the wall destroys it. Named
 * bats cost 1 health per collision or trigger entry, honey adds 20, and the enemy is destroyed
 * once its health goes below zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class gameplay : MonoBehaviour
{
    public int health = 10;
    public Text hp;
    public Text eh;
    public bool shieldactive = false;
    public bool spearactve = false;
    public bool shieldapply = false;
    public bool collied = false;
    public int mamitohealth = 25;
    public int wolfhealth = 35;
    public int jorohealth = 50;
    Animator animator;
    public GameObject honey;
    public GameObject shield;
    public GameObject wall;
    public GameObject mamito;
    public GameObject defelectionweapon;
    ParticleSystem PSystem;
    ParticleCollisionEvent[] CollisionEvents;
    // Start is called before the first frame update
    void Start()
    {
        hp.text = health.ToString();
        eh.text = mamitohealth.ToString();
        animator = GetComponent<Animator>();
        // Hidden until the first deflected particle hit turns it on.
        defelectionweapon.SetActive(false);




    }

    // Update is called once per frame
    void Update()
    {
        eh.text = mamitohealth.ToString();

        hp.text = health.ToString();
        // The starting value of 10 already meets this, and no shown branch sets the color back.
        if (health <= 10)
            hp.color = Color.red;


        hp.text = health.ToString();
        if(Input.GetKey(KeyCode.E))
        {
            animator.SetBool("shieldactive",true);
            shieldapply = true;
        }
           
        else
        {
            animator.SetBool("shieldactive",false);
            shieldapply = false;
        }
        // GetKeyDown is true only on the press frame, so spearactive stays true for one frame and
        // the else branch clears it on the next.
        if(Input.GetKeyDown(KeyCode.F))
        {
            animator.SetBool("spearactive",true);

           
        }
        else
            animator.SetBool("spearactive", false);
        // Both the ongoing wall contact and a held E must hold in the same frame.
        if (collied == true && shieldapply == true)
        {
            Destroy(wall);
        }

        // Strictly below zero, so from 25 it takes 26 deflected hits.
        if (mamitohealth < 0)
        {
            Destroy(mamito);
            Destroy(defelectionweapon);

        }
        
    }

    private void OnCollisionEnter(Collision coll)
    {
        

        if (coll.gameObject.name == "newH")
        {
            Destroy(honey);
            health += 20;

        }
        if (coll.gameObject.name == "shield")
        {
            Destroy(shield);

        }
        if (coll.gameObject.name == "wall")
        {
            collied = true;
        }


        // The same five names are checked in OnTriggerEnter, so both collider kinds cost health.
        if (coll.gameObject.name == "bat1" || coll.gameObject.name == "bat2" || coll.gameObject.name == "bat3" || coll.gameObject.name == "bat4" || coll.gameObject.name == "bat5")
        {
            health = health - 1;

        }
    }

    void OnCollisionExit(Collision c)
    {
        if (c.gameObject.name == ("wall"))
        {
            collied = false;

        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        
        if(coll.gameObject.name == "bat1" || coll.gameObject.name == "bat2" || coll.gameObject.name == "bat3" || coll.gameObject.name == "bat4" || coll.gameObject.name == "bat5")
        {
            health = health - 1;

        }
    }
    /// <summary>
    /// Each message costs the player or the enemy one point, depending on whether E is held at that
    /// moment.
    /// </summary>
    void OnParticleCollision(GameObject particleHolderObject)
    {
        
        if(particleHolderObject.name == "Particle System" || particleHolderObject.name == "Particle System6")
        {
            if(shieldapply == false)
            {
                
                    health = health - 1;
            }
            else 
            {

                defelectionweapon.SetActive(true);
                mamitohealth =mamitohealth - 1;
            }
        }
           
    }
    
}
