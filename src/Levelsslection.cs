/*
 * Runs the level menu: it hides lock overlays for levels saved as unlocked, loads the play scene
 * for a chosen level and unlocks a level after a rewarded video. Unlock asks ADManager for a video
 * with this object as the ADCallback, and ADManager then calls onVideoComplete, which writes the
 * PlayerPrefs key and re-runs UnlockLevels. ButtonClick saves the pick in PlayerPrefs "now" and
 * the static LevelSelected, requests ads, then loads build index 2. The static Instance lets
 * ADManager show videotip after a failed video.
 */
using UnityEngine;

public class Levelsslection : MonoBehaviour,ADCallback
{
    /// <summary>
    /// Points at the Levelsslection that ran Awake last; ADManager.tipfaid reaches videotip through
    /// it.
    /// </summary>
    private static Levelsslection instance;
    /// <summary>
    /// Static, so the chosen level outlives the load of scene 2; only ButtonClick sets it.
    /// </summary>
    public static int LevelSelected;

    /// <summary>
    /// Hidden in Start when ads are off.
    /// </summary>
    public GameObject videoBtn;
    /// <summary>
    /// Shown by ADManager for one second after a failed video; Start hides it.
    /// </summary>
    public GameObject videotip;
    [SerializeField]
    private GameObject[] LockedeBtn;
    /// <summary>
    /// Level waiting for a video reward; 0 until Unlock is first called.
    /// </summary>
    private int levelToUnlock;
    public static Levelsslection Instance
    {

        get
        {

            return instance;
        }
    }
    private void Awake()
    {
        // Each new menu overwrites the static, so it refers to the latest instance.
        instance = this;
    }

    void Start()

    {
        // Level 2's overlay is hidden whatever Unlocked2 holds.
        LockedeBtn[0].SetActive(false);
        videotip.SetActive(false);
        UnlockLevels();
        // ggtype is assigned in ADManager.Start, so this sees whatever value has been assigned by
        // now.
        if (ADManager._instance.ggtype == 0)
        {
            videoBtn.SetActive(false);
        }

    }

    /// <summary>
    /// Only hides overlays and never shows one again. GetInt returns 0 for a missing key, so an
    /// unsaved level stays locked; Unlocked5 = 1, for example, hides LockedeBtn[3].
    /// </summary>
    void UnlockLevels()
    {
        if(PlayerPrefs.GetInt("Unlocked") >= 19)
        {

        }
        if (PlayerPrefs.GetInt("Unlocked2") == 1)
        {
            LockedeBtn[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked3") == 1)
        {
            LockedeBtn[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked4") == 1)
        {
            LockedeBtn[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked5") == 1)
        {
            LockedeBtn[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked6") == 1)
        {
            LockedeBtn[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked7") == 1)
        {
            LockedeBtn[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked8") == 1)
        {
            LockedeBtn[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked9") == 1)
        {
            LockedeBtn[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked10") == 1)
        {
            LockedeBtn[8].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked11") == 1)
        {
            LockedeBtn[9].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked12") == 1)
        {
            LockedeBtn[10].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked13") == 1)
        {
            LockedeBtn[11].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked14") == 1)
        {
            LockedeBtn[12].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked15") == 1)
        {
            LockedeBtn[13].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked16") == 1)
        {
            LockedeBtn[14].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked17") == 1)
        {
            LockedeBtn[15].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked18") == 1)
        {
            LockedeBtn[16].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked19") == 1)
        {
            LockedeBtn[17].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Unlocked20") == 1)
        {
            LockedeBtn[18].SetActive(false);
        }
    }
    /// <summary>
    /// The level number is kept in levelToUnlock because the video callback receives the ad index 0
    /// and not the level.
    /// </summary>
    public void Unlock(int i) {

        levelToUnlock = i;
        // Index 0 is the same for every level, so only levelToUnlock tells them apart. With ads
        // off or pay_noad set, the reward arrives before this call returns.
        ADManager._instance.showVideo(this, 0);

    }
    /// <summary>
    /// Writes "Unlocked" plus levelToUnlock when it is from 1 to 20. For example, levelToUnlock = 7
    /// sets "Unlocked7" = 1 and so hides LockedeBtn[5]. Any other value writes nothing.
    /// </summary>
    public void onVideoComplete(int i)
    {
        print("==============" + levelToUnlock);
        if (levelToUnlock == 1)
        {
            PlayerPrefs.SetInt("Unlocked"+ levelToUnlock, 1);
        }
        if (levelToUnlock == 2)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 3)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 4)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 5)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 6)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 7)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 8)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 9)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 10)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 11)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 12)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 13)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 14)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 15)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 16)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 17)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 18)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 19)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        if (levelToUnlock == 20)
        {
            PlayerPrefs.SetInt("Unlocked" + levelToUnlock, 1);
        }
        // Refreshes the overlays at once, so the newly unlocked level opens without reloading the
        // menu.
        UnlockLevels();
        
    }
    /// <summary>
    /// Passes no level, so onVideoComplete uses whatever levelToUnlock holds from the last Unlock
    /// call.
    /// </summary>
    public void ClickToUnlock()
    {
        ADManager._instance.showVideo(this, 0);
    }
  
    public void ButtonClick(string btnname)
    {
        // int.Parse throws FormatException for a non-numeric name before any ad call. A name such
        // as "07" saves 7 to "now" but matches none of the string cases below, so nothing loads.
        PlayerPrefs.SetInt("now", int.Parse(btnname));
        print(PlayerPrefs.GetInt("now"));
        // ADManager survives the scene load, so these requests still apply; showInsert may skip
        // under its cooldown.
        ADManager._instance.showInsert();
        ADManager._instance.showBanner();
        if (btnname == "1")
        {
            LevelSelected = 1;
            // Every level loads build index 2; only LevelSelected and "now" differ between them.
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "2")
        {
            LevelSelected = 2;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }

        else if (btnname == "3")
        {
            LevelSelected = 3;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "4")
        {
            LevelSelected = 4;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        
        else if (btnname == "5")
        {
            print(btnname);
            LevelSelected = 5;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "6")
        {
            LevelSelected = 6;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "7")
        {
            LevelSelected = 7;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "8")
        {
            LevelSelected = 8;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "9")
        {
            LevelSelected = 9;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "10")
        {
            LevelSelected = 10;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads",0) == 0)
            {
            }
        }
        else if (btnname == "11")
        {
            LevelSelected = 11;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads",0) == 0)
            {
            }
        }
        else if (btnname == "12")
        {
            LevelSelected = 12;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads",0) == 0)
            {
            }
        }
        else if (btnname == "13")
        {
            LevelSelected = 13;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads",0) == 0)
            {
            }
        }
        else if (btnname == "14")
        {
            LevelSelected = 14;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads",0) == 0)
            {
            }
        }
        else if (btnname == "15")
        {
            LevelSelected = 15;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "16")
        {
            LevelSelected = 16;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "17")
        {
            LevelSelected = 17;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "18")
        {
            LevelSelected = 18;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "19")
        {
            LevelSelected = 19;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
        else if (btnname == "20")
        {
            LevelSelected = 20;
            Application.LoadLevel(2);
            if (PlayerPrefs.GetInt("Removeads", 0) == 0)
            {
            }
        }
    }
    
    public void bckbtnlvl()
    {
        // Returns the banner interval to 60 s after Mainmenu.OnPlay set it to 30.
        ADManager._instance.bannertimejg = 60;
        ADManager._instance.showInsert();
        ADManager._instance.showBanner();
        
        Application.LoadLevel(0);
        // Level panels set timeScale to 0, so it is restored here for the menu.
        Time.timeScale = 1;

    }


    void Update()
    {
        
    }

    /// <summary>
    /// Failure, close and show need nothing here, since ADManager already shows the tip on failure
    /// and a toast on close.
    /// </summary>
    public void onVideoFailed(int i)
    {
       
    }

    public void onVideoClose(int i)
    {
       
    }

    public void onVideoShow(int i)
    {
      
    }
}
