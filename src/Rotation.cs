using UnityEngine;

public class Rotation : MonoBehaviour {
    // Use this for initialization
    void Start() {
        gameObject.transform.Rotate(new Vector3(0, 0, 5));
        // Heads for z = -15000 at 1550 degrees per second, about 9.7 seconds each way, so it looks
        // like a steady spin.
        iTween.RotateTo(gameObject, iTween.Hash("z", -15000f, "speed", 1550f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }

    // Update is called once per frame
    void Update() {

    }

}
