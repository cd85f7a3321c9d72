/*
 * Shows a speed warning while the player is inside: entry plays the clip and turns on
 * speedslowimgtxt and particlesengine, and exit hides only speedslowimgtxt.
 */
using UnityEngine;

public class trigerforspeedslow : MonoBehaviour {
    public float timerspeed;
    public AudioClip planeairportnear;
    public AudioSource planesource;
    void Start()
    {
        // Every instance hides the same shared object, so it starts hidden however many exist.
        Gamemanagermain.Instance.speedslowimgtxt.SetActive(false);
    }
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Playertest")
        {
            planesource.clip = planeairportnear;
            planesource.Play();
            Gamemanagermain.Instance.speedslowimgtxt.SetActive(true);
            Gamemanagermain.Instance.particlesengine.SetActive(true);
            Debug.Log("speed slow kero");
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Playertest")
        {
            Gamemanagermain.Instance.speedslowimgtxt.SetActive(false);
            
            
        }
    }

    void Update () {

        
    }
}
