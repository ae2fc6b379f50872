/*
 * When a collider tagged "cotton" hits one of five objects named nail1 to nail5, the matching
 * handler runs half a second later. That handler hides the nail, disables its box collider, plays
 * a click sound and sets that nail's flag on GameManager.instance. A nail is scheduled only while
 * its own flag and GameManager.instance.currentNail are both false, so those shared flags decide
 * whether a hit counts.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {
    // Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// Objects are told apart only by transform name, so an object named anything other than nail1
    /// to nail5 ignores the hit.
    /// </summary>
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.tag == "cotton") {
            if (transform.name == "nail1") {
                // The flag is set only when the delayed handler runs, so another hit within that
                // 0.5 seconds passes this check again and schedules another call.
                if ((GameManager.instance.footNail1 == false) && (GameManager.instance.currentNail == false))
                    Invoke("EnableVariable1", 0.5f);
            }
            if (transform.name == "nail2") {
                if ((GameManager.instance.footNail2 == false) && (GameManager.instance.currentNail == false))
                    Invoke("EnableVariable2", 0.5f);
            }
            if (transform.name == "nail3") {
                if ((GameManager.instance.footNail3 == false) && (GameManager.instance.currentNail == false))
                    Invoke("EnableVariable3", 0.5f);
            }
            if (transform.name == "nail4") {
                if ((GameManager.instance.footNail4 == false) && (GameManager.instance.currentNail == false))
                    Invoke("EnableVariable4", 0.5f);
            }
            if (transform.name == "nail5") {
                if ((GameManager.instance.footNail5 == false) && (GameManager.instance.currentNail == false))
                    Invoke("EnableVariable5", 0.5f);
            }
        }
    }
    /// <summary>
    /// Once the box collider is disabled, this nail gets no more OnCollisionEnter calls.
    /// </summary>
    void EnableVariable1() {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        SoundController.PlaySoundEffect(SoundController.mySounds.kbuttonClick);
        GameManager.instance.footNail1 = true;
    }
    void EnableVariable2() {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        SoundController.PlaySoundEffect(SoundController.mySounds.kbuttonClick);
        GameManager.instance.footNail2 = true;
    }
    void EnableVariable3() {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        SoundController.PlaySoundEffect(SoundController.mySounds.kbuttonClick);
        GameManager.instance.footNail3 = true;
    }
    void EnableVariable4() {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        SoundController.PlaySoundEffect(SoundController.mySounds.kbuttonClick);
        GameManager.instance.footNail4 = true;
    }
    void EnableVariable5() {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        SoundController.PlaySoundEffect(SoundController.mySounds.kbuttonClick);
        GameManager.instance.footNail5 = true;
    }
}
