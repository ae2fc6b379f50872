////
//SoundController.cs :: SoundController
//
using UnityEngine;

/// <summary>
/// Singleton holding one AudioSource per sound effect; the static Play and Stop methods map each
/// mySounds value to its field.
/// </summary>
public class SoundController : MonoBehaviour
{

    private static SoundController instance = null;
    public static SoundController Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Values run from 1 to 7; any other value cast to this enum hits the default case and does
    /// nothing.
    /// </summary>
    public enum mySounds
    {
        kamazing = 1,
        kgood = 2,
        kthatsGreat1 = 3,
        kthatsGreat2 = 4,
        kbuttonClick = 5,
        ktaskSound = 6,
        kyeeWithClapping = 7
    }

    public GameObject SoundManger;
    public AudioSource amazing, good, thatsGreat1, thatsGreat2, buttonClick, TaskSound, yeeWithClapping;

    void Awake()
    {

        // Keeps the first instance; later copies destroy their GameObject and return before
        // DontDestroyOnLoad.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Needs Awake to have set the instance and the matching AudioSource to be assigned in the
    /// inspector.
    /// </summary>
    public static void PlaySoundEffect(mySounds sounds)
    {
        switch (sounds)
        {
            case mySounds.kamazing:
                Instance.amazing.Play();
                break;
            case mySounds.kgood:
                Instance.good.Play();
                break;
            case mySounds.kthatsGreat1:
                Instance.thatsGreat1.Play();
                break;
            case mySounds.kthatsGreat2:
                Instance.thatsGreat2.Play();
                break;
            case mySounds.kbuttonClick:
                Instance.buttonClick.Play();
                break;
            case mySounds.ktaskSound:
                Instance.TaskSound.Play();
                break;
            case mySounds.kyeeWithClapping:
                Instance.yeeWithClapping.Play();
                break;
            default:
                break;
        }

    }


    /// <summary>
    /// Mirrors PlaySoundEffect, stopping the same source that case would play.
    /// </summary>
    public static void StopSoundEffect(mySounds sounds)
    {
        switch (sounds)
        {
            case mySounds.kamazing:
                Instance.amazing.Stop();
                break;
            case mySounds.kgood:
                Instance.good.Stop();
                break;
            case mySounds.kthatsGreat1:
                Instance.thatsGreat1.Stop();
                break;
            case mySounds.kthatsGreat2:
                Instance.thatsGreat2.Stop();
                break;
            case mySounds.kbuttonClick:
                Instance.buttonClick.Stop();
                break;
            case mySounds.ktaskSound:
                Instance.TaskSound.Stop();
                break;
            case mySounds.kyeeWithClapping:
                Instance.yeeWithClapping.Stop();
                break;
            default:
                break;
        }

    }


}
