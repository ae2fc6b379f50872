/*
 * Shows one accessory menu from an array and hides all the others through Utilities.
 */
using UnityEngine;

public class ShoeSceneUIManager : MonoBehaviour {
    public GameObject[] menuShoeAccessoriesAll;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void SetEnableThisGameObject(int index)
    {
        Utilities.SetStateWithIndex(menuShoeAccessoriesAll, index,true);
    }
}
public static class Utilities
{
    /// <summary>
    /// Gives goList[index] stateToSet and every other element the opposite; index 1 with true on
    /// three items gives false, true, false, and an out-of-range index sets all to the opposite.
    /// </summary>
    public static void SetStateWithIndex(GameObject[] goList,int index, bool stateToSet)
    {
        for (int i =0;i < goList.Length;i++)
        {
            if(i ==index)
            {
                goList[i].SetActive(stateToSet);
            }else
            {
                goList[i].SetActive(!stateToSet);
            }
        }
    }
}
