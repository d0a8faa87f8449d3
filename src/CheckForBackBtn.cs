/*
 * Escape pauses the game by freezing Time.timeScale and showing the quit panel; the panel's
 * buttons quit, resume, go to the menu or reload the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CheckForBackBtn : MonoBehaviour
{
    public GameObject quitPanel;

    
    void Update()
    {

       
            




        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0;
            quitPanel.SetActive(true);
        }

    }

    public void onQuit()
    {


        Application.Quit();
    }

    public void onStay()
    {
        
        
            
        
            Time.timeScale = 1;
            quitPanel.SetActive(false);
        
    }

    public void onMenu()
    {
        
            
        
            // Time.timeScale is global and outlives scene loads, so it is reset to 1 first or the
            // next scene would start frozen.
            Time.timeScale = 1;
            SceneManager.LoadScene("Menu");
        
    }

    public void onRestart()
    {
        
            
        
            Time.timeScale = 1;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        
    }
}
