/*
 * Makes the object it is attached to follow the mouse while held, and turns where it is dropped
 * into progress in the spa and mixing scenes. OnMouseDown records the gap between object and
 * cursor and starts effects chosen by the GameObject's name. OnMouseDrag moves the object under
 * the cursor every frame and tests its position against fixed world-space rectangles. When the
 * GameManager.instance flags allow a step, it calls SpaMakeover, HoneyMixing or AeloveraMixing,
 * sets the flag and removes dragging. OnMouseUp snaps named items back to pivot objects, and each
 * handler raises its event last.
 */
using UnityEngine;

/// <summary>
/// Unity only sends OnMouseDown, OnMouseDrag and OnMouseUp to objects with a collider, so disabling
/// or destroying the BoxCollider below is what stops further interaction with an item.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	/// <summary>
	/// Only its z is read, as the depth passed to ScreenToWorldPoint in both OnMouseDown and
	/// OnMouseDrag, so press and drag map the cursor at the same depth and their difference stays
	/// consistent.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Set on press and added on every drag frame, so the point that was grabbed stays under the
	/// cursor. Example: object at (2,1), cursor mapped to (1.5,1), offset (0.5,0); cursor later at
	/// (3,2) places the object at (3.5,2).
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// The three events fire at the end of their handlers, after the name-specific work, and each
	/// is null-checked so having no subscribers is fine.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	/// <summary>
	/// Lower Y bound of the Item8 rectangle, read only in the AeloveraMixing_Item4 drag check; it
	/// is declared apart from the other Item8 bounds further down.
	/// </summary>
	private float _Item8_rectMinY;
	//*** Sorting Values ***//
	private int _setSortingOrderOnMouseDown = 60;
	private int _setSortingOrderOnMouseUp = 50;	
	//*** For Different Interactions ***//	
	//Item1
	private float _Item1_rectMinX = -1.2f;
	private float _Item1_rectMaxX = -0.65f;
	private float _Item1_rectMinY = -1.2f;
	private float _Item1_rectMaxY = 0.1f;	
	//Item2
	private float _Item2_rectMinX = -1.5f;
	private float _Item2_rectMaxX = -0.22f;
	private float _Item2_rectMinY = -1.6f;
	private float _Item2_rectMaxY = 0.2f;	
	//Item3
	private float _Item3_rectMinX = -0.1f;
	private float _Item3_rectMaxX = 1.12f;
	private float _Item3_rectMinY = 0.26f;
	private float _Item3_rectMaxY = 2.0f;	
	//Item4
	private float _Item4_rectMinX = -1f;
	private float _Item4_rectMaxX = 1f;
	private float _Item4_rectMinY = -0.8f;
	private float _Item4_rectMaxY = 2f;	
	
	//Item5
	private float _Item5_rectMinX = -1.7f;
	private float _Item5_rectMaxX = 1.4f;
	private float _Item5_rectMinY = -9.2f;
	private float _Item5_rectMaxY = -7.3f;	
	
	//Item6
	private float _Item6_rectMinX = 7.5f;
	private float _Item6_rectMaxX = 11.2f;
	private float _Item6_rectMinY = -3.1f;
	private float _Item6_rectMaxY = -1.15f;	
	//Item7
	private float _Item7_rectMinX = 6.7f;
	private float _Item7_rectMaxX = 8.25f;
	private float _Item7_rectMinY = 0.2f;
	private float _Item7_rectMaxY = 1.9f;	
	
	//Item9
	private float _Item9_rectMinX = -1.8f;
	private float _Item9_rectMaxX = 1.5f;
	private float _Item9_rectMinY = -9.3f;
	private float _Item9_rectMaxY = -7.5f;
	
	/// <summary>
	/// Item10 is the second target for HoneyMixing_Item3, checked only after the Item9 step is
	/// done.
	/// </summary>
	private float _Item10_rectMinX = -1.18f;
	private float _Item10_rectMaxX = 0.81f;
	private float _Item10_rectMinY = -0.5f;
	private float _Item10_rectMaxY = 1.96f;
	
	//Item8
	private float _Item8_rectMinX = 8.45f;
	private float _Item8_rectMaxX = 10.0f;
	private float _Item8_rectMaxY = 1.7f;
	
	//*** Private Functionas for Sotring Sprite Layers ***//
	private void sortingOrderOnMouseDown(string gameObjectName)
	{
		// Looks the object up by name and sets the tk2dSprite on its first child; the object must
		// exist and have a child carrying a tk2dSprite, or the chained calls throw.
		GameObject.Find (gameObjectName).transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder=_setSortingOrderOnMouseDown;
	}
	
	private void sortingOrderOnMouseUp(string gameObjectName)
	{
		GameObject.Find (gameObjectName).transform.GetChild(0).GetComponent<tk2dSprite>().SortingOrder=_setSortingOrderOnMouseUp;
	}	
	
	//*** Every Draggble GameObject Function ****//
	private void OnMouseDown()
	{
		// Converts the cursor to world space at screenPoint's depth and keeps the difference to
		// the object's position, which OnMouseDrag adds back each frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 
		                                              (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		// Effects are picked by the GameObject's name, so renaming an item in the scene silently
		// drops it out of every branch here and in OnMouseDrag and OnMouseUp.
		if(transform.name=="Shower")
		{
			// The water animation runs only while held; OnMouseUp stops it for the same name.
			GameObject.Find("Spa").GetComponent<SpaMakeover>().PlayWaterShowerAnimation();
		}
		else if(transform.name=="HoneyMixing_Item1")
		{
			// Pressing a honey item hides its star particles and lifts a separate sprite named
			// HoneyMixingItem1 to order 45; OnMouseUp replays the particles and drops it back to
			// 41.
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().StopStarParticlesAnimation1();
			GameObject.Find("HoneyMixingItem1").GetComponent<tk2dSprite>().SortingOrder=45;
		}
		else if(transform.name=="HoneyMixing_Item2")
		{
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().StopStarParticlesAnimation2();
			GameObject.Find("HoneyMixingItem2").GetComponent<tk2dSprite>().SortingOrder=45;
		}
		else if(transform.name=="HoneyMixing_Item3")
		{
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().StopStarParticlesAnimation3();
			GameObject.Find("HoneyMixingItem3").GetComponent<tk2dSprite>().SortingOrder=45;
		}
		else if(transform.name=="AeloveraMixing_Item4" && GameManager.instance.coffee==false)
		{
			// Before the coffee step the arrow is shown at the first position; each later spoon
			// stage below moves it on.
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowActiveTrue();
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowPosition(8,0.2f);
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().StopStarParticlesAnimation1();
			GameObject.Find("AeloveraMixing_Item4").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder=45;
		}
		// From here the Item4 checks are separate ifs and are not chained to the else-if above.
		// Several of them can run on one press, and the last matching SetArrowPosition wins. For
		// example, with coffee true and AeloveraMixing2 true, the coffee block and the
		// AeloveraMixing2 block both run.
		if(transform.name=="AeloveraMixing_Item4" && GameManager.instance.coffee==true)
		{
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowActiveTrue();
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowPosition(10,-2.6f);
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().StopStarParticlesAnimation1();
			GameObject.Find("AeloveraMixing_Item4").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder=45;
		}
		// With coffee and AeloveraMixing1 true but AeloveraMixing2 false, this block and the
		// coffee block both run, and the arrow ends at (9.670, -0.01).
		if(transform.name=="AeloveraMixing_Item4" && GameManager.instance.AeloveraMixing1)
		{
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowActiveTrue();
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowPosition(9.670f,-0.01f);
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().StopStarParticlesAnimation1();
			GameObject.Find("AeloveraMixing_Item4").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder=45;
		}
		if(transform.name=="AeloveraMixing_Item4" && GameManager.instance.AeloveraMixing2)
		{
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowActiveTrue();
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowPosition(10,-2.6f);
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().StopStarParticlesAnimation1();
			GameObject.Find("AeloveraMixing_Item4").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder=45;
		}
		else if(transform.name=="AeloveraMixing_Item3" && GameManager.instance.salt)
		{
			// This else-if hangs off the AeloveraMixing2 check only. The pack needs salt, which is
			// set by the spoon's last step, and is raised to 46 rather than 45.
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowActiveTrue();
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowPosition(10,-2.6f);
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().StopStarParticlesAnimation2();
			GameObject.Find("AeloveraMixing_Item3").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder=46;
		}
		else if(transform.name=="AeloveraMixing_Item5" && GameManager.instance.AeloveraMixing3)
		{
			// The brush needs AeloveraMixing3, which is set when AeloveraMixing_Item3 is dropped
			// in the Item6 rectangle.
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowActiveTrue();
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SetArrowPosition(10,-2.6f);
			GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().StopStarParticlesAnimation3();
			GameObject.Find("AeloveraMixing_Item5").transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().SortingOrder=46;
		}
		if(ActionDownEvent!=null)
			ActionDownEvent ();
	}

	private void increaseSpriteVisibility(string name, float value)
	{
		// Resets the tint to white and adds value to the current alpha; this method does no
		// clamping.
		GameObject.Find(name).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find(name).GetComponent<tk2dSprite>().color.a+value);
	}
	
	private GameManager.GameObjectVisibility getSpriteVisibility(string name)
	{		
		// Alpha in the closed range 0 to 1 counts as slightlyVisible, above 1 as visible and below
		// 0 as invisible. Callers keep raising alpha while it is slightlyVisible, so alpha exactly
		// 1 still needs one more step: 0.996 becomes 1.0 (still slightlyVisible), then 1.004
		// (visible) completes the step.
		if(GameObject.Find(name).GetComponent<tk2dSprite>().color.a <=1 && GameObject.Find(name).GetComponent<tk2dSprite>().color.a >=0)
		{						
			return GameManager.GameObjectVisibility.slightlyVisible;						
		}	
		else if(GameObject.Find(name).GetComponent<tk2dSprite>().color.a >=1)
		{
			return GameManager.GameObjectVisibility.visible;
		}
		else if(GameObject.Find(name).GetComponent<tk2dSprite>().color.a <=0)
		{
			return GameManager.GameObjectVisibility.invisible;
		}
		else if(GameObject.Find(name).GetComponent<tk2dSprite>().color.a <=1 && GameObject.Find(name).GetComponent<tk2dSprite>().color.a >=0.3)
		{
			return GameManager.GameObjectVisibility.lowVisible;
		}
		return GameManager.GameObjectVisibility.none;
	}
	
	private void increaseSpriteVisibility(string name)
	{
		// Raises alpha by a fixed 0.004 per call, and callers call once per drag frame, so going
		// from 0 to past 1 takes about 251 frames inside the rectangle.
		GameObject.Find(name).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find(name).GetComponent<tk2dSprite>().color.a+0.004f);
	}

	private void descreaseSpriteVisibility(string name)
	{
		// Lowers alpha by 0.001 per call, a quarter of the rate of the increase above.
		GameObject.Find(name).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find(name).GetComponent<tk2dSprite>().color.a-0.001f);
	}

	private void OnMouseDrag()
	{
		Vector3 cursorPoint = new Vector3 
			(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint (cursorPoint) + offset;
		
		// The cursor's world z is discarded so the dragged item stays on the z = 0 plane.
		gameObject.transform.position = new Vector3 (cursorPosition.x, cursorPosition.y, 0);
		
		// The spoon moves through four steps gated by flags: coffee (Item7), then AeloveraMixing1
		// (Item6), then AeloveraMixing2 (Item8), then salt (Item6 again). Each step removes Drag
		// and disables the collider, so one drag completes at most the step its flags allow.
		if(transform.name=="AeloveraMixing_Item4")
		{
			bool rectGeneric6=isGameObjectInRectGeneric(gameObject, _Item6_rectMinX, _Item6_rectMaxX, _Item6_rectMinY, _Item6_rectMaxY);
			bool rectGeneric7=isGameObjectInRectGeneric(gameObject, _Item7_rectMinX, _Item7_rectMaxX, _Item7_rectMinY, _Item7_rectMaxY);
			bool rectGeneric8=isGameObjectInRectGeneric(gameObject, _Item8_rectMinX, _Item8_rectMaxX, _Item8_rectMinY, _Item8_rectMaxY);
			if(rectGeneric7==true && GameManager.instance.coffee==false)
			{					
				GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SpoonInCoffeeRect();
				// Destroy takes effect at the end of the frame, so the rest of OnMouseDrag,
				// including ActionMoveEvent, still runs this time.
				Destroy(gameObject.GetComponent<Drag>());	
				gameObject.GetComponent<BoxCollider>().enabled=false;
				GameManager.instance.coffee=true;							
			}	
			if(rectGeneric6==true && GameManager.instance.AeloveraMixing1==false && GameManager.instance.coffee==true)
			{
				GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SpoonInRect1();
				Destroy(gameObject.GetComponent<Drag>());	
				gameObject.GetComponent<BoxCollider>().enabled=false;
				GameManager.instance.AeloveraMixing1=true;							
			}
			if(rectGeneric8==true && GameManager.instance.AeloveraMixing2==false && GameManager.instance.AeloveraMixing1==true)
			{
				GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SpoonInSaltRect();
				Destroy(gameObject.GetComponent<Drag>());	
				gameObject.GetComponent<BoxCollider>().enabled=false;
				GameManager.instance.AeloveraMixing2=true;							
			}
			if(rectGeneric6==true && GameManager.instance.salt==false && GameManager.instance.AeloveraMixing2==true)
			{
				GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().SpoonInRect2();
				Destroy(gameObject.GetComponent<Drag>());	
				gameObject.GetComponent<BoxCollider>().enabled=false;
				GameManager.instance.salt=true;
				
			}
		}
		
		else if(transform.name=="AeloveraMixing_Item3" )
		{
			bool rectGeneric6=isGameObjectInRectGeneric(gameObject, _Item6_rectMinX, _Item6_rectMaxX, _Item6_rectMinY, _Item6_rectMaxY);
			// Setting AeloveraMixing3 here is what unlocks the AeloveraMixing_Item5 press setup in
			// OnMouseDown.
			if(rectGeneric6==true && GameManager.instance.AeloveraMixing3==false)
			{						
				GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().AeloveraPackIsInRect();
				Destroy(gameObject.GetComponent<Drag>());	
				gameObject.GetComponent<BoxCollider>().enabled=false;
				GameManager.instance.AeloveraMixing3=true;							
			}			
		}
		
		else if(transform.name=="AeloveraMixing_Item5" )
		{
			bool rectGeneric6=isGameObjectInRectGeneric(gameObject, _Item6_rectMinX, _Item6_rectMaxX, _Item6_rectMinY, _Item6_rectMaxY);	
			bool rectGeneric4=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			
			// The brush has two phases. A drop in Item6 sets AeloveraMixing4. On a later drag, the
			// Item4 branch fades legs_coffee in before finishing. The else-if keeps both phases
			// from running in the same frame.
			if(rectGeneric6==true && GameManager.instance.AeloveraMixing4==false)
			{						
				GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().AeloveraBrushIsInRect();
				Destroy(gameObject.GetComponent<Drag>());	
				gameObject.GetComponent<BoxCollider>().enabled=false;
				GameManager.instance.AeloveraMixing4=true;							
			}	
			else if(rectGeneric4==true && GameManager.instance.AeloveraMixing4==true)
			{
				// Alpha rises 0.004 per frame while under 1, so from 0 it takes about 250 frames
				// in the rectangle before the else branch finishes the brush and destroys, not
				// just disables, its collider.
				if(GameObject.Find("legs_coffee").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("legs_coffee").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("legs_coffee").GetComponent<tk2dSprite>().color.a+0.004f);
				}
				else
				{
					GameObject.Find("Spa").GetComponent<SpaMakeover>().AeloveraBrushIsInRect();
					Destroy(gameObject.GetComponent<Drag>());	
					Destroy(gameObject.GetComponent<BoxCollider>());
				}
				
			}	
		}
		else if(transform.name=="CottonWet")
		{		
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item1_rectMinX, _Item1_rectMaxX, _Item1_rectMinY, _Item1_rectMaxY);
			// CottonWet has no flag and keeps its Drag, so the rescale and the ActiveSubCat_Item2
			// call repeat on every drag frame while it is inside the rectangle.
			if(rectGeneric==true)
			{						
				gameObject.transform.localScale=new Vector3(0.2f, 0.2f, 0.2f);
				GameObject.Find("Spa").GetComponent<SpaMakeover>().ActiveSubCat_Item2();
			}									
		}
		else if(transform.name=="ShampooBottle")
		{					
			bool rectGeneric1=isGameObjectInRectGeneric(gameObject, _Item2_rectMinX, _Item2_rectMaxX, _Item2_rectMinY, _Item2_rectMaxY);
			bool rectGeneric2=isGameObjectInRectGeneric(gameObject, _Item3_rectMinX, _Item3_rectMaxX, _Item3_rectMinY, _Item3_rectMaxY);
			// The first target is tested first, and the circle1/circle2 flags are read but not set
			// here. A drop in the first target while circle1 is true falls through to the second
			// test.
			if(rectGeneric1==true && GameManager.instance.circle1==false)
			{						
				GameObject.Find("Spa").GetComponent<SpaMakeover>().ShampooBottleIsInRect1();
				Destroy(gameObject.GetComponent<Drag>());
				gameObject.GetComponent<BoxCollider>().enabled=false;
			}	
			else if(rectGeneric2==true && GameManager.instance.circle2==false)
			{
				GameObject.Find("Spa").GetComponent<SpaMakeover>().ShampooBottleIsInRect2();
				Destroy(gameObject.GetComponent<Drag>());
				gameObject.GetComponent<BoxCollider>().enabled=false;
			}
		}
		else if(transform.name=="Gel")
		{					
			bool rectGeneric1=isGameObjectInRectGeneric(gameObject, _Item2_rectMinX, _Item2_rectMaxX, _Item2_rectMinY, _Item2_rectMaxY);
			bool rectGeneric2=isGameObjectInRectGeneric(gameObject, _Item3_rectMinX, _Item3_rectMaxX, _Item3_rectMinY, _Item3_rectMaxY);
			// Same two-target pattern as ShampooBottle, gated by gel1 and gel2, which this method
			// also only reads.
			if(rectGeneric1==true && GameManager.instance.gel1==false)
			{						
				GameObject.Find("Spa").GetComponent<SpaMakeover>().GelIsInRect1();
				Destroy(gameObject.GetComponent<Drag>());
				gameObject.GetComponent<BoxCollider>().enabled=false;
			}	
			else if(rectGeneric2==true && GameManager.instance.gel2==false)
			{
				GameObject.Find("Spa").GetComponent<SpaMakeover>().GelIsInRect2();
				Destroy(gameObject.GetComponent<Drag>());
				gameObject.GetComponent<BoxCollider>().enabled=false;
			}
		}
		else if(transform.name=="Razer")
		{
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			// Unlike the shampoo and gel steps, the razor sets its own flag before removing its
			// components.
			if(rectGeneric==true && GameManager.instance.razer==false)
			{						
				GameObject.Find("Spa").GetComponent<SpaMakeover>().RazerIsInRect();
				GameManager.instance.razer=true;
				Destroy(gameObject.GetComponent<Drag>());
				Destroy(gameObject.GetComponent<BoxCollider>());
			}
		}
		else if(transform.name=="FootBrush")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			if(rectGeneric==true && GameManager.instance.footBrush==false)
			{	
				// Keeps brightening legs_soap each frame while its alpha is between 0 and 1, and
				// completes on the frame after alpha first exceeds 1.
				if(getSpriteVisibility("legs_soap")==GameManager.GameObjectVisibility.slightlyVisible)
				{
					increaseSpriteVisibility("legs_soap");
				}
				else
				{
					GameObject.Find("Spa").GetComponent<SpaMakeover>().FootBrushIsInRect();
					GameManager.instance.footBrush=true;
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
				}
			}
		}
		
		else if(transform.name=="Shower")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			// First shower phase: legs_honey fades by 0.005 per frame while alpha is at least 0,
			// and every DropImage child gains 0.002. From alpha 1 about 201 frames pass before
			// alpha goes below 0, leaving each drop about 0.4 more opaque.
			if(rectGeneric==true && GameManager.instance.shower==false)
			{	
				if(GameObject.Find("legs_honey").GetComponent<tk2dSprite>().color.a >= 0)
				{
					GameObject.Find("legs_honey").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("legs_honey").GetComponent<tk2dSprite>().color.a-0.005f);								
					for(int i=0; i<GameObject.Find("DropImage").transform.childCount; i++)
					{
						GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a+0.002f);
					}
				}
				else
				{
					GameObject.Find("Spa").GetComponent<SpaMakeover>().ShowerIsInRect();
					GameManager.instance.shower=true;
					Destroy(gameObject.GetComponent<Drag>());
					gameObject.GetComponent<BoxCollider>().enabled=false;
				}
				
			}
			
			
			// Second phase, needing shower. Because this is a separate if, it can run in the same
			// frame that sets shower above, applying one legs_coffee fade step before Drag is
			// removed.
			if(rectGeneric==true && GameManager.instance.shower2==false && GameManager.instance.shower)
			{		
				if(GameObject.Find("legs_coffee").GetComponent<tk2dSprite>().color.a >= 0)
				{
					GameObject.Find("legs_coffee").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("legs_coffee").GetComponent<tk2dSprite>().color.a-0.005f);
					for(int i=0; i<GameObject.Find("DropImage").transform.childCount; i++)
					{
						GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a+0.002f);
					}
				}
				else
				{
					GameObject.Find("Spa").GetComponent<SpaMakeover>().ShowerIsInRect2();
					GameManager.instance.shower2=true;
					Destroy(gameObject.GetComponent<Drag>());
					gameObject.GetComponent<BoxCollider>().enabled=false;
				}
				
			}
		}
		else if(transform.name=="Towel")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			if(rectGeneric==true && GameManager.instance.towel==false)
			{	
				// Every drop child fades by 0.004 per frame. Completion fires inside the loop for
				// the first child whose alpha has gone below 0.
				for(int i=0; i<GameObject.Find("DropImage").transform.childCount; i++)
				{
					GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a-0.004f);
					// The towel flag in this test makes completion run once per frame even when
					// several children cross below 0 together.
					if(GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a <0 && GameManager.instance.towel==false)
					{
						GameObject.Find("Spa").GetComponent<SpaMakeover>().TowelIsInRect();
						GameManager.instance.towel=true;
						Destroy(gameObject.GetComponent<Drag>());
						Destroy(gameObject.GetComponent<BoxCollider>());
					}
				}
			}
			
			
			// Second towel phase, reachable only after shower2 is set by the second shower phase;
			// it is gated by towel2 instead of towel.
			if(rectGeneric==true && GameManager.instance.towel2==false && GameManager.instance.shower2)
			{		
				for(int i=0; i<GameObject.Find("DropImage").transform.childCount; i++)
				{
					GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a-0.004f);
					if(GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a <0 && GameManager.instance.towel2==false)
					{
						GameObject.Find("Spa").GetComponent<SpaMakeover>().TowelIsInRectLastTime();
						GameManager.instance.towel2=true;
						Destroy(gameObject.GetComponent<Drag>());
						Destroy(gameObject.GetComponent<BoxCollider>());
					}
				}
			}
		}
		
		else if(transform.name=="Towel1")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			if(rectGeneric==true && GameManager.instance.towel1==false)
			{		
				// Same drying pattern as Towel but faster, 0.005 per frame, and gated by towel1.
				for(int i=0; i<GameObject.Find("DropImage").transform.childCount; i++)
				{
					GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a-0.005f);
					if(GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color.a <0 && GameManager.instance.towel1==false)
					{
						GameObject.Find("Spa").GetComponent<SpaMakeover>().TowelIsInRect2();
						GameManager.instance.towel1=true;
						Destroy(gameObject.GetComponent<Drag>());
						Destroy(gameObject.GetComponent<BoxCollider>());
					}
				}
			}
		}
		
		else if(transform.name=="HoneyMixing_Item1")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item5_rectMinX, _Item5_rectMaxX, _Item5_rectMinY, _Item5_rectMaxY);
			// Honey items 1 and 2 share the Item5 rectangle, but each has its own flag, so each
			// completes once.
			if(rectGeneric==true && GameManager.instance.HoneyMixing_Item1==false)
			{					
				GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().HoneyMixingItem1_IsInRect();
				GameManager.instance.HoneyMixing_Item1=true;
				Destroy(gameObject.GetComponent<Drag>());
				Destroy(gameObject.GetComponent<BoxCollider>());
			}
		}
		else if(transform.name=="HoneyMixing_Item2")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item5_rectMinX, _Item5_rectMaxX, _Item5_rectMinY, _Item5_rectMaxY);
			if(rectGeneric==true && GameManager.instance.HoneyMixing_Item2==false)
			{						
				GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().HoneyMixingItem2_IsInRect();
				GameManager.instance.HoneyMixing_Item2=true;
				Destroy(gameObject.GetComponent<Drag>());
				Destroy(gameObject.GetComponent<BoxCollider>());
			}
		}
		else if(transform.name=="HoneyMixing_Item3")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item9_rectMinX, _Item9_rectMaxX, _Item9_rectMinY, _Item9_rectMaxY);
			bool rectGeneric1=isGameObjectInRectGeneric(gameObject, _Item10_rectMinX, _Item10_rectMaxX, _Item10_rectMinY, _Item10_rectMaxY);
			// The first target only disables the collider and leaves it on the object, unlike the
			// second target, which destroys it.
			if(rectGeneric==true && GameManager.instance.HoneyMixing_Item3==false)
			{					
				GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().HoneyMixingItem3_IsInRect();
				GameManager.instance.HoneyMixing_Item3=true;
				Destroy(gameObject.GetComponent<Drag>());
				gameObject.GetComponent<BoxCollider>().enabled=false;
			}			
			// The second target needs the first flag set, then brightens legs_honey until it
			// passes full alpha before calling HoneyBrushIsInRect.
			if(rectGeneric1==true && GameManager.instance.HoneyMixing_Item3 && GameManager.instance.HoneyMixing_Item3_1==false)
			{	
				if(getSpriteVisibility("legs_honey")==GameManager.GameObjectVisibility.slightlyVisible)
				{
					increaseSpriteVisibility("legs_honey");
				}
				else
				{
					GameObject.Find("Spa").GetComponent<SpaMakeover>().HoneyBrushIsInRect();
					GameManager.instance.HoneyMixing_Item3_1=true;
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
				}
			}
		}
		else if(transform.name=="Hand")
		{					
			bool rectGeneric=isGameObjectInRectGeneric(gameObject, _Item4_rectMinX, _Item4_rectMaxX, _Item4_rectMinY, _Item4_rectMaxY);
			if(rectGeneric==true && GameManager.instance.handDragging==false)
			{	
				// Same fade-in-then-finish pattern as FootBrush, applied to legs_gel and gated by
				// handDragging.
				if(getSpriteVisibility("legs_gel")==GameManager.GameObjectVisibility.slightlyVisible)
				{
					increaseSpriteVisibility("legs_gel");
				}
				else
				{
					GameObject.Find("Spa").GetComponent<SpaMakeover>().GelHandIsInRect();
					GameManager.instance.handDragging=true;
					Destroy(gameObject.GetComponent<Drag>());
					Destroy(gameObject.GetComponent<BoxCollider>());
				}		
			}
		}
		
		if(ActionMoveEvent!=null)
			ActionMoveEvent ();
	}

	private void setLocalPositionsOfSprites(string name, string gameObjectName_pivot)
	{
		// Copies localPosition only, so the item lands on the pivot only when both share the same
		// parent space.
		GameObject.Find(name).transform.localPosition=GameObject.Find(gameObjectName_pivot).transform.localPosition;
	}
	
	private void OnMouseUp()
	{
		// The system cursor is made visible on every release, whatever item was dragged.
		Cursor.visible = true; 
		
		if(transform.name=="Shower")
		{
			GameObject.Find("Spa").GetComponent<SpaMakeover>().StopWaterShowerAnimation();
		}
		
		else if(transform.name=="HoneyMixing_Item1")
		{										
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().PlayStarParticlesHoneyMixing_Item1();
			// Puts the released item back on its pivot object and drops the linked sprite to 41,
			// below the 45 used while pressed.
			SetLocalPositionsOfSprites("HoneyMixing_Item1", "HoneyMixingItem1Pos");										
			GameObject.Find("HoneyMixingItem1").GetComponent<tk2dSprite>().SortingOrder=41;						
		}
		else if(transform.name=="HoneyMixing_Item2")
		{										
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().PlayStarParticlesHoneyMixing_Item2();
			SetLocalPositionsOfSprites("HoneyMixing_Item2", "HoneyMixingItem2Pos");										
			GameObject.Find("HoneyMixingItem2").GetComponent<tk2dSprite>().SortingOrder=41;						
		}
		else if(transform.name=="HoneyMixing_Item3" && !GameManager.instance.HoneyMixing_Item3)
		{										
			// HoneyMixing_Item3 snaps to HoneyMixingItem3Pos before its first target and to
			// HoneyMixingItem3Pos2 between targets; after both flags are set it is not moved.
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().PlayStarParticlesHoneyMixing_Item3();
			SetLocalPositionsOfSprites("HoneyMixing_Item3", "HoneyMixingItem3Pos");										
			GameObject.Find("HoneyMixingItem3").GetComponent<tk2dSprite>().SortingOrder=41;						
		}
		else if(transform.name=="HoneyMixing_Item3" && GameManager.instance.HoneyMixing_Item3 && !GameManager.instance.HoneyMixing_Item3_1)
		{										
			GameObject.Find("HoneyMixingPopUp").GetComponent<HoneyMixing>().PlayStarParticlesHoneyMixing_Item3();
			SetLocalPositionsOfSprites("HoneyMixing_Item3", "HoneyMixingItem3Pos2");										
			GameObject.Find("HoneyMixingItem3").GetComponent<tk2dSprite>().SortingOrder=41;						
		}
		else if(transform.name=="AeloveraMixing_Item4")
		{										
			// The spoon always returns to the same pivot, so every spoon step starts from one
			// place whatever flags are set.
			SetLocalPositionsOfSprites("AeloveraMixing_Item4", "AeloveraMixingItem4Pos");												
		}
		else if(transform.name=="AeloveraMixing_Item5" && !GameManager.instance.AeloveraMixing4)
		{										
			// The brush returns to its first pivot before AeloveraMixing4 and to the second pivot
			// after it.
			SetLocalPositionsOfSprites("AeloveraMixing_Item5", "AeloveraMixingItem5Pos");												
		}
		else if(transform.name=="AeloveraMixing_Item5" && GameManager.instance.AeloveraMixing4)
		{								
			SetLocalPositionsOfSprites("AeloveraMixing_Item5", "AeloveraMixingItem5Pos2");												
		}
		else if(transform.name=="AeloveraMixing_Item3")
		{										
			SetLocalPositionsOfSprites("AeloveraMixing_Item3", "AeloveraMixingItem3Pos");												
		}
		
		
		if(ActionUpEvent!=null)
			ActionUpEvent ();
	}
	
	private void SetLocalPositionsOfSprites(string spriteName, string gameObjectName_pivot)
	{
		// Both names must resolve through GameObject.Find, or reading the pivot's transform
		// throws.
		GameObject.Find(spriteName).transform.localPosition=GameObject.Find(gameObjectName_pivot).transform.localPosition;
	}
	
	private bool isGameObjectInRectGeneric(GameObject draggedObject, float minX, float maxX, float minY, float maxY)
	{
		// Tests the object's pivot position, not its bounds, with strict inequalities, so an edge
		// counts as outside. Example with Item4 (-1 to 1, -0.8 to 2): (0.5, -0.8) is outside, and
		// (0.5, -0.79) is inside.
		if(draggedObject.transform.position.x >minX && draggedObject.transform.position.x <maxX)
		{
			if(draggedObject.transform.position.y >minY && draggedObject.transform.position.y <maxY)
			{
				return true;
			}
		}
		return false;
	}
	
	private void chageSprite(GameObject gameobject, string changedSpriteName)
	{
		// Looks the new name up in the sprite's own collection and switches to that id, so the
		// name must exist in that collection.
		gameobject.GetComponent<tk2dSprite>().SetSprite(gameobject.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(changedSpriteName));
	}
}
