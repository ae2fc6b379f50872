using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
    private float angle;
    private float time;
    private float speed;
    private string axis;
    /// <summary>
    /// This is static, so every instance shares it. It is false from the start of any slide until
    /// rotateDone runs.
    /// </summary>
    public static bool isSlideEffectDone = true;
    public SlideEffect(float angle, float time, float speed, string axis) {
        this.angle = angle;
        this.time = time;
        this.axis = axis;
        this.speed = speed;
    }
    void Start() {

    }
    /// <summary>
    /// Waits 0.5 seconds, then rotates the named axis to angle. Once rotateDone has run it removes
    /// this component.
    /// </summary>
    IEnumerator slideEffect(float angle, float time, float speed, string axis) {
        isSlideEffectDone = false;
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone", "onCompleteTarget", gameObject));
        while (!isSlideEffectDone) yield return null;
        Destroy(gameObject.GetComponent<SlideEffect>());
    }
    public static void rotateDone() {
        isSlideEffectDone = true;
    }

    ~SlideEffect() {
        angle = 0;
        speed = 0;
        time = 0;
        axis = null;
    }

    // Update is called once per frame
    void Update() {

    }
}
