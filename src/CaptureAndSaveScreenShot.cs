/*
 * Saves a screen capture to the device album through the scene's CaptureAndSave component, and
 * logs success or error events while this component is enabled.
 */
using UnityEngine;

public class CaptureAndSaveScreenShot : MonoBehaviour {

    CaptureAndSave snapShot;
    // Use this for initialization
    void Start () {
        // Found in Start, so the button handler works only after Start has run.
        snapShot = FindObjectOfType<CaptureAndSave>();
    }

    void OnEnable()
    {
        CaptureAndSaveEventListener.onError += OnError;
        CaptureAndSaveEventListener.onSuccess += OnSuccess;
    }

    void OnDisable()
    {
        CaptureAndSaveEventListener.onError -= OnError;
        CaptureAndSaveEventListener.onSuccess -= OnSuccess;
    }

    void OnError(string error)
    {
        Debug.Log("Error : " + error);
    }

    void OnSuccess(string msg)
    {
        Debug.Log("Success : " + msg);
    }

    public void OnScreenShotBtnClicked()
    {

        snapShot.CaptureAndSaveToAlbum();
    }


// Update is called once per frame
void Update () {
		
	}
}
