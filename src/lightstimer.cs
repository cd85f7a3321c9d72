/*
 * Blinks four lights together: Start dims them to 0.6, and Update raises them to 3 once the timer
 * passes one second and drops them back at two seconds before restarting the count.
 */
using UnityEngine;

public class lightstimer : MonoBehaviour {

    public Light[] lights;
    public float timerlight;

    void Start () {
        lights[0].intensity = 0.6f;
        lights[1].intensity = 0.6f;
        lights[2].intensity = 0.6f;
        lights[3].intensity = 0.6f;

    }

    // Update is called once per frame
    void Update () {
        timerlight += Time.deltaTime;
        foreach (Light light in lights)
        {
            // Example: at 1.2 s all four are at 3, and at 2.05 s they return to 0.6 with the timer
            // at 0. Needs at least four lights.
            if (timerlight > 1.0f)
            {
                lights[0].intensity = 3;
                lights[1].intensity = 3;
                lights[2].intensity = 3;
                lights[3].intensity = 3;
                
            }

            if (timerlight > 2.0f)
            {
                lights[0].intensity = 0.6f;
                lights[1].intensity = 0.6f;
                lights[2].intensity = 0.6f;
                lights[3].intensity = 0.6f;
                timerlight = 0;

            }

        }
    }
}
