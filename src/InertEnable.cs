/*
 * Counts enables of every InertEnable in one static total that never resets, and each enable after
 * that total passes ADManager's startAdtime requests an interstitial.
 */
using UnityEngine;

public class InertEnable : MonoBehaviour
{
    static int enableCount = 0;
    public bool isdelay;
 
    void OnEnable()
    {
        enableCount++;
        if (isdelay == true)
        {

            Invoke("iv", 0.01f);
        }
        else
        {
            iv();
        }

    }

    void iv()
    {

        print(gameObject.name + "==onenable" + enableCount);
        // Example: startAdtime 2 means enables one and two do nothing and the third asks;
        // showInsert's cooldown may still skip it.
        if (enableCount > ADManager._instance.startAdtime)
        {
            ADManager._instance.showInsert();
        }
    }
}
