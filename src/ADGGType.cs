/*
 * Hides its GameObject 0.01 s after each enable whenever ADManager reports ggtype 0, so it stays
 * visible only while ads are on.
 */
using UnityEngine;

public class ADGGType : MonoBehaviour
{
    void Awake()
    {

    }
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnEnable()
    {
        Invoke("iv", 0.01f);
    }

    void iv()
    {

        if (ADManager._instance.ggtype == 0)
        {

            gameObject.SetActive(false);
        }

    }
}
