/*
 * Pops the object in once. It snaps to zero scale, grows to 0.25 over 0.6 seconds after a 0.4
 * second wait, shrinks back to zero 2.6 seconds later and then deactivates itself.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour {
	// Use this for initialization

    void Awake() {

    }
    void Start() {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0f, "easetype", iTween.EaseType.easeOutSine));
        Invoke("ApplyScaleEffect", 0.4f);
    }
    void ApplyScaleEffect() {
        iTween.ScaleTo(gameObject, iTween.Hash("x", .25f, "y", .25f, "time", .6f, "easetype", iTween.EaseType.easeOutSine));
        Invoke("ScaleOff", 2.6f);
    }
    void ScaleOff() {
        // oncompletetarget sends the callback to this object, so SetFalseGameObject runs here.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "SetFalseGameObject", "oncompletetarget", gameObject));
    }
    void SetFalseGameObject() {
        gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
