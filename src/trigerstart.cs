/*
 * On a Playertest entry it hides trotlespeedupimg, turns particlesengine on and plays
 * planeairportnear; Start and exit do nothing.
 */
using UnityEngine;

public class trigerstart : MonoBehaviour {
    public AudioClip planeairportnear;
    public AudioSource planesource;
    void Start () {

      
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

            Gamemanagermain.Instance.trotlespeedupimg.SetActive(false);
            // Undoes the particlesengine switch-off that trigerpopups makes at Start.
            Gamemanagermain.Instance.particlesengine.SetActive(true);
            planesource.clip = planeairportnear;
            planesource.Play();
        }

    }
    void Update () {
	}
}
