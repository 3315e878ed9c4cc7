using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Timed level end: after 15 seconds it loads build index 2.
/// </summary>
public class tolvl3 : MonoBehaviour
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
        if (time > 15.0)
        {
            SceneManager.LoadScene(2);
        }
    }
}
