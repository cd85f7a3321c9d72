using UnityEngine;

public class trigerrhitt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// The player's entry shows the waypoint hint, and the player's exit hides it.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        

        if (col.gameObject.tag == "Playertest")
        {
            Gamemanagermain.Instance.hitwaypointstxt.SetActive(true);
        }
        
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Playertest")
        {
            
          
            Gamemanagermain.Instance.hitwaypointstxt.SetActive(false);
            Debug.Log("hit hit");
           
        }
    }

        // Update is called once per frame
        void Update () {
		
	}
}
