using UnityEngine;

public class RotatingIconEffect : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Rocks z to 3 degrees and back at 12 degrees per second.
        iTween.RotateTo(gameObject, iTween.Hash("z", 3f, "loopType", iTween.LoopType.pingPong, "speed", 12f, "easeType", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update() {

    }

}
