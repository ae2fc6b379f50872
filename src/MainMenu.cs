/*
 * Runs the main menu. On start it marks the current scene, clears both mode selection flags in
 * GameManager and bumps the launch counter. Button taps then lead to purchases, the unlock-all
 * popup, store pages or the play scene. A purchase button either starts a buy or, when the item is
 * already owned, swaps in its owned state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

		public string moreGames_Identifier;
		public GameObject IAPButton;
		public GameObject UnlockAllItems_PopUp;

		public System.Collections.Generic.List<GameObject> IAPObjects;

		void Awake()
		{
			// Set in Awake, which runs before the Start of any object in this scene.
			GameManager.currentScene = GameManager.GameScenes.mainmenu;
		}

		void Start()
		{
			GameManager.instance.SpaMakeover_ModeSelection = false;
			GameManager.instance.HighHeelsDecoration_ModeSelection = false;
			ApplovinChartboostScript._instance.GameLauchCounter();
	}

	public void OnUnlockAllItemsClicked()
	{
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
		if (GameManager.instance.isAdsRemoved())
		{
			SetActiveObject(IAPObjects[1],false);
			SetActiveObject(IAPObjects[3],true);
		}else
		{
			Purchaser.instance.BuyProductID("com.highheels.shoedesignmakeover.removeads");
		}
	}

	private void OnIAPButtonClicked()
	{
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
	private void OnPlayButtonClicked()
	{
		SceneManager.LoadScene(2);
	}

	private void OnRateUsButtonClicked()
	{
		 // Opens the store page for this app's own package identifier.
		 Application.OpenURL ("https://play.google.com/store/apps/details?id="+Application.identifier);

	}
	private void OnMoreGamesButtonClicked()
	{
		 // moreGames_Identifier comes from the Inspector and selects the developer page.
		 Application.OpenURL ("https://play.google.com/store/apps/developer?id="+moreGames_Identifier);
		
	}
	public void AnimateGameObject(GameObject myGameObject, GameManager.TweenAnimations type)
	{
		switch(type)
		{
			case GameManager.TweenAnimations.popupEnterScreen:
				// The menu popup enters at y 0 and leaves to y 6, both after 0.2 s; these values
				// differ from the decorating screen's.
				iTween.MoveTo(myGameObject,iTween.Hash("x",0.3f,"y",0f,"time",0.8f,"delay",0.2f));
				break;
			case GameManager.TweenAnimations.popupOffScreen:
				iTween.MoveTo(myGameObject,iTween.Hash("x",0.3f,"y",6f,"time",0.8f,"delay",0.2f));
				break;
		}
	}
}
