/*
 * Turns sprite from red to green when a Playertest collider enters and adds frame time to timer
 * every frame.
 */
using UnityEngine;


public class triggerrrrrrtetttstt : MonoBehaviour
{
    public SpriteRenderer sprite;
    public float timer;
    public AudioClip planeairportnear;
    public AudioSource planesource;
    void Start()
    {
        sprite.color = Color.red;

    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Playertest")
        {
            Debug.Log("Exit");

        }


    }
    void OnTriggerEnter(Collider col)
    {
        
           // Runs before the tag check, so any entering collider plays the clip. Only Start sets
           // the sprite back to red.
           planesource.clip = planeairportnear;
           planesource.Play();
        if (col.gameObject.tag == "Playertest")
        {
            Debug.Log("triger is enter");
            sprite.color = Color.green;
        }

    }

    void Update()
    {
        timer += Time.deltaTime;
    }
}
