/*
 * Runs a three-step honey mixing sequence: a jar (HoneyMixingItems[0]), a lemon ([1]) and a brush
 * ([2]) are dragged to the bowl in turn. Each public ...IsInRect method starts a chain of iTween
 * string callbacks and tk2dSpriteAnimator completion handlers. The jar and lemon chains end in
 * PlayStarParticlesAnimation2 or 3, which light the next item's star and attach its Drag. The
 * brush chain ends by asking the SpaMakeover on "Spa" to move the camera up.
 */
using UnityEngine;

public class HoneyMixing : MonoBehaviour {

	//Items In Mixing_Scene
	public GameObject[] HoneyMixingItems;
	/// <summary>
	/// Hidden at Start and shown 0.3 s into the honey pour. Nothing in this class hides it again.
	/// </summary>
	public GameObject HoneyParticles;
	/// <summary>
	/// Entry n is the star hint for HoneyMixingItems[n]. Each animator sits on the entry's first
	/// child.
	/// </summary>
	public GameObject[] buttonParticlesAnim;
	public GameObject[] HoneyMixingItems_Animations;
	/// <summary>
	/// Hidden until the lemon clip completes, then slid down toward the bowl.
	/// </summary>
	public GameObject lemonDrop;
	public GameObject SpaMakeover;

	// Use this for initialization
	void Start () {
		SetActiveGameObject(HoneyParticles, false);
		SetActiveGameObject(HoneyMixingItems_Animations[0],false);
		SetActiveGameObject(lemonDrop,false);

		// Only the jar is draggable at first. The lemon and brush get their Drag only when the
		// previous step ends.
		AddDragHoneyMixing_Item1();
		Invoke("PlayStarParticlesAnimation1",0.5f);
	}
	#region FUNCTIONS
	public void PlayStarParticlesAnimation1(){
		SetActiveGameObject(buttonParticlesAnim[0], true);
		buttonParticlesAnim[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	/// <summary>
	/// Unlike PlayStarParticlesHoneyMixing_Item2, this method also makes the lemon draggable. It is
	/// the jar chain's final callback.
	/// </summary>
	public void PlayStarParticlesAnimation2(){
		SetActiveGameObject(buttonParticlesAnim[1], true);
		buttonParticlesAnim[1].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
		AddDragHoneyMixing_Item2();
	}
	/// <summary>
	/// Also unlocks the brush. It is the final callback of the lemon chain.
	/// </summary>
	public void PlayStarParticlesAnimation3(){
		SetActiveGameObject(buttonParticlesAnim[2], true);
		buttonParticlesAnim[2].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
		AddDragHoneyMixing_Item3();
	}
	public void PlayStarParticlesHoneyMixing_Item1(){
		SetActiveGameObject(buttonParticlesAnim[0], true);
		buttonParticlesAnim[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void PlayStarParticlesHoneyMixing_Item2(){
		SetActiveGameObject(buttonParticlesAnim[1], true);
		buttonParticlesAnim[1].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	public void PlayStarParticlesHoneyMixing_Item3(){
		SetActiveGameObject(buttonParticlesAnim[2], true);
		buttonParticlesAnim[2].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
	}
	/// <summary>
	/// The Stop methods only deactivate the holder and do not stop its animator.
	/// </summary>
	public void StopStarParticlesAnimation1(){
		SetActiveGameObject(buttonParticlesAnim[0], false);
	}
	public void StopStarParticlesAnimation2(){
		SetActiveGameObject(buttonParticlesAnim[1], false);
	}
	public void StopStarParticlesAnimation3(){
		SetActiveGameObject(buttonParticlesAnim[2], false);
	}
	/// <summary>
	/// Each call adds another Drag component.
	/// </summary>
	void AddDragHoneyMixing_Item1(){
		HoneyMixingItems[0].AddComponent<Drag>();

	}
	void AddDragHoneyMixing_Item2(){
		HoneyMixingItems[1].AddComponent<Drag>();
	}
	void AddDragHoneyMixing_Item3(){
		HoneyMixingItems[2].AddComponent<Drag>();
	}
	public void HoneyMixingItem1_IsInRect(){
		// Snaps the jar to (7, -1.25) and tips it to -50 degrees over 0.3 s before the pour
		// starts.
		HoneyMixingItems[0].transform.localPosition = new Vector3(7f,-1.25f,0f);
		iTween.RotateTo(HoneyMixingItems[0],iTween.Hash("z",-50f,"time",0.3f,"easeType",iTween.EaseType.linear,"oncomplete","HoneyItem_Anim","oncompletetarget",gameObject));
	}

	public void HoneyMixingItem2_IsInRect(){
		HoneyMixingItems[1].transform.localPosition = new Vector3(7.9f,-1.2f,0f);
		// The lemon needs no tilt. Its squeeze clip starts right away, and its completion drops
		// the juice.
		HoneyMixingItems[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		HoneyMixingItems[1].transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = SqueezLemon;
	}
	void SqueezLemon(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		SetActiveGameObject(lemonDrop,true);
		// After 0.3 s, the drop falls to local (-1.7, -7.4) over 1 s.
		iTween.MoveTo(lemonDrop,iTween.Hash("position",new Vector3(-1.7f,-7.4f,0f),"time",1.0f,"delay",0.3f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","MoveLemonSliceBack","oncompletetarget",gameObject));
	}
	void MoveLemonSliceBack(){
		// Looks up the "lemon1" sprite in the lemon's own collection, then slides the lemon back
		// to (8.85, 0.76).
		HoneyMixingItems[1].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SetSprite(HoneyMixingItems[1].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("lemon1"));
		iTween.MoveTo(HoneyMixingItems[1],iTween.Hash("position",new Vector3(8.85f,0.76f,0f),"time",0.5f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","PlayStarParticlesAnimation3","oncompletetarget",gameObject));
	}
	public void HoneyMixingItem3_IsInRect(){
		HoneyMixingItems[2].transform.localPosition = new Vector3(7.9f,-1.47f,0f);
		// Sorting order 45 keeps the brush drawn above lower-ordered sprites in the bowl.
		HoneyMixingItems[2].transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder = 45;
		iTween.RotateTo(HoneyMixingItems[2],iTween.Hash("z",55f,"time",0.1f,"easeType",iTween.EaseType.linear,"oncomplete","PlayBrushMixingEffect","oncompletetarget",gameObject));
	}
	void PlayBrushMixingEffect(){
		HoneyMixingItems[2].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SetSprite(HoneyMixingItems[2].transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("honeyBrush"));
		// The stir effect lasts 2 s, until StopBrushMixingEffect.
		HoneyMixingItems[2].GetComponent<ButtonEffect>().enabled = true;
		Invoke("StopBrushMixingEffect",2f);
	}
	void StopBrushMixingEffect(){
		HoneyMixingItems[2].GetComponent<ButtonEffect>().enabled = false;
		// Removes an iTween component left on the brush before the rotation back to 0 is queued.
		Destroy(HoneyMixingItems[2].GetComponent<iTween>());
		iTween.RotateTo(HoneyMixingItems[2],iTween.Hash("z",0f,"time",0.1f,"easeType",iTween.EaseType.linear,"oncomplete","AddDragHoneyBrush_AfterMixing","oncompletetarget",gameObject));
		// GameObject.Find looks up the active object named "Spa" on every call.
		GameObject.Find("Spa").GetComponent<SpaMakeover>().MoveCamera_Top(HoneyMixingItems[2]);
	}
	void AddDragHoneyBrush_AfterMixing(){
		// Gives the brush a fresh Drag component after it rotates back.
		AddDragHoneyMixing_Item3();
	}


	#region SetActive And SetEnable GameObject

	void SetActiveGameObject(GameObject myGameObject,bool boolVariable){
		myGameObject.SetActive(boolVariable);
	}
	void SetEnabled_GameObjectButton(GameObject myGameObject,bool boolVariable){
		myGameObject.GetComponent<BoxCollider>().enabled=boolVariable;
	}
	#endregion
	#region HONEY_ANIMATION
	void HoneyItem_Anim(){
		SetActiveGameObject(HoneyMixingItems_Animations[0],true);
		// The pour runs on the child animator. Its completion handler rights the jar, and the
		// Invoke shows the honey particles 0.3 s after the clip starts.
		HoneyMixingItems_Animations[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
		HoneyMixingItems_Animations[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().AnimationCompleted=OnAnimCompleted_Honey;
		Invoke("ActiveHoneyParticles",0.3f);
	}
	void OnAnimCompleted_Honey(tk2dSpriteAnimator anim,tk2dSpriteAnimationClip clip){
		// Stops and hides the pour, then tilts the jar back to 0 over 0.5 s before moving it home.
		HoneyMixingItems_Animations[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
		SetActiveGameObject(HoneyMixingItems_Animations[0],false);
		iTween.RotateTo(HoneyMixingItems[0],iTween.Hash("z",0f,"time",0.5f,"easeType",iTween.EaseType.linear,"oncomplete","MoveHoneyJarBack","oncompletetarget",gameObject));
	}
	void MoveHoneyJarBack(){
		// Returns the jar to (6.73, 0.76) in 0.3 s, then unlocks the lemon through
		// PlayStarParticlesAnimation2.
		iTween.MoveTo(HoneyMixingItems[0],iTween.Hash("position",new Vector3(6.73f,0.76f,0f),"time",0.3f,"islocal",true,"easeType",iTween.EaseType.linear,"oncomplete","PlayStarParticlesAnimation2","oncompletetarget",gameObject));
	}
	void ActiveHoneyParticles(){
		SetActiveGameObject(HoneyParticles,true);
	}
	#endregion
	#endregion
	// Update is called once per frame
	void Update () {
	
	}
}
