/*
 * Waits two seconds after the scene starts, then loads build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke ("LoadNextLevel", 2f);
	}

	void LoadNextLevel ()
	{
		SceneManager.LoadScene (1);
	}
}
