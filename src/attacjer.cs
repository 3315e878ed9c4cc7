using UnityEngine;

/// <summary>
/// Replays layer 0 from a quarter of its length every frame, so the animation holds on one pose.
/// </summary>
public class attacjer : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (null != anim)
        {
            anim.Play("", 0, 0.25f);
        }
    }
}
