using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// After 77 seconds it returns to build index 0.
/// </summary>
public class launcher : MonoBehaviour
{
    float time = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 77.0)
        {
            SceneManager.LoadScene(0);
        }
    }
}
