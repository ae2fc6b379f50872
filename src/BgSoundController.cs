/*
 * Mutes or unmutes the AudioSource on the object named "SoundManager" and GameManager's sounds,
 * then shows the first child of the button that matches GameManager.isMute.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgSoundController : MonoBehaviour {

    public GameObject SoundButtonOn, SoundButtonOff;
	// Use this for initialization
	void Start () {
		
	}

	void OnMuteBtnClicked()
	{
        // Clears mute here; toggleSoundBtn then reads GameManager.isMute to choose the icon.
        GameObject.Find("SoundManager").GetComponent<AudioSource>().mute = false;
        GameManager.unMuteSounds();
        toggleSoundBtn();
    }

	void OnUnMuteBtnClicked(){

        GameObject.Find("SoundManager").GetComponent<AudioSource>().mute = true;
        GameManager.muteSounds();
        toggleSoundBtn();
	}

	void toggleSoundBtn (){

        // Each button's first child is its visible icon; exactly one is active.
        if (!GameManager.isMute)
        {

            SoundButtonOn.transform.GetChild(0).gameObject.SetActive(true);
            SoundButtonOff.transform.GetChild(0).gameObject.SetActive(false);

        }
        else
        {
            SoundButtonOff.transform.GetChild(0).gameObject.SetActive(true); // music on
            SoundButtonOn.transform.GetChild(0).gameObject.SetActive(false); // off
        }
    }

	// Update is called once per frame
	void Update () {

        
    }
}
