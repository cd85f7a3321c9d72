using UnityEngine;

/// <summary>
/// Counts time inside the low zone: past 5 seconds a warning shows, past 30 seconds the level fails
/// and time freezes.
/// </summary>
public class trigerlowalitude : MonoBehaviour {
    public float timeralitude;
    void Start()
    {
        
    }
    void OnTriggerStay(Collider col)
    {
        // Only the player's stay adds to the timer, and exiting does not reset it. Time left in the
        // zone therefore adds up over the whole level.
        if (col.gameObject.tag != "Playertest")
        {
            return;
        }
        timeralitude += Time.deltaTime;

        if (timeralitude > 5)
        {
            Debug.Log("Low Altitude stay");
            Gamemanagermain.Instance.lowalitude.SetActive(true);
            
        }
        if (timeralitude > 30)
        {
            Debug.Log("level fail alitude");
            Gamemanagermain.Instance.levelfailpanel.SetActive(true);
            Gamemanagermain.Instance.lowalitude.SetActive(false);
            Time.timeScale = 0;
        }

    }

        
    

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Playertest")
        {
            Debug.Log("Low Altitude exxxiitt");
            Gamemanagermain.Instance.lowalitude.SetActive(false);
           
        }
    }
    void Update () {
       
	}
}
