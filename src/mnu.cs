using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mnu : MonoBehaviour
{
    public Button playbutton;
    // Start is called before the first frame update
    void Start()
    {
        playbutton.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        // Starts the game at build index 5.
        SceneManager.LoadScene(5);
    }







    // Update is called once per frame
    void Update()
    {
        
    }
}
