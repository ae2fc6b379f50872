/*
 * Bobs the object 0.2 units down and back forever, half a second each way, and keeps z at 0.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {
    // Use this for initialization
    void Start() {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - .2f, 0f), "easeType", iTween.EaseType.easeOutSine, "time", .5f, "loopType", iTween.LoopType.pingPong));
    }

}
