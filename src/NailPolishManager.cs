using UnityEngine;

public class NailPolishManager : MonoBehaviour {
    public GameObject[] _allNails;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        UpdateNailState();
	}

    /// <summary>
    /// Deactivates this GameObject once every nail is inactive. An empty array deactivates it on
    /// the first frame.
    /// </summary>
    void UpdateNailState()
    {
        foreach (GameObject nail in _allNails)
        {
            if (nail.activeSelf == true)
                return;
        }
        gameObject.SetActive(false);
    }
}
