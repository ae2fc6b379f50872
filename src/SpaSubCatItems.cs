/*
 * Drives a two-step spa makeover sub-panel: Start collects the panel's child items, and if the
 * first item is active it scales the panel in and animates a pointing arrow. Clicking the first
 * item moves its bottle out and back, playing and then stopping a particle effect through chained
 * iTween oncomplete callbacks and Invoke timers, then reveals a draggable item. Later calls slide
 * the panel away, switch to the second item and move the arrow to a new spot. Update watches five
 * GameManager nail flags and, once all are set, shows text and a checkmark, plays a sound, removes
 * the second item and hands control back to SpaMakeover.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpaSubCatItems : MonoBehaviour
{
	public GameObject SpaMakeover;
	float counter=0;

	public GameObject subCatItemsDirectParent; //container which contains the Items

	public List<GameObject> SubCategoryItems; //list of items
	public GameObject Arrow;
	public List<GameObject> ItemsToDrag; //things need to drag, like bottle or nail polish remover bottle
	public GameObject footNails;
	public List<GameObject> TextImages;//image of text, which will show on the UI
	public List<GameObject> CheckImages; //checkmark


	void Start ()
	{
		// Child 0 is used as the items container; this overwrites any value set in the Inspector.
		subCatItemsDirectParent = this.gameObject.transform.GetChild(0).gameObject;

		// Items are appended, so SubCategoryItems must start empty, or the indexes 0 and 1 used
		// below point at the wrong objects.
		LoadSubCategotyItems ();
		SetActiveGameObject (Arrow, false);
		// The arrow stays hidden until ArrowPointingStarts runs 0.4 s later, after the 0.3 s
		// scale-in has finished.
		Arrow.transform.position = new Vector2 (-0.21f, 0.48f);
		if (GameManager.instance.item1_IsActive) {
			Invoke ("ArrowPointingStarts", 0.4f);
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		}
	
	}

	void ArrowPointingStarts ()
	{
		SetActiveGameObject (Arrow, true);
		// The arrow moves back and forth between its start position and this target until its
		// iTween is stopped or destroyed.
		iTween.MoveTo (Arrow, iTween.Hash ("position", new Vector3 (0.68f, -0.4f, 0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.7f, "loopType", iTween.LoopType.pingPong));
	}

	void LoadSubCategotyItems ()
	{
		for (int i = 0; i < subCatItemsDirectParent.transform.childCount; i++) {
			SubCategoryItems.Add (subCatItemsDirectParent.transform.GetChild (i).gameObject);
		}
	}

	void OnEnable ()
	{
		// When the panel is re-enabled for the second item, it slides back to its local origin,
		// undoing the y = 6 offset from ScaleOffSubCat_Item1.
		if (GameManager.instance.item2SubCat_IsActive) {
			SetActiveGameObject (Arrow, false);
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5f, "isLocal", true, "easeType", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
		} 

	}
	void OnClickSubCat_Item1 () ///To remove the first Items in the SubCtategory
	{
		SetActiveGameObject (Arrow, false);
		// Arrow was just deactivated, so it stays hidden after this repositioning until
		// MoveAndRotateNailPolishBottle activates it again.
		SetArrowPosition (0.35f, 0.4f, 135f);
		//For nail bottle
		iTween.MoveTo (SubCategoryItems [0].transform.GetChild (0).gameObject, iTween.Hash ("x", -1.15f, "y", 3.45f, "time", 0.3f, "isLocal", true, "delay", 0f, "easeType", iTween.EaseType.linear, "oncomplete", "PlayNailPolishParticles",
			"oncompletetarget", this.gameObject));
		// The move above ends in PlayNailPolishParticles, which starts a timed chain: particles
		// play, stop 1 s later, and the bottle returns 1 s after that.
		iTween.RotateTo (SubCategoryItems [0].transform.GetChild (0).gameObject, iTween.Hash ("z", -115f, "delay", 0f, "time", 0.4f, "easeType", iTween.EaseType.linear));
		// Turning off the collider blocks repeated clicks while the sequence runs.
		SetEnabled_GameObjectButton (SubCategoryItems [0].transform.GetChild (0).gameObject, false);
		}
		
	void PlayNailPolishParticles ()
	{
		// Expects the bottle's first child to carry a ParticleSystem.
		SubCategoryItems [0].transform.GetChild (0).GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
		SetActiveGameObject (ItemsToDrag [0], true);
		// Grows the item to 0.31 after a 0.5 s delay.
		iTween.ScaleTo (ItemsToDrag [0], iTween.Hash ("x", 0.31f, "y", 0.31f, "time", 0.1f, "delay", 0.5f, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
		Invoke ("StopNailPolishParticles", 1f);
	}

	void StopNailPolishParticles ()
	{
		SubCategoryItems [0].transform.GetChild (0).GetChild (0).gameObject.GetComponent<ParticleSystem> ().Stop ();
		Invoke ("MoveAndRotateNailPolishBottle", 1f);
	}

	void MoveAndRotateNailPolishBottle ()
	{
		iTween.MoveTo (SubCategoryItems [0].transform.GetChild (0).gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.3f, "isLocal", true, "easeType", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
		iTween.RotateTo (SubCategoryItems [0].transform.GetChild (0).gameObject, iTween.Hash ("z", 0f, "time", 0.3f, "easeType", iTween.EaseType.linear));

		// Switches the arrow child's tk2d sprite to the one named "arrow" in its own collection
		// before showing the arrow again.
		Arrow.transform.GetChild (0).gameObject.GetComponent<tk2dSprite>().SetSprite (Arrow.transform.GetChild (0).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("arrow"));
		SetActiveGameObject (Arrow, true);
	}

	public void ScaleOffSubCat_Item1 ()
	{
		// Slides the panel up 6 units, and SetActiveSubCat_Item1 switches to the second item when
		// the slide ends.
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", 0f, "y", 6f, "time", 0.5f, "isLocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "SetActiveSubCat_Item1", "oncompletetarget", this.gameObject));
		Arrow.GetComponent<DownArrowEffect> ().enabled = false;
		// Removing the looping iTween and zeroing the scale hide the arrow during the slide;
		// SetActiveSubCat_Item1 restores the scale to 0.25.
		Destroy (Arrow.GetComponent<iTween> ());
		Arrow.transform.localScale = new Vector2 (0f, 0f);

		Destroy (ItemsToDrag [0].GetComponent<OnMouseDragging> ());
		ItemsToDrag [0].AddComponent<Drag> ();
	}

	void SetActiveSubCat_Item1 ()
	{
		SetActiveGameObject (SubCategoryItems [0], false);

		SetActiveGameObject (SubCategoryItems [1], true); //Set up subcat item2
		// Once this panel is inactive, the next OnEnable slides it back in if item2SubCat_IsActive
		// is set.
		SetActiveGameObject (this.gameObject, false);
		GameManager.instance.item1_IsActive = false;
		Arrow.transform.localScale = new Vector2 (0.25f, 0.25f);
		Arrow.transform.position = new Vector2 (-0.4f, -0.7f);
		Arrow.transform.rotation = Quaternion.Euler (0f, 0f, 75f);
		ChangeArrowPointingStyle ();
	}

	void ChangeArrowPointingStyle ()
	{
		// A short horizontal bob between x -0.4 and -0.5.
		iTween.MoveTo (Arrow, iTween.Hash ("position", new Vector3 (-0.5f, -0.7f, 0f), "time", 0.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}

	void SetActiveGameObject (GameObject myGameObject, bool boolVariable)
	{
		myGameObject.SetActive (boolVariable);
	}

	void SetEnabled_GameObjectButton (GameObject myGameObject, bool boolVariable)
	{
		myGameObject.GetComponent<BoxCollider> ().enabled = boolVariable;
	}

	public void SetArrowPosition (float pX, float pY, float rZ)
	{
		Arrow.transform.localScale = new Vector3 (0f, 0f, 0f);
		// The arrow is held at zero scale while its running tween and effect are replaced, so the
		// new pose is not overridden.
		iTween.Stop (Arrow);
		Destroy (Arrow.GetComponent<DownArrowEffect> ());
		Arrow.transform.position = new Vector2 (pX, pY);
		Arrow.transform.rotation = Quaternion.Euler (0f, 0f, rZ);
		Arrow.AddComponent<DownArrowEffect> ();
		Arrow.transform.localScale = new Vector3 (0.23f, 0.23f, 0.23f);
	}

	public void RemoveSubCat_Item2 ()
	{
		// The 2.4 s delay keeps the finished state on screen before the panel shrinks to zero.
		iTween.ScaleTo (this.gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.3f, "delay", 2.4f, "easetype", iTween.EaseType.linear, "oncomplete", "SetActiveFalse_SubCatItem2", "oncompletetarget", this.gameObject));
		footNails.GetComponent<MeshRenderer> ().enabled=false;
	}

	void SetActiveFalse_SubCatItem2 ()
	{
		SetActiveGameObject (SubCategoryItems [1], false);

		ItemsToDrag[0].GetComponent<Drag>().enabled=false;
		Destroy (ItemsToDrag [0].GetComponent<Drag> ());
		ItemsToDrag [0].GetComponent<BoxCollider> ().enabled = false;

		// Sends the dragged item off to the left at x = -8, then starts SpaMakeover's second main
		// category.
		iTween.MoveTo (ItemsToDrag [0], iTween.Hash ("position",new Vector3(-8f,-0.2f,0f),"time",0.3f,"easeType",iTween.EaseType.linear));
		SetActiveGameObject (Arrow, false);
		SpaMakeover.GetComponent<SpaMakeover> ().MoveMainCategotyPoup_MainCatItem2();

		}

	// Update is called once per frame
	void Update ()
	{
		// Setting currentNail latches this block so it runs once; otherwise it would replay the
		// sound and removal every frame.
		if (GameManager.instance.footNail1 && GameManager.instance.footNail2 && GameManager.instance.footNail3 && GameManager.instance.footNail4 && GameManager.instance.footNail5 && !GameManager.instance.currentNail) {
			SetActiveGameObject (TextImages [0], true);
			SoundController.PlaySoundEffect (SoundController.mySounds.ktaskSound);
			CheckImages[0].SetActive(true);
			RemoveSubCat_Item2 ();
			GameManager.instance.currentNail = true;

		}
	}
}
