using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu. Escape toggles the quit prompt and pauses time and audio while it is shown.
/// </summary>
public class Mainmenu : MonoBehaviour {
    public GameObject quitpanel;
    public GameObject gameoneadd;

    public void OnPlay()
    {
        // Banner refreshes every 30 seconds while on the levels menu.
        ADManager._instance.bannertimejg = 30;
        SceneManager.LoadScene("LevelsMenu");
        ADManager._instance.showInsert();
        ADManager._instance.showBanner();
    }
    
    public void yszc()
    {
        ADManager._instance.yizc();
    }
    public void more()
    {
        ADManager._instance.more();
    }

    public void onyes()
    {
        Application.Quit();
    }
    /// <summary>
    /// Closes the prompt but leaves AudioListener.volume as it is, unlike the Escape close path.
    /// </summary>
    public void onno()
    {
        quitpanel.SetActive(false);
        Time.timeScale = 1;
        gameoneadd.SetActive(true);
    }


    public void onrateus()
    {
    }

    public void gametourest()
    {
    }
    public void gametruckcar()
    {
    }
 

    void Start () {

    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && quitpanel.activeSelf != true)
        {
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }

            quitpanel.SetActive(true);
            gameoneadd.SetActive(false);
            Time.timeScale = 0;
            // Overrides the saved mute setting while the prompt is open. Closing with Escape sets
            // volume back to 1 even when the player had muted.
            AudioListener.volume = 0;
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && quitpanel.activeSelf == true)
        {
            quitpanel.SetActive(false);
            gameoneadd.SetActive(true);
            Time.timeScale = 1;
            AudioListener.volume = 1;

        }
    }
}
