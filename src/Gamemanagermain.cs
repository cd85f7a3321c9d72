using UnityEngine;

/// <summary>
/// Flight scene manager. Holds the hints and panels that the zone scripts show and hide, and ends the
/// level.
/// </summary>
public class Gamemanagermain : MonoBehaviour
{
    private static Gamemanagermain instance;

    public GameObject speedslowimgtxt;
    public GameObject particlesengine;
    public GameObject levelcompletepanel;
    public GameObject lowalitude;
    public GameObject levelfailpanel;
    public GameObject tiltbackimgtxt;
    public GameObject trottlehandupsimg;
    public GameObject hitwaypointstxt;
    public GameObject trotlespeedupimg;
    public static Gamemanagermain Instance
    {

        get
        {

            return instance;
        }
    }
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows the fail panel and freezes time, as the low altitude fail does.
    /// </summary>
    public void onlevelfail()
    {
        levelfailpanel.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Unlocks the next level, so that its lock hides in the level select. The caller shows the
    /// panel and freezes time.
    /// </summary>
    public void onlevelcomplete()
    {
        PlayerPrefs.SetInt("Unlocked" + (Levelsslection.LevelSelected + 1), 1);
    }
}
