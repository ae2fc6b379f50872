/*
 * Runs a three-stage mixing sequence: the player drags items to spots near a bowl, and each drop
 * plays a chain of tweens and sprite animations. The public SpoonIn... and ...IsInRect methods
 * start each stage. From there, iTween oncomplete callbacks, named by string and sent to this
 * object, and tk2dSpriteAnimator AnimationCompleted handlers carry the chain forward. Each stage
 * ends by attaching a Drag to the next item and lighting that item's star particles. The spoon
 * methods use AeloveraMixingItems[3], the pack methods [2] and the brush methods [4]. The last
 * stage asks the SpaMakeover on the object named "Spa" to move the camera.
 */
using UnityEngine;

public class AeloveraMixing : MonoBehaviour {

	//Items In Mixing_Scene
	public GameObject[] AeloveraMixingItems;
	public GameObject AeloveraParticles;
	/// <summary>
	/// Each entry holds a tk2dSpriteAnimator on its first child. Entry 3 marks the spoon, 2 the
	/// pack and 4 the brush.
	/// </summary>
	public GameObject[] buttonParticlesAnim;
	/// <summary>
	/// Entries 0, 1 and 2 are the coffee, salt and pack pour animations. Each is active only while
	/// its clip plays, and its completion handler hides it again.
	/// </summary>
	public GameObject[] AeloveraMixingItems_Animations;
	public GameObject SpaMakeover;

	/// <summary>
	/// Coffee and Salt appear when the spoon scoops from their rect. They are hidden when the
	/// matching pour into the bowl finishes.
	/// </summary>
	public GameObject Coffee;
	public GameObject Salt;

	/// <summary>
	/// Completion handlers stop these animators but never deactivate the objects. Each ingredient
	/// added to the bowl therefore stays visible.
	/// </summary>
	public GameObject[] ItemsInBowl;
	public GameObject Arrow;

	float count=1.2f;
	// Use this for initialization
	void Start () {
		// The 0.5 s Invoke delays the first star hint. The spoon is draggable at once.
		SetActiveGameObject(AeloveraParticles, false);
		Invoke("PlayStarParticlesAnimation1",0.5f);
		AddDragAleoveraMixing_Spoon();
	}
	void AddDragAleoveraMixing_Spoon(){
		AeloveraMixingItems[3].AddComponent<Drag>();
		AeloveraMixingItems[3].GetComponent<BoxCollider>().enabled=true;
	}

	/// <summary>
	/// Called only once the salt stage has finished and the spoon has settled, through
	/// ActiveAeloveraPack.
	/// </summary>
	void AddDragTo_AeloveraPack(){
		AeloveraMixingItems[2].AddComponent<Drag>();
		AeloveraMixingItems[2].GetComponent<BoxCollider>().enabled=true;
	}

	/// <summary>
	/// Each Play/Stop pair activates or deactivates the holder and plays or stops the animator on
	/// its first child. The holder must be active for the clip to be visible.
	/// </summary>
	public void PlayStarParticlesAnimation1(){
		SetActiveGameObject(buttonParticlesAnim[3], true);
		buttonParticlesAnim[3].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void StopStarParticlesAnimation1(){
		SetActiveGameObject(buttonParticlesAnim[3], false);
		buttonParticlesAnim[3].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
	}

	public void PlayStarParticlesAnimation2(){
		SetActiveGameObject(buttonParticlesAnim[2], true);
		buttonParticlesAnim[2].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void StopStarParticlesAnimation2(){
		SetActiveGameObject(buttonParticlesAnim[2], false);
		buttonParticlesAnim[2].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
	}

	/// <summary>
	/// Reached first when the pack turns into a cup, and again after the brush finishes mixing so
	/// it can be moved away.
	/// </summary>
	void AddDragTo_AeloveraBrush(){
		AeloveraMixingItems[4].AddComponent<Drag>();
		AeloveraMixingItems[4].GetComponent<BoxCollider>().enabled=true;
	}

	public void PlayStarParticlesAnimation3(){
		SetActiveGameObject(buttonParticlesAnim[4], true);
		buttonParticlesAnim[4].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void StopStarParticlesAnimation3(){
		SetActiveGameObject(buttonParticlesAnim[4], false);
		buttonParticlesAnim[4].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
	}


	#region FUNCIONS
	//********************************************* Coffee
	public void SpoonInCoffeeRect(){
		SetArrowActiveFalse();

		// Snaps the spoon onto the coffee rect and tips it 10 degrees in 0.2 s. MoveSpoonForCoffee
		// then shows the coffee, tips the spoon back and makes it draggable toward the bowl.
		AeloveraMixingItems[3].transform.localPosition = new Vector3(6.5f,1f,0f);
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",10f,"time",0.2f,"easeType",iTween.EaseType.easeInElastic,"oncomplete","MoveSpoonForCoffee","oncompletetarget",gameObject));
	}
	void MoveSpoonForCoffee(){
		SetActiveGameObject(Coffee, true);
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",0f,"time",0.2f,"easeType",iTween.EaseType.easeInElastic,"oncomplete","AddDragAleoveraMixing_Spoon","oncompletetarget",gameObject));
	}
	//********************************************* Salt
	public void SpoonInSaltRect(){
		SetArrowActiveFalse();

		// Same scoop as the coffee path, at x 8 instead of 6.5, ending in MoveSpoonForSalt.
		AeloveraMixingItems[3].transform.localPosition = new Vector3(8f,1f,0f);
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",10f,"time",0.2f,"easeType",iTween.EaseType.easeInElastic,"oncomplete","MoveSpoonForSalt","oncompletetarget",gameObject));
	}
	void MoveSpoonForSalt(){
		SetActiveGameObject(Salt, true);
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",0f,"time",0.2f,"easeType",iTween.EaseType.easeInElastic,"oncomplete","AddDragAleoveraMixing_Spoon","oncompletetarget",gameObject));
	}

	public void SpoonInRect1(){
		SetArrowActiveFalse();

		// Both pours share this spot over the bowl. The spoon tilts to 20 degrees over 0.5 s
		// before the coffee clip starts.
		AeloveraMixingItems[3].transform.localPosition = new Vector3(8.5f,-1.65f,0f);
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",20f,"time",0.5f,"easeType",iTween.EaseType.linear,"oncomplete","PlayCoffeeAnimation1","oncompletetarget",gameObject));
	}
	public void SpoonInRect2(){
		SetArrowActiveFalse();

		// Identical to SpoonInRect1 except the completion callback, which starts the salt pour.
		AeloveraMixingItems[3].transform.localPosition = new Vector3(8.5f,-1.65f,0f);
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",20f,"time",0.5f,"easeType",iTween.EaseType.linear,"oncomplete","PlaySaltAnimation","oncompletetarget",gameObject));
	}

	//coffee

	void PlayCoffeeAnimation1(){
		// Starts two animators together: the pour at the spoon and the coffee layer in the bowl.
		// Assigning AnimationCompleted with = replaces any earlier handler rather than adding one.
		AeloveraMixingItems_Animations[0].SetActive(true);
		AeloveraMixingItems_Animations[0].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		AeloveraMixingItems_Animations[0].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopCoffeeAnimation;

		ItemsInBowl[0].SetActive(true);
		ItemsInBowl[0].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		ItemsInBowl[0].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopCoffeeInBowlAnimation;
	}
	void StopCoffeeInBowlAnimation(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		// Only stops the bowl animator. The layer stays on screen.
		ItemsInBowl[0].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
	}

	// salt
	void PlaySaltAnimation(){
		AeloveraMixingItems_Animations[1].SetActive(true);
		AeloveraMixingItems_Animations[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		AeloveraMixingItems_Animations[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopSaltAnimation;
		ItemsInBowl[1].SetActive(true);
		ItemsInBowl[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		ItemsInBowl[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopSaltInBowlAnimation;
	}
	void StopSaltInBowlAnimation(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		ItemsInBowl[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
	}

	void StopCoffeeAnimation(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		Debug.Log("stop coffe animation **** jallania");
		// Ends the coffee step: hides the coffee and the pour, makes the spoon draggable again and
		// restarts the spoon's star hint for the salt step.
		SetActiveGameObject(Coffee, false);
		AeloveraMixingItems_Animations[0].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		AeloveraMixingItems_Animations[0].SetActive(false);
		AddDragAleoveraMixing_Spoon();
		PlayStarParticlesAnimation1();
	}
	void StopSaltAnimation(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		Debug.Log("stop salt animation **** jallania");
		SetActiveGameObject(Salt, false);
		AeloveraMixingItems_Animations[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		AeloveraMixingItems_Animations[1].SetActive(false);

		// The move waits 1 s and then runs 0.3 s, while the 0.5 s rotation back to 0 starts at
		// once. The spoon is therefore upright before it slides to (8.9, -0.7). The move's
		// completion hands off to the pack stage.
		iTween.MoveTo(AeloveraMixingItems[3],iTween.Hash("position",new Vector3(8.9f,-0.7f,0f),"time",0.3f,"delay",1f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","ActiveAeloveraPack","oncompletetarget",gameObject));
		iTween.RotateTo(AeloveraMixingItems[3],iTween.Hash("z",0f,"time",0.5f,"easeType",iTween.EaseType.linear));

	}
	void PlayAeloveraPackeAnimation(){
		// The same two-animator pattern as the coffee and salt pours, using index 2.
		AeloveraMixingItems_Animations[2].SetActive(true);
		AeloveraMixingItems_Animations[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		AeloveraMixingItems_Animations[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopAeloveraAnimation;

		ItemsInBowl[2].SetActive(true);
		ItemsInBowl[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		ItemsInBowl[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = StopAeloveranBowlAnimation;
	}
	void StopAeloveranBowlAnimation(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		ItemsInBowl[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
	}
	void StopAeloveraAnimation(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		AeloveraMixingItems_Animations[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		// Swapping in the empty RotateAeloveraPack means a later completion of this clip does
		// nothing, so this handler cannot run twice.
		AeloveraMixingItems_Animations[2].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted=RotateAeloveraPack;
		AeloveraMixingItems_Animations[2].SetActive(false);

		// Tips child 0 back from 70 to 0 degrees over 0.5 s, then chains to
		// MoveAeloveraPackBackToPos.
		iTween.RotateTo(AeloveraMixingItems[2].transform.GetChild(0).gameObject,iTween.Hash("z",0f,"time",0.5f,"delay",0f,"oncomplete","MoveAeloveraPackBackToPos","oncompletetarget",gameObject));


	}
	void ActiveAeloveraPack(){
		PlayStarParticlesAnimation2();
		AddDragTo_AeloveraPack();
	}
	public void AeloveraPackIsInRect(){
		SetArrowActiveFalse();
		// Snaps the pack to (8.4, -1.43) over the bowl before the wobble starts.
		AeloveraMixingItems[2].transform.localPosition=new Vector3(8.4f,-1.43f,0f);
		AeloveraPackEffect();
	}

	//Aeloverapack
	void AeloveraPackEffect(){
		// The pingPong loop never ends by itself, so the Invoke stops it after 1.3 s. That is the
		// 0.2 s delay plus about 3.7 legs of 0.3 s each.
		iTween.RotateTo(AeloveraMixingItems[2].transform.GetChild(1).gameObject,iTween.Hash("z",15f,"time",0.3f,"delay",0.2f,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		Invoke("StopAeloveraPackRotating",1.3f);
	}
	void StopAeloveraPackRotating(){
		// Required to end the endless pingPong before new tweens are queued on child 1.
		iTween.Stop(AeloveraMixingItems[2].transform.GetChild(1).gameObject);
		iTween.MoveTo(AeloveraMixingItems[2].transform.GetChild(1).gameObject,iTween.Hash("position",new Vector3(3.25f,3.96f,0f),"time",0.5f,"delay",0.3f,"islocal",true,"easeType",iTween.EaseType.easeInBack,"oncomplete","","oncompletetarget",gameObject));
		// Starts 0.5 s later and tips child 0 to 70 degrees. Its completion starts the pack pour
		// animation.
		iTween.RotateTo(AeloveraMixingItems[2].transform.GetChild(0).gameObject,iTween.Hash("z",70f,"time",0.5f,"delay",0.5f,"oncomplete","PlayAeloveraPackeAnimation","oncompletetarget",gameObject));
	}
	void RotateAeloveraPack(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
	}
	void MoveAeloveraPackBackToPos(){
		//move
		iTween.MoveTo(AeloveraMixingItems[2].transform.GetChild(0).gameObject,iTween.Hash("position",new Vector3(1.47f,4.19f,0f),"time",0.5f,"delay",0.3f,"islocal",true,"easeType",iTween.EaseType.easeInBack,"oncomplete","ChangeSpriteAeloveraPack","oncompletetarget",gameObject));
	}
	void ChangeSpriteAeloveraPack(){
		// Looks up "aleoveraCup" in the sprite's own collection. The 0.8 scale and the hidden
		// child 1 leave only the cup, and the brush stage opens.
		AeloveraMixingItems[2].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SetSprite(AeloveraMixingItems[2].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("aleoveraCup"));
		AeloveraMixingItems[2].transform.GetChild(0).gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
		AeloveraMixingItems[2].transform.GetChild(1).gameObject.SetActive(false);
		AddDragTo_AeloveraBrush();
		PlayStarParticlesAnimation3();
	}
	public void AeloveraBrushIsInRect(){
		SetArrowActiveFalse();
		AeloveraMixingItems[4].transform.localPosition=new Vector3(7.88f,-1.56f,0f);
		// Sorting order 45 draws the brush above sprites with lower orders while it sits in the
		// bowl.
		AeloveraMixingItems[4].transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder = 45;
		// Waits 0.3 s, then tilts the brush to 55 degrees in 0.1 s.
		iTween.RotateTo(AeloveraMixingItems[4],iTween.Hash("z",55f,"time",0.1f,"delay",0.3f,"easeType",iTween.EaseType.linear,"oncomplete","PlayBrushMixingEffect","oncompletetarget",gameObject));
	}
	void PlayBrushMixingEffect(){
		AeloveraMixingItems[4].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SetSprite(AeloveraMixingItems[4].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("aleoBrush"));
		// ButtonEffect runs for 2 s, until StopBrushMixingEffect switches it off.
		AeloveraMixingItems[4].GetComponent<ButtonEffect>().enabled = true;
		Invoke("StopBrushMixingEffect",2f);
	}
	void StopBrushMixingEffect(){
		AeloveraMixingItems[4].GetComponent<ButtonEffect>().enabled = false;
		// Removes an iTween component left on the brush before the rotation back to 0 is queued.
		Destroy(AeloveraMixingItems[4].GetComponent<iTween>());
		iTween.RotateTo(AeloveraMixingItems[4],iTween.Hash("z",0f,"time",0.1f,"easeType",iTween.EaseType.linear,"oncomplete","AddDragTo_AeloveraBrush","oncompletetarget",gameObject));
		// GameObject.Find searches active objects named "Spa" on every call.
		GameObject.Find("Spa").GetComponent<SpaMakeover>().MoveCamera_Left(AeloveraMixingItems[4]);
	}
	#region SetActive And SetEnable GameObject
	void SetActiveGameObject(GameObject myGameObject,bool boolVariable){
		// Thin wrapper over SetActive, used for every show or hide in this class.
		myGameObject.SetActive(boolVariable);
	}
	void SetEnabled_GameObjectButton(GameObject myGameObject,bool boolVariable){
		myGameObject.GetComponent<BoxCollider>().enabled=boolVariable;
	}
	#endregion
	#region Active or De-active Arrow
	public void SetArrowActiveTrue(){
		Arrow.SetActive(true);
	}
	public void SetArrowActiveFalse(){
		Arrow.SetActive(false);
	}
	#endregion
	#region Change Position Arrow
	public void SetArrowPosition(float pX, float pY){
		// Scaling to zero hides the arrow while its effect is rebuilt.
		Arrow.transform.localScale = new Vector3(0f,0f,0f);
		// Stops running tweens so they do not keep moving the arrow from its old spot.
		iTween.Stop(Arrow);
		Destroy(Arrow.GetComponent<DownArrowEffect>());
		// The Vector2 converts to a Vector3 with z 0 and sets the world position, not the local
		// one.
		Arrow.transform.position = new Vector2(pX,pY);
		// A fresh DownArrowEffect starts from the new position. Scale 0.23 makes the arrow visible
		// again.
		Arrow.AddComponent<DownArrowEffect>();
		Arrow.transform.localScale = new Vector3(0.23f,0.23f,0.23f);
	}
	#endregion
	#endregion

	// Update is called once per frame
	void Update () {
	
	}
}
