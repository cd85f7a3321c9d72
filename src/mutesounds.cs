/*
 * Applies the saved PlayerPrefs "Sound" choice to the listener volume and the two buttons at
 * Start, then flips and saves it on each click. Mainmenu reads the same key when it restores
 * volume.
 */
using UnityEngine;

public class mutesounds : MonoBehaviour
{
    public bool muted;

    public GameObject muteButton;
    public GameObject enableButton;
    void Start()

    {
        // Any other value, such as an unset key, leaves the volume and both buttons as they were.
        if (PlayerPrefs.GetString("Sound") == "muted")
        {
            AudioListener.volume = 0;
            muteButton.SetActive(true);
            enableButton.SetActive(false);
        }
        if (PlayerPrefs.GetString("Sound") == "enabled")
        {
            AudioListener.volume = 1;
            muteButton.SetActive(false);
            enableButton.SetActive(true);
        }
        // Anything but "muted" counts as unmuted, so the first click then mutes.
        muted = PlayerPrefs.GetString("Sound") == "muted";
    }
    public void onClick()
    {
        if (muted == false)
        {
            muteButton.SetActive(true);
            enableButton.SetActive(false);
            AudioListener.volume = 0;
            muted = true;
            PlayerPrefs.SetString("Sound", "muted");
        }
        else
        {
            muteButton.SetActive(false);
            enableButton.SetActive(true);
            AudioListener.volume = 1;
            muted = false;
            PlayerPrefs.SetString("Sound", "enabled");
        }
    }



    void Update()
    {
        
    }
}
