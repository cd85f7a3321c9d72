/*
 * Hides its GameObject two seconds after Start, through Invoke.
 */
using UnityEngine;

public class loadingEnable : MonoBehaviour
{


    void Start()
    {
        Invoke("dispear", 2);
    }

    void dispear()
    {
        gameObject.SetActive(false);
    }
}
