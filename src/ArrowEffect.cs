using UnityEngine;

public class ArrowEffect : MonoBehaviour {
    // Use this for initialization
    void Start() {
        // Pingpongs the x scale toward 0.98 and back forever; y and z stay unchanged.
        iTween.ScaleTo(gameObject, iTween.Hash("x", .98, "loopType", iTween.LoopType.pingPong, "speed", 0.1f, "easeType", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update() {

    }

}
