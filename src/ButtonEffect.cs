using UnityEngine;

public class ButtonEffect : MonoBehaviour {
    // Use this for initialization
    void Start() {
        gameObject.transform.Rotate(new Vector3(0, 0, 5));
        // After a 5 degree tilt, swings z to 55.5 degrees and back at speed 45, forever.
        iTween.RotateTo(gameObject, iTween.Hash("z", 55.5f, "loopType", iTween.LoopType.pingPong, "speed", 45f, "easeType", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update() {

    }

}
