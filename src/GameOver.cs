/*
 * Runs the game-over screen: it records the scene and calls the ad script. The screenshot button
 * hides the UI, captures, then plays a cheer and particles before restoring the UI. The home
 * button slides the camera away and loads scene index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour 
{
    public GameObject UIElements;
    public GameObject particles;
    public GameObject tk2dCamera;
	// Use this for initialization

	void Start () 
    {
        GameManager.currentScene = GameManager.GameScenes.gameover;
        ApplovinChartboostScript._instance.GameOverCaller();
    }
	
	void OnSceenShotBtnClicked () 
    {
        UIElements.SetActive(false);
        // Found by the object name tk2dCamera at click time, not through the tk2dCamera field.
        GameObject.Find("tk2dCamera").GetComponent<CaptureAndSaveScreenShot> ().OnScreenShotBtnClicked();
        StartCoroutine(delayCapture());
	}

    IEnumerator delayCapture()
    {
        // The UI stays hidden 2.4 s for the capture and one more second after the effects, 3.4 s
        // in all.
        yield return new WaitForSeconds(2.4f);
        SoundController.PlaySoundEffect(SoundController.mySounds.kyeeWithClapping);
        PlayParticles(particles);
        yield return new WaitForSeconds(1);
        UIElements.SetActive(true);
    }

    void PlayParticles(GameObject myGameObject)
    {
        myGameObject.GetComponent<ParticleSystem> ().Play ();
        for (int i = 0; i < myGameObject.transform.childCount; i++) 
        { 
            // Plays direct children only; each one needs a ParticleSystem component.
            myGameObject.transform.GetChild (i).GetComponent<ParticleSystem> ().Play ();
        }
    }
    
	void OnHomeButtonClicked () 
    {
        Invoke("DestroyCahracter", 0.6f);
        // The character is destroyed at 0.6 s, mid-tween; the 1 s move to x 9.5 ends in NextLevel,
        // which loads scene 1 after another 0.2 s, about 1.2 s after the click.
        iTween.MoveTo(tk2dCamera, iTween.Hash("position",new Vector3(9.5f,0,-10), "time", 1f, "easeType", iTween.EaseType.linear, "oncomplete", "NextLevel", "oncompletetarget", this.gameObject));
        
	}

    void DestroyCahracter()
    {
         Destroy(GameObject.Find("CharacterFoot"));
    }

    void NextLevel()
    {
        Invoke("LoadNextLevel", 0.2f);
    }
    void LoadNextLevel()
    {
        SceneManager.LoadScene(1);
    }

}
