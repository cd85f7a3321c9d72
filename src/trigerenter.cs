/*
 * Logs when a Playertest-tagged collider enters or leaves this trigger. Start shows Redobject and
 * hides greenobject, and the handlers leave both as set.
 */
using UnityEngine;

public class trigerenter : MonoBehaviour
{
    public GameObject Redobject;
    public GameObject greenobject;
  
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Playertest")
        {
            Debug.Log("Player exit");
        }

    }
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Playertest")
        {
            Debug.Log("Player enter in trigger");
        }

    }
    void Start()
    {
        Redobject.SetActive(true);
        greenobject.SetActive(false); 
    }
    void Update()
    {
        
    }
}
