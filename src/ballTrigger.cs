/*
 * Entering this trigger sets player.isAuto true and player.isState false, at most once per three
 * seconds; because lastTime starts at zero, nothing happens in a level's first three seconds.
 */
using UnityEngine;

public class ballTrigger:MonoBehaviour {
    public player pl;
    public Animation ani;
    public Collider batcollider;

    public static bool m_Entered = false;
    // Use this for initialization
    void Start() {
    }

    float lastTime;
    public void controlItOnce() {
        if(Time.timeSinceLevelLoad - lastTime > 3.0f) {
            player.isAuto = true;
            player.isState = false;
            lastTime = Time.timeSinceLevelLoad;

        }
    }
    void OnTriggerEnter(Collider other) {
        controlItOnce();
    }
}
