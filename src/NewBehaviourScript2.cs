using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// The Start and Update hooks are empty, so the component has no behaviour.
/// </summary>
public class NewBehaviourScript2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
