/*
 * Publishes the most recently awakened instance statically; calling NailPolishRemovalComplete
 * fires every listener attached to eventNailPolishRemoved.
 */
using UnityEngine;
using UnityEngine.Events;

public class FootCareSceneManager : MonoBehaviour {

    public static FootCareSceneManager instance;
    public UnityEvent eventNailPolishRemoved;

	void Awake(){
		instance = this;
	}

	// Update is called once per frame
	void Update () 
    {
	}

    public void NailPolishRemovalComplete()
    {
        eventNailPolishRemoved.Invoke();
    }
}
