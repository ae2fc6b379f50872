using UnityEngine;

public class OnMouseDragging : MonoBehaviour {

	public GameObject SubCategoryPopUp;
	/// <summary>
	/// Runs every frame of the drag, not once per drag.
	/// </summary>
	void OnMouseDrag()
	{
		SubCategoryPopUp.GetComponent<SpaSubCatItems>().ScaleOffSubCat_Item1();
	
	}

	// Update is called once per frame
	void Update () 
    {
	
	}

	

}
