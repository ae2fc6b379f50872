/*
 * Pulses x and y scale to 1.1 and back, one second each way, forever.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {
    // Use this for initialization
    void Start() {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }
}
