using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Waits a little over five seconds, then loads build index 4.
/// </summary>
public class splahser : MonoBehaviour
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
        if (time > 5.0)
        {
            // Keeps calling LoadScene each frame until the scene swaps.
            SceneManager.LoadScene(4);
        }
    }
}
