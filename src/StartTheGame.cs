using UnityEngine;
using UnityEngine.SceneManagement;

public class StartTheGame : MonoBehaviour
{

    public string levelToLoad;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //use this when loading the sceen with the start button 
    public void LoadMainScene()
    {
        // The name must be in the build settings or loading fails.
        SceneManager.LoadScene(levelToLoad);
    }

    //use this when you lose the game and need to quit
    public void outtaHere()
    {
        print("pls stahp");
        // Has no effect in the editor; only builds exit.
        Application.Quit();
    }
}
