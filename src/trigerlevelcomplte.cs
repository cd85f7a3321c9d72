/*
 * Completes the level once the player has spent more than 35 seconds in total inside this trigger.
 */
using UnityEngine;

public class trigerlevelcomplte : MonoBehaviour {
    public float timerlvlcomp;
    void Start () {

        
    }
    void OnTriggerStay(Collider col)
    {
        // The timer grows only while the player stays inside, and it is never reset.
        if (col.gameObject.tag == "Playertest")
            timerlvlcomp += Time.deltaTime;
        if (timerlvlcomp >35)
            if (col.gameObject.tag == "Playertest")
            {
          
            // The active panel stops repeat calls on later frames. timeScale 0 keeps the game
            // paused until something restores it, such as Levelsslection.bckbtnlvl.
            if (Gamemanagermain.Instance.levelcompletepanel.activeSelf != true)
            {
                Gamemanagermain.Instance.onlevelcomplete();
                Gamemanagermain.Instance.levelcompletepanel.SetActive(true);
                Time.timeScale = 0;
            }
             
        }
    }

    void Update () {
	}
}
