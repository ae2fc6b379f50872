/*
 * Loads the scene for the chosen game mode by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour {
    public GameObject Lock;
    public GameObject[] Buttons;
    // Use this for initialization
    void Start()
    {
        if(!GameManager.instance.SpaMakeover_ModeSelection)
        {
        }else if(GameManager.instance.HighHeelsDecoration_ModeSelection)
        {
        }
        
        
    }

    void OnClickSelectionMode_1()
    {
        // Modes map to build indexes 3 and 4, so reordering scenes in build settings changes the
        // targets.
        SceneManager.LoadScene(3);
    }

    void OnClickSelectionMode_2()
    {
        SceneManager.LoadScene(4);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
