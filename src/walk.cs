/*
 * Moves a Rigidbody character from remapped axes and lifts it while Space is held. The animator
 * runs only while there is input, so the pose freezes when standing still. Collisions with three
 * named objects each load a different scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class walk : MonoBehaviour
{
    Animator anim;
    private float h;
    private float v;
    private Vector3 velocity;
    private int speed = 12;
    [SerializeField]
    private float jumpForce =1000;

    /// <summary>
    /// The serialized value is replaced in Start by the attached Rigidbody.
    /// </summary>
    [SerializeField]
    private Rigidbody rg;
    // Start is called before the first frame update
    void Start()
    {
        rg = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        // Kept off until movement input arrives, so the model stays still at start.
        anim.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        // Vertical drives x and horizontal drives negative z; v = 1, h = 0 gives (12, 0, 0).
        velocity = new Vector3(v * speed, 0,-h * speed);
        rg.MovePosition(rg.position + velocity * Time.fixedDeltaTime);
        if (Input.GetKey(KeyCode.Space))
        {
            transform.position += transform.up * 20.0f * Time.deltaTime;
        }

        // Any nonzero axis value counts as input, including the smoothing tail after a key is
        // released.
        if (h != 0 || v != 0)
        {
            anim.enabled = true;

        }
        else
        {
            anim.enabled = false;
        }
    }
    private void OnCollisionEnter(Collision coll)
    {
        // The checks are independent, and each load ends the current scene.
        if (coll.gameObject.name == "shield")
        {
            SceneManager.LoadScene(6);
        }
        if (coll.gameObject.name == "endcy1")
        {
            SceneManager.LoadScene(7);
        }
        if (coll.gameObject.name == "endcy2")
        {
            SceneManager.LoadScene(8);
        }
    }
}
