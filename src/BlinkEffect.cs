/*
 * Blinks the object's tk2d sprite forever, switching between transparent and opaque white after
 * random waits of zero to one second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {
    private float time;
    // Use this for initialization
    void Start() {
        StartCoroutine(blinkEffect());
    }
    IEnumerator blinkEffect() {
        gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        time = Random.Range(.0f, 1f);
        yield return new WaitForSeconds(time);
        gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        time = Random.Range(.0f, 1f);
        yield return new WaitForSeconds(time);
        // Restarts itself as a new coroutine, so the blinking continues for as long as the object
        // runs coroutines.
        StartCoroutine(blinkEffect());
    }

    // Update is called once per frame
    void Update() {

    }
}
