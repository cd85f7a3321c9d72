/*
 * Start shows tiltbackimgtxt and trottlehandupsimg and turns particlesengine off, and a Playertest
 * entry hides all three. Exit does nothing.
 */
using UnityEngine;

public class trigerpopups : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Gamemanagermain.Instance.tiltbackimgtxt.SetActive(true);
        Gamemanagermain.Instance.trottlehandupsimg.SetActive(true);
        // trigerstart and trigerforspeedslow turn particlesengine back on when the player enters
        // them.
        Gamemanagermain.Instance.particlesengine.SetActive(false);

    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Playertest")
        {
        }
    }
    void OnTriggerEnter(Collider col)
    {

       
        if (col.gameObject.tag == "Playertest")
        {
            Gamemanagermain.Instance.tiltbackimgtxt.SetActive(false);
            Gamemanagermain.Instance.trottlehandupsimg.SetActive(false);
            Gamemanagermain.Instance.particlesengine.SetActive(false);
            Debug.Log("triger popup is enter");

        }

    }
    // Update is called once per frame
    void Update () {
		
	}
}
