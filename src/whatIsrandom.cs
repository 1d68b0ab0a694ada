/*
 * While this object's Animation is playing, each frame sends every playing clip's name, prefixed
 * by the object's name, to DebugStreamer.message and to the Unity log.
 */
using UnityEngine;

public class whatIsrandom:MonoBehaviour {

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if(this.animation.isPlaying)
            foreach(AnimationState anim in this.animation) {
                if(this.animation.IsPlaying(anim.name)) {
                    DebugStreamer.message = this.gameObject.name + "CURRENT ANIMATION NAME IS " + anim.name;
                    Debug.Log(this.gameObject.name + "CURRENT ANIMATION NAME IS " + anim.name);
                }
            }
    }
}
