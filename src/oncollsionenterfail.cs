/*
 * Fails the level the first time a collider tagged "enemy" enters this trigger, calling
 * Gamemanagermain's onlevelfail and playing planeairportnear.
 */
using UnityEngine;

public class oncollsionenterfail : MonoBehaviour {

    public AudioClip planeairportnear;
    public AudioSource planesource;
    bool hasFailed;
    void Start () {
     
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "enemy")
        {
            if (hasFailed == false)
            {
                Gamemanagermain.Instance.onlevelfail();
                planesource.clip = planeairportnear;
                planesource.Play();
                // Stops later enemy entries on this component from failing the level again.
                hasFailed = true;
            }
        }
    }


    void Update () {
     
    }
}
