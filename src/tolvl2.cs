using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Timed level end: after 20 seconds it loads build index 1.
/// </summary>
public class tolvl2 : MonoBehaviour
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
        if (time > 20.0)
        {
            SceneManager.LoadScene(1);
        }
    }
}
