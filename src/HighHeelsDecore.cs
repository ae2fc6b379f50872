/*
 * Drives the shoe decorating screen: on start it slides the main category panel in, and when that
 * tween ends, the category list scrolls into place. Picking a main category stores it in
 * GameManager, fills the item grid with that category's icon sprites and locks or unlocks each
 * slot from saved purchase state. Picking an item then swaps the matching sprite on the shoe and
 * plays a particle burst and a sound. Up and down buttons page each scroll list between two
 * positions and switch which colliders respond. The next button keeps the feet object alive while
 * the following scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HighHeelsDecore : MonoBehaviour {

	public tk2dSpriteCollectionData dressUpCollection;
	public GameObject[] HighHeel_Items;
	/// <summary>
	/// Item slots of the grid, indexed from 0; slot i-1 pairs with the scene object named "obj"
	/// plus i and with lockItems[i-1].
	/// </summary>
	public GameObject[] mainItems;
	public GameObject[] UI_Elements;
	public GameObject[] ScrollableContens;
	/// <summary>
	/// Effects shown when an item is applied; each category in PopulateSubCatItems picks one by a
	/// fixed index.
	/// </summary>
	public GameObject[] Particles;
	/// <summary>
	/// Lock overlays parallel to mainItems; an active overlay marks that slot's item as not
	/// unlocked.
	/// </summary>
	public GameObject[] lockItems;
	private int SelectedItemLock;
	public GameObject CharacterFeet;
	public GameObject UnlockAllItems_PopUp;
	public GameObject nextButton;
	public GameObject[] MainCategorty_UpAndDownButtons;
	public GameObject[] SubCategorty_UpAndDownButtons;
	public GameObject[] MainCategortyButtons;
	/// <summary>
	/// Stays 0 until the first main category pick, so the sub category panel slides in only once;
	/// only Start sets it back to 0.
	/// </summary>
	private int count;

	/// <summary>
	/// Index 0 is the unlock-all buy button and 1 the remove-ads one; 2 and 3 are shown in their
	/// place once the purchase is owned.
	/// </summary>
	public System.Collections.Generic.List<GameObject> IAPObjects;



	// Use this for initialization
	void Start () 
	{
		count = 0;
		// The oncomplete callback calls MoveMainCat_Content on this object, so the category list
		// scrolls in only after the panel has arrived.
		iTween.MoveTo (UI_Elements[0],iTween.Hash("position",new Vector3(-3.35f,0.4f,0f),"time",1f,"islocal",true,"easeType",iTween.EaseType.spring,"oncomplete","MoveMainCat_Content","oncompletetarget",this.gameObject));// animnate up main
		SetFalseAllParticles();
		// UnlockItems passes this scene value when it checks saved unlocks, so it has to be set
		// before any category is picked.
		GameManager.currentScene = GameManager.GameScenes.highHeelsDecore;
	}



	private void SetFalseAllParticles()
	{
		for(int i =0;i<Particles.Length;i++)
		{
			SetActiveGameObject(Particles[i],false);
		}
	}
	private void SetActiveGameObject(GameObject myGameObject, bool boolVariable)
	{
		myGameObject.SetActive(boolVariable);
	}
	/// <summary>
	/// Shows the first items slots and gives each object obj1..objN the sprite named name plus its
	/// 1-based number; for example, "baseIcon" with 3 items fills obj1..obj3 with
	/// baseIcon1..baseIcon3. GameObject.Find returns only active objects, so activating the slot
	/// first matters if the obj object sits under it.
	/// </summary>
	private void PopulateItems(string name,int items)
	{
		int noOfMainCategorySubs = GameManager.kHighHeelsSubCategories;
		for(int i=1;i<=items;i++)
		{
			 mainItems[i-1].SetActive(true);
			
			 GameObject.Find("obj"+i).GetComponent<tk2dSprite>().Collection = dressUpCollection;
			 GameObject.Find("obj"+i).GetComponent<tk2dSprite>().SetSprite(dressUpCollection.GetSpriteIdByName(name+i));

		}
		// Hides the leftover slots; for example, with 8 subcategories and 5 items, slots 5 through
		// 7 are deactivated.
		if(items < noOfMainCategorySubs)
		{
			int amountToRemove = noOfMainCategorySubs - items;
			int indexToStart = items;
			while(amountToRemove > 0)
			{
				amountToRemove--;
				mainItems[indexToStart].SetActive(false);
				indexToStart++;
			}
		}

	}
	// click on buttons Main Categeroy
	private void PopulateMainCatItems(int type)
	{
		// The first pick slides in the sub category panel, whose tween end calls
		// MoveSubCat_Content; after that count stays 1, so later picks only refill the grid.
		if(count == 0)
		{
			iTween.MoveTo (UI_Elements[1],iTween.Hash("position",new Vector3(3.3f,0.4f,0f),"time",0.5f,"easeType",iTween.EaseType.spring,"oncomplete","MoveSubCat_Content","oncompletetarget",this.gameObject));
			count =1;
		
		}
		// An open unlock-all popup is sent off screen before the grid changes.
		AnimateGameObject(UnlockAllItems_PopUp,GameManager.TweenAnimations.popupOffScreen);
		// The button's int is cast to the category enum and stored, so PopulateSubCatItems later
		// knows which shoe part an item index refers to.
		GameManager.currentHighHeelsDecoreCategory = (GameManager.HighHeelsDecoreCategory)type;
		// Every case fills kHighHeelsSubCategories slots; the cases differ only in the icon sprite
		// prefix.
		switch(GameManager.currentHighHeelsDecoreCategory)
		{
			case GameManager.HighHeelsDecoreCategory.sandal:
				int noOfHighHeels = GameManager.kHighHeelsSubCategories;
				PopulateItems("highHeel_icon",noOfHighHeels);
				UnlockItems(type,noOfHighHeels);
				break;
			case GameManager.HighHeelsDecoreCategory.heel:
				int noOfHeelBase = GameManager.kHighHeelsSubCategories;
				PopulateItems("baseIcon",noOfHeelBase);
				UnlockItems(type,noOfHeelBase);
				break;
			case GameManager.HighHeelsDecoreCategory.sandalBase:
				int noOfHeelDecoration = GameManager.kHighHeelsSubCategories;
				PopulateItems("decore_icon",noOfHeelDecoration);
				UnlockItems(type,noOfHeelDecoration);
				break;
			case GameManager.HighHeelsDecoreCategory.heelAcceessorie:
				int noOfheelAsseccorie = GameManager.kHighHeelsSubCategories;
				PopulateItems("heel_icon",noOfheelAsseccorie);
				UnlockItems(type,noOfheelAsseccorie);
				break;
			case GameManager.HighHeelsDecoreCategory.heelDecore:
				int noOfheelDesign = GameManager.kHighHeelsSubCategories;
				PopulateItems("heelDesign_icon",noOfheelDesign);
				UnlockItems(type,noOfheelDesign);
				break;
			case GameManager.HighHeelsDecoreCategory.heelDesign:
 			int noOfheelAccessories = GameManager.kHighHeelsSubCategories;
				PopulateItems("heelAcsessories_icon",noOfheelAccessories);
				UnlockItems(type,noOfheelAccessories);
				break;
		}
	}
	private void PlayParticles(GameObject myGameObject)
	{
		
		// Plays the effect on the object and on each direct child; each of them needs a
		// ParticleSystem, or GetComponent returns null and Play throws.
		myGameObject.GetComponent<ParticleSystem>().Play();
		for(int i=0;i<myGameObject.transform.childCount;i++)
		{
			myGameObject.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
		}
	}
	/// <summary>
	/// Applies item type to the shoe part chosen by the stored main category. It saves the choice
	/// in GameManager and sets the part's sprite to a prefix plus type, so type 3 on the base part
	/// gives "base3". It then shows and plays one particle effect and plays the task sound. The
	/// sprite id is looked up in the part's own collection, not in dressUpCollection.
	/// </summary>
	public void PopulateSubCatItems(int type)
	{
		AnimateGameObject(UnlockAllItems_PopUp,GameManager.TweenAnimations.popupOffScreen);
		// Every item pick slides the next button to this position.
		iTween.MoveTo (nextButton,iTween.Hash("position",new Vector3(2.35f,2f,0f),"time",1f,"easeType",iTween.EaseType.spring));

		switch(GameManager.currentHighHeelsDecoreCategory)
		{
			case GameManager.HighHeelsDecoreCategory.sandal:
				GameManager.currentSandalType = (GameManager.Sandal)type;
				GameObject.Find("sandal").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("sandal").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("highHeel"+type));

				SetActiveGameObject(Particles[2],true);
				PlayParticles(Particles[2]);
					SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
				break;
			case GameManager.HighHeelsDecoreCategory.heel:
				GameManager.currentHeelType = (GameManager.Heel)type;
				GameObject.Find("base").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("base").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("base"+type));
				SetActiveGameObject(Particles[4],true);
				PlayParticles(Particles[4]);
				SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);

				break;
			case GameManager.HighHeelsDecoreCategory.sandalBase:
				GameManager.currentSandalBaseType = (GameManager.SandalBase)type;
				GameObject.Find("heelDecore").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("heelDecore").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("decore"+type));
				SetActiveGameObject(Particles[3],true);
				PlayParticles(Particles[3]);
				SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);

				break;
			case GameManager.HighHeelsDecoreCategory.heelAcceessorie:
				GameManager.currentHeelAcceessorieType = (GameManager.HeelAcceessorie)type;
				GameObject.Find("heel").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("heel").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("heel"+type));
				SetActiveGameObject(Particles[1],true);
				PlayParticles(Particles[1]);
				SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);

				break;
			case GameManager.HighHeelsDecoreCategory.heelDecore:
				GameManager.currentHeelDecoreType = (GameManager.HeelDecore)type;
				GameObject.Find("heelDesign").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("heelDesign").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("heelDesign"+type));
				SetActiveGameObject(Particles[2],true);
				PlayParticles(Particles[2]);
				SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);

				break;
			case GameManager.HighHeelsDecoreCategory.heelDesign:
				GameManager.currentHeelDesignType = (GameManager.HeelDesign)type;
				GameObject.Find("heelAcceessorie").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("heelAcceessorie").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("HeelAsseccorie"+type));
				SetActiveGameObject(Particles[0],true);
				PlayParticles(Particles[0]);
				SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);

				break;
		}
	}

	/// <summary>
	/// Enter moves the popup to y -0.4 after a 0.2 s delay, and off screen moves it to y -6.84 with
	/// no delay; both keep x at 0.1 and take 0.8 s. Other enum values do nothing.
	/// </summary>
	public void AnimateGameObject(GameObject myGameObject, GameManager.TweenAnimations type)
	{
		switch(type)
		{
			case GameManager.TweenAnimations.popupEnterScreen:
				iTween.MoveTo(myGameObject,iTween.Hash("x",0.1f,"y",-0.4f,"time",0.8f,"delay",0.2f));
				break;
			case GameManager.TweenAnimations.popupOffScreen:
				iTween.MoveTo(myGameObject,iTween.Hash("x",0.1f,"y",-6.84f,"time",0.8f,"delay",0f));
				break;
		}
	}
	public void UnlockItemsAllItems_OnPurchase()
	{
		// Hides every lock overlay and turns the matching objN button back on, so the current grid
		// shows the purchase without being repopulated.
		for(int i=1;i<=lockItems.Length;i++)
		{
			lockItems[i-1].SetActive (false);
			EnableButton("obj"+i);
		}
	}

	/// <summary>
	/// When everything is bought, all totalItems slots are unlocked. Otherwise each slot is first
	/// locked and its button disabled, then unlocked again if GameManager reports that item as
	/// unlocked, keyed by scene, category and 1-based index. totalItems must not exceed
	/// lockItems.Length.
	/// </summary>
	private void UnlockItems(int mainType,int totalItems)
	{
		if (GameManager.instance.isAllItemsUnlocked ())
		{
			for (int i = 1; i <= totalItems; i++)
			{
				lockItems [i - 1].SetActive (false);
				EnableButton ("obj" + i);
			}
		} 
		else 
		{
			for (int i = 1; i <= totalItems; i++) 
			{
				lockItems [i - 1].SetActive (true);
				DisableButton ("obj" + i);
				if (GameManager.instance.isItemUnlocked (GameManager.currentScene, mainType, i)) 
				{
					lockItems [i - 1].SetActive (false);
					EnableButton ("obj" + i);
				}
			}
		}
	}
	public void OnUnlockAllItemsClicked()
	{
		// If the purchase is already owned, the buy button is swapped for its owned counterpart
		// and no new purchase starts.
		if(GameManager.instance.isAllItemsUnlocked())
		{
			SetActiveObject(IAPObjects[0],false);
			SetActiveObject(IAPObjects[2],true);
		}else
		{
			Purchaser.instance.BuyProductID("com.highheels.shoedesignmakeover.unlockall");
		}
	}
	public void OnRemoveAdsButtonClicked()
	{
		// Same pattern as unlock-all, using IAPObjects 1 and 3.
		if (GameManager.instance.isAdsRemoved ())
		{
			SetActiveObject(IAPObjects[1],false);
			SetActiveObject(IAPObjects[3],true);

		}else
		{
			Purchaser.instance.BuyProductID("com.highheels.shoedesignmakeover.removeads");
		}
	}
	private void OnLockButtonClicked(int itemLockNum)
	{
		// Tapping any locked slot opens the unlock-all popup.
		AnimateGameObject(UnlockAllItems_PopUp,GameManager.TweenAnimations.popupEnterScreen);
	}
	private void OnCancelButtonClicked()
	{
		AnimateGameObject(UnlockAllItems_PopUp,GameManager.TweenAnimations.popupOffScreen);
	}
	private void SetActiveObject(GameObject myGameobject,bool value)
	{
		myGameobject.SetActive(value);
	}
	private void EnableButton(string btnName)
	{
		GameObject.Find(btnName).GetComponent<tk2dButton>().enabled = true;
	}
	private void DisableButton(string btnName)
	{
		GameObject.Find(btnName).GetComponent<tk2dButton>().enabled = false;
	}
	private void OnHomeButtonClicked()
	{
		// Loads build index 1 directly, so nothing from this screen carries over.
		SceneManager.LoadScene(1);
	}
	private void OnClickNextButton()
	{
		// CharacterFeet is marked to survive scene loads so the decorated shoe reaches the next
		// scene; the load itself waits 2 s through Invoke.
		DontDestroyOnLoad(CharacterFeet);
		Invoke("LoadNextScene",2f);
	}
	private void LoadNextScene()
	{
		SceneManager.LoadScene(5);
	}
	private void MoveMainCat_Content()
	{
		// Runs when the opening tween completes. It moves the category list to its resting
		// position and turns off the scroll button at index 1.
		iTween.MoveTo (ScrollableContens [0],iTween.Hash("position",new Vector3(0f,0f,0f),"time",0.5f,"islocal",true,"easeType",iTween.EaseType.spring));
		EnableOrDisable_ObjectButton (MainCategorty_UpAndDownButtons [1],false);
		// Only category buttons 0 to 2 keep working colliders at this position.
		for(int i =3;i <MainCategortyButtons.Length;i++)
		{
			MainCategortyButtons[i].GetComponent<BoxCollider>().enabled = false;
		}
	}
	private void MoveSubCat_Content()
	{
		iTween.MoveTo (ScrollableContens [1],iTween.Hash("position",new Vector3(0f,0f,0f),"time",0.5f,"islocal",true,"easeType",iTween.EaseType.spring));
		EnableOrDisable_ObjectButton (SubCategorty_UpAndDownButtons [1],false);
		for(int i =3;i <lockItems.Length;i++)
		{
			lockItems[i].GetComponent<BoxCollider>().enabled = false;
		}
	}
	private void OnClicked_MoveUpButtonMainCat()
	{
	    // Pages the category list up by 4.5 units and swaps which scroll button is active. Buttons
	    // 3 onward start taking taps and the first three stop; OnClicked_MoveDownButtonMainCat
	    // reverses each step.
	    iTween.MoveTo (ScrollableContens [0],iTween.Hash("position",new Vector3(0f,4.5f,-0.1f),"time",0.2f,"islocal",true,"easeType",iTween.EaseType.spring));
		EnableOrDisable_ObjectButton (MainCategorty_UpAndDownButtons [1],true);
		EnableOrDisable_ObjectButton (MainCategorty_UpAndDownButtons [0],false);

		for(int i =3;i <MainCategortyButtons.Length;i++)
		{
			MainCategortyButtons[i].GetComponent<BoxCollider>().enabled = true;
		}
		for(int i =0 ; i <3;i++)
		{
			MainCategortyButtons[i].GetComponent<BoxCollider>().enabled = false;
		}
	}
	private void OnClicked_MoveDownButtonMainCat()
	{
		iTween.MoveTo (ScrollableContens [0],iTween.Hash("position",new Vector3(0f,0f,-0.1f),"time",0.2f,"islocal",true,"easeType",iTween.EaseType.spring));
		EnableOrDisable_ObjectButton (MainCategorty_UpAndDownButtons [0],true);
		EnableOrDisable_ObjectButton (MainCategorty_UpAndDownButtons [1],false);

		for(int i =3;i <MainCategortyButtons.Length;i++)
		{
			MainCategortyButtons[i].GetComponent<BoxCollider>().enabled = false;
		}
		for(int i =0 ; i <3;i++)
		{
			MainCategortyButtons[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
	private void OnClicked_MoveUpButtonSubCat()
	{
		// Same paging for the item list. The collider changes depend on unlock state: when
		// everything is unlocked, the lock overlays are hidden and the items' first-child
		// colliders are switched. Otherwise the first three items' child colliders go off and lock
		// overlays from index 3 take taps.
		iTween.MoveTo (ScrollableContens [1],iTween.Hash("position",new Vector3(0f,4.5f,-0.1f),"time",0.2f,"islocal",true,"easeType",iTween.EaseType.spring));
		EnableOrDisable_ObjectButton (SubCategorty_UpAndDownButtons [1],true);
		EnableOrDisable_ObjectButton (SubCategorty_UpAndDownButtons [0],false);



		if (GameManager.instance.isAllItemsUnlocked ()) 
		{
			for(int j=1;j<=lockItems.Length;j++)
			{
				lockItems[j-1].SetActive (false);


				for(int i =3;i <lockItems.Length;i++)
				{
					(mainItems [i].transform.GetChild(0).transform.gameObject.GetComponent<BoxCollider> () as BoxCollider).enabled =true;
				}
				for(int i =0;i <3;i++)
				{
					(mainItems [i].transform.GetChild(0).transform.gameObject.GetComponent<BoxCollider> () as BoxCollider).enabled =false;
				}



			}
		} 
		else
		{
			for (int j = 0; j <3; j++)
			{
				(mainItems [j].transform.GetChild(0).transform.gameObject.GetComponent<BoxCollider> () as BoxCollider).enabled = false;

			}
			for (int j = 3; j < lockItems.Length; j++) 
			{
				lockItems[j].GetComponent<BoxCollider>().enabled = true;
			}

		}


	}
	private void OnClicked_MoveDownButtonSubCat()
	{
		// Mirror of the up button: returns the item list to 0 and makes the first three items
		// respond again.
		iTween.MoveTo (ScrollableContens [1],iTween.Hash("position",new Vector3(0f,0f,-0.1f),"time",0.2f,"islocal",true,"easeType",iTween.EaseType.spring));
		EnableOrDisable_ObjectButton (SubCategorty_UpAndDownButtons [0],true);
		EnableOrDisable_ObjectButton (SubCategorty_UpAndDownButtons [1],false);

		if (GameManager.instance.isAllItemsUnlocked ()) 
		{
			for(int j=1;j<=lockItems.Length;j++)
			{
				lockItems[j-1].SetActive (false);
        
				for(int i =3;i <lockItems.Length;i++)
				{
					(mainItems [i].transform.GetChild(0).transform.gameObject.GetComponent<BoxCollider> () as BoxCollider).enabled = false;

				}
				for(int i =0 ; i <3;i++)
				{
					(mainItems [i].transform.GetChild(0).transform.gameObject.GetComponent<BoxCollider> () as BoxCollider).enabled = true;

				}
			}
		}
		else
		{
			for (int i = 0; i < 3; i++) 
			{
				(mainItems [i].transform.GetChild(0).transform.gameObject.GetComponent<BoxCollider> () as BoxCollider).enabled = true;

			
			}
			for (int i = 3; i < lockItems.Length; i++) 
			{
				lockItems[i].GetComponent<BoxCollider>().enabled = false;
			}
		}

	}
	private void EnableOrDisable_ObjectButton(GameObject myObjectName,bool value)
	{
		// Switches only the tk2dButton component, so the object stays visible while it ignores
		// taps.
		myObjectName.GetComponent<tk2dButton>().enabled = value;
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
