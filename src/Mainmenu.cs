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
    /// Closes the prompt and restores the volume of the saved sound choice, as the Escape close does.
    /// </summary>
    public void onno()
    {
        quitpanel.SetActive(false);
        Time.timeScale = 1;
        gameoneadd.SetActive(true);
        AudioListener.volume = PlayerPrefs.GetString("Sound") == "muted" ? 0 : 1;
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
            // Silences the game while the prompt is open. Closing it restores the saved sound choice.
            AudioListener.volume = 0;
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && quitpanel.activeSelf == true)
        {
            quitpanel.SetActive(false);
            gameoneadd.SetActive(true);
            Time.timeScale = 1;
            AudioListener.volume = PlayerPrefs.GetString("Sound") == "muted" ? 0 : 1;

        }
    }
}
