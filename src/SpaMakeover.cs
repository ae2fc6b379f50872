/*
 * Runs a foot-spa scene step by step. The player unlocks one tool at a time from a sliding
 * category popup, drags it onto the legs, and the legs sprite changes from dirty toward clean.
 * Nearly every transition is an iTween move or rotate whose oncomplete names the next method of
 * this class, so each step is a chain of callbacks rather than a loop. The public ...IsInRect
 * methods are the entry points that start each chain. Progress is kept in GameManager.instance
 * flags that Start clears and Update polls, so the two-spot shampoo and gel steps finish only
 * after both spot flags are set. The lists are matched by index: MainCategoryItems,
 * buttonParticlesAnim and ItemsToDrag line up for entries 1 to 4, and later tools use shifted
 * indices.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using tk2dRuntime.TileMap;

/// <summary>
/// Every tween names this component's own gameObject as oncompletetarget, so iTween looks up each
/// oncomplete name on this object; renaming any callback method breaks its chain without a compile
/// error.
/// </summary>
public class SpaMakeover : MonoBehaviour
{

    /// <summary>
    /// Moved to (0,-6.05,-10) for the honey mixing view and to (9.54,0,-10) for the aloe view, and
    /// returned to (0,0,-10) by MoveCamera_Top and MoveCamera_Left.
    /// </summary>
    public GameObject tk2dCamera;

    /// <summary>
    /// Bounces forever between where it starts and the x and y of arrowPosObject's localPosition,
    /// once ArrowPointingStarts runs half a second after Start.
    /// </summary>
    public GameObject arrow;
    public GameObject arrowPosObject;

    public GameObject Panel1;
    public GameObject Panel2;

    /// <summary>
    /// Slides horizontally: x -8 is the parked position that every slide-out uses, and x -3.7,
    /// -4.15 or -4 brings it into view, depending on which step opens it.
    /// </summary>
    public GameObject MainCategoryPopUp;
    public GameObject SubCategoryPopUp;

    /// <summary>
    /// Its children, in hierarchy order, become MainCategoryItems at Start; MainCategoryItems
    /// indices therefore follow the child order.
    /// </summary>
    public GameObject MainCatItemsDirectParent;

    /// <summary>
    /// Each entry's first child carries the BoxCollider that acts as the clickable button, switched
    /// by SetEnabled_GameObjectButton. Indices used here: 0 nail polish, 1 shampoo, 2 brush, 3
    /// shower, 4 towel, 5 gel, 6 razor.
    /// </summary>
    public List<GameObject> MainCategoryItems;

    /// <summary>
    /// Each entry's first child holds the tk2dSpriteAnimator that is played or stopped. Indices
    /// used: 0 nail polish, 1 shampoo, 2 brush, 3 shower, 4 towel, 5 towel1, 6 honey jar, 7 gel, 8
    /// razor, 9 aloe.
    /// </summary>
    public GameObject[] buttonParticlesAnim;

    /// <summary>
    /// Indices used: 1 shampoo bottle, 2 foot brush, 3 shower, 4 towel, 5 towel1 item, 6 honey
    /// brush, 7 gel, 8 razor, 9 hand, 10 aloe brush. Most get a Drag component only after their
    /// slide-in tween ends.
    /// </summary>
    public List<GameObject> ItemsToDrag;
    /// <summary>
    /// Entries 1, 2 and 3 are switched on as steps finish; entry 2 is shown both after the foot
    /// brush and after the last towel.
    /// </summary>
    public List<GameObject> TextImages;
    /// <summary>
    /// Entries 1, 3, 4, 5 and 6 mark the shampoo, shower, towel, gel and razor steps; 3 and 4 are
    /// switched off again after the aloe step so they can be earned a second time.
    /// </summary>
    public List<GameObject> CheckImages;
    /// <summary>
    /// Its tk2dSprite is swapped by sprite name as steps finish: dirtyFeet2, dirtyFeet3, dirtyFeet4
    /// and finally cleanFeet.
    /// </summary>
    public GameObject CharacterLegs;

    /// <summary>
    /// Two target spots shared by the shampoo and gel steps: index 0 belongs to the ...InRect1
    /// methods and index 1 to ...InRect2.
    /// </summary>
    public GameObject[] circles;
    public GameObject[] ShampooAnimations;

    public GameObject SoapLegs;

    public GameObject WaterShowerAnimation;
    /// <summary>
    /// waterTub and stool trade places during the soak: the tub rises while the stool drops to y
    /// -5, then the reverse. The clock's child 1 is the rotating hand.
    /// </summary>
    public GameObject waterTub,stool, clock;

    public GameObject towel1;
                                                                                                            
    public GameObject honeyJar;

    public GameObject aeloveraPopup;

    public GameObject HoneyMixingPopUp;

    public GameObject AeloveraMixingPopUp;

    public GameObject GelPatches;

    public GameObject nextButton;


    /// <summary>
    /// GelLegs2 replaces GelLegs1 before the razor step; its two children are the gel patches the
    /// razor strokes fade and hide.
    /// </summary>
    public GameObject GelLegs1, GelLegs2;



    /// <summary>
    /// Only ever incremented, never reset, so its value carries from the first gel patch's fade
    /// into the second.
    /// </summary>
    float count;


    /// <summary>
    /// The order matters: MainCategoryItems must be filled before SetMainCatButtonsAtStart_False
    /// walks it, and the popup tween started here fires PlayStarParticlesAnimation 0.3 s later,
    /// after Start has disabled every button.
    /// </summary>
    void Start()
    {
        ActivePanel1();
        Invoke("ArrowPointingStarts", 0.5f);

        // Clears GameManager flags before anything polls them, so Update's one-shot blocks cannot
        // fire from values left over from earlier play.
        SetAllGameBooleans_AtStart();

        LoadMainCategotyItems();
        MoveMainCategoryPopUp();

        Circles_EnabledFalse();
        
        SetMainCatButtonsAtStart_False();


        GameManager.currentScene = GameManager.GameScenes.spa;
    }


    void ActivePanel1()
    {
        SetActiveGameObject(Panel1, true);
        SetActiveGameObject(Panel2, false);
    }


    /// <summary>
    /// Appends children in order to whatever the list already holds; with an empty list and five
    /// children, the list ends with exactly those five at indices 0 to 4.
    /// </summary>
    void LoadMainCategotyItems()
    {
        for (int i = 0; i < MainCatItemsDirectParent.transform.childCount; i++)
        {
            MainCategoryItems.Add(MainCatItemsDirectParent.transform.GetChild(i).gameObject);
        }
    }

    void MoveMainCategoryPopUp()
    {
        // On arrival the nail polish sparkle starts, but that button is clickable only after
        // OnFootButtonClicked calls ActivePanel2.
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-3.7f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "PlayStarParticlesAnimation", "oncompletetarget", gameObject));
    }




    #region Item1

    /// <summary>
    /// The first player action: it swaps panels and unlocks the nail polish button.
    /// </summary>
    void OnFootButtonClicked()
    {
        ActivePanel2();
    }

    void ActivePanel2()
    {
        SetActiveGameObject(Panel2, true);
        SetActiveGameObject(Panel1, false);

        // Enables the BoxCollider that Start disabled, making the nail polish item clickable.
        SetEnabled_GameObjectButton(MainCategoryItems[0].transform.GetChild(0).gameObject, true);
    }
    /// <summary>
    /// Sets item1_IsActive, opens the sub-category popup, locks its own button so it cannot be
    /// clicked twice, and parks the main popup at x -8.
    /// </summary>
    void OnClickNaiPolishBottleButton()
    {
        GameManager.instance.item1_IsActive = true;

        SetActiveGameObject(SubCategoryPopUp, true);
        SetEnabled_GameObjectButton(MainCategoryItems[0].transform.GetChild(0).gameObject, false);
        
        // The animator is stopped before its parent is deactivated; every ...Click method that
        // retires a sparkle follows this stop-then-hide order.
        buttonParticlesAnim[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "", "oncompletetarget", gameObject));
        SetActiveGameObject(buttonParticlesAnim[0], false);
    }
    #endregion


    /// <summary>
    /// Shows both target circles, retires the shampoo button and sparkle, and brings the bottle to
    /// (-3,-0.6). Drag is added only when the tween ends, so the bottle cannot be grabbed
    /// mid-slide.
    /// </summary>
    void OnClikShampooBottleButton()
    {
        Circles_EnabledTrue();

        SetEnabled_GameObjectButton(MainCategoryItems[1].transform.GetChild(0).gameObject, false);

        buttonParticlesAnim[1].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[1], false);
        SetActiveGameObject(ItemsToDrag[1], true);
        iTween.MoveTo(ItemsToDrag[1], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_ShampooBottle", "oncompletetarget", gameObject));

    }


    /// <summary>
    /// Also called after each shampoo spot's animation, to put a Drag back on the bottle.
    /// </summary>
    void AddDrag_ShampooBottle()
    {
        ItemsToDrag[1].AddComponent<Drag>();
    }


    /// <summary>
    /// Same pattern as the shampoo button for index 2; finishing with the brush leads on to
    /// FootBrushIsInRect.
    /// </summary>
    void OnClickBrushButton()
    {
        SetEnabled_GameObjectButton(MainCategoryItems[2].transform.GetChild(0).gameObject, false);

        buttonParticlesAnim[2].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[2], false);
        SetActiveGameObject(ItemsToDrag[2], true);
        iTween.MoveTo(ItemsToDrag[2], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_FootBrush", "oncompletetarget", gameObject));
    }

    void AddDrag_FootBrush()
    {
        ItemsToDrag[2].AddComponent<Drag>();
    }

    /// <summary>
    /// Same pattern for the shower, index 3; the shower is unlocked twice, before and after the
    /// aloe step.
    /// </summary>
    void OnClickShowerButton()
    {
        SetEnabled_GameObjectButton(MainCategoryItems[3].transform.GetChild(0).gameObject, false);
 
        buttonParticlesAnim[3].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[3], false);
        SetActiveGameObject(ItemsToDrag[3], true);
        iTween.MoveTo(ItemsToDrag[3], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Shower", "oncompletetarget", gameObject));
    }

    void AddDrag_Shower()
    {
        ItemsToDrag[3].AddComponent<Drag>();
    }


    /// <summary>
    /// Same pattern for the towel, index 4; TowelIsInRect and TowelIsInRectLastTime handle its two
    /// uses.
    /// </summary>
    void OnClickTowelButton()
    {
        SetEnabled_GameObjectButton(MainCategoryItems[4].transform.GetChild(0).gameObject, false);

        buttonParticlesAnim[4].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[4], false);
        SetActiveGameObject(ItemsToDrag[4], true);
        iTween.MoveTo(ItemsToDrag[4], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Towel", "oncompletetarget", gameObject));
    }

    void AddDrag_Towel()
    {
        ItemsToDrag[4].AddComponent<Drag>();
    }



    /// <summary>
    /// The gel is the first item where the indices part: the button is MainCategoryItems[5], while
    /// the sparkle and draggable are index 7. Both circles are shown again as the gel targets.
    /// </summary>
    void OnClickGelButton()
    {
        Circles_EnabledTrue();
        SetEnabled_GameObjectButton(MainCategoryItems[5].transform.GetChild(0).gameObject, false);

        buttonParticlesAnim[7].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[7], false);
        SetActiveGameObject(ItemsToDrag[7], true);
        iTween.MoveTo(ItemsToDrag[7], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Gel", "oncompletetarget", gameObject));
    }


    void AddDrag_Gel()
    {
        ItemsToDrag[7].AddComponent<Drag>();
    }


    /// <summary>
    /// Razor: the button is MainCategoryItems[6], and the sparkle and draggable are index 8.
    /// </summary>
    void OnClickRazerButton()
    {
        SetEnabled_GameObjectButton(MainCategoryItems[6].transform.GetChild(0).gameObject, false);

        buttonParticlesAnim[8].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[8], false);
        SetActiveGameObject(ItemsToDrag[8], true);
        iTween.MoveTo(ItemsToDrag[8], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Razer", "oncompletetarget", gameObject));
    }

    void AddDrag_Razer()
    {
        ItemsToDrag[8].AddComponent<Drag>();
    }


    #region Item2SubCat

    /// <summary>
    /// Reached after the soak; moves towel1 off to x -8 and brings ItemsToDrag[5] in.
    /// TowelIsInRect2 ends this step.
    /// </summary>
    void OnClickTowel1_Button()
    {
        buttonParticlesAnim[5].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(towel1, iTween.Hash("position", new Vector3(-8f, -0.3f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[5], false);
        SetActiveGameObject(ItemsToDrag[5], true);
        iTween.MoveTo(ItemsToDrag[5], iTween.Hash("position", new Vector3(-3, -0.6f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Towel1", "oncompletetarget", gameObject));
    }


    void AddDrag_Towel1()
    {
        ItemsToDrag[5].AddComponent<Drag>();
    }


    /// <summary>
    /// Opens the honey mixing popup and pans the camera down to y -6.05 over 1 s; MoveCamera_Top
    /// later brings it back.
    /// </summary>
    void OnClickHoneyJar_Button()
    {
        SetActiveGameObject(HoneyMixingPopUp, true);
        iTween.MoveTo(honeyJar, iTween.Hash("position", new Vector3(-8f, -0.3f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        buttonParticlesAnim[6].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(tk2dCamera, iTween.Hash("position", new Vector3(0, -6.05f, -10), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[6], false);
    }


    /// <summary>
    /// Closes the honey popup, opens the aloe mixing popup and pans the camera right to x 9.54;
    /// MoveCamera_Left returns it.
    /// </summary>
    void OnClickAelovera_Button()
    {
        SetActiveGameObject(HoneyMixingPopUp, false);
        buttonParticlesAnim[9].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(aeloveraPopup, iTween.Hash("position", new Vector3(-8f, -0.3f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(buttonParticlesAnim[9], false);

        SetActiveGameObject(AeloveraMixingPopUp, true);
        iTween.MoveTo(tk2dCamera, iTween.Hash("position", new Vector3(9.54f, 0, -10), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "", "oncompletetarget", gameObject));
    }


    #endregion

    #region Item3SubCat

    /// <summary>
    /// Public entry that marks sub-category 2 active and shows the sub-category popup.
    /// </summary>
    public void ActiveSubCat_Item2()
    {
        GameManager.instance.item2SubCat_IsActive = true;

        SetActiveGameObject(SubCategoryPopUp, true);
    }

    /// <summary>
    /// Brings the popup to x -4.15; the arrival callback PlayStarParticlesAnimation2 unlocks the
    /// shampoo button.
    /// </summary>
    public void MoveMainCategotyPoup_MainCatItem2()
    {
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4.15f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayStarParticlesAnimation2", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Snaps the bottle onto spot 1, hides circle 0, and tilts the bottle to -50 degrees. The foam
    /// animation starts only when the tilt ends.
    /// </summary>
    public void ShampooBottleIsInRect1()
    {
        SetActiveGameObject(circles[0], false);
        ItemsToDrag[1].transform.position = new Vector3(-1.14f, -0.5f, 0);
        iTween.RotateTo(ItemsToDrag[1], iTween.Hash("z", -50f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayShampooAnim1", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Mirror of ShampooBottleIsInRect1 for spot 2 at (0.05,0.5), circle 1 and
    /// ShampooAnimations[1].
    /// </summary>
    public void ShampooBottleIsInRect2()
    {
        ItemsToDrag[1].transform.position = new Vector3(0.05f, 0.5f, 0);
        SetActiveGameObject(circles[1], false);
        iTween.RotateTo(ItemsToDrag[1], iTween.Hash("z", -50f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayShampooAnim2", "oncompletetarget", gameObject));
    }


    void PlayShampooAnim1()
    {
        SetActiveGameObject(ShampooAnimations[0], true);
        ShampooAnimations[0].GetComponent<tk2dSpriteAnimator>().Play();
        // Plain assignment replaces any handler already on the delegate, so replaying the clip
        // never stacks a second call to OnAnimCompleted1.
        ShampooAnimations[0].GetComponent<tk2dSpriteAnimator>().AnimationCompleted = OnAnimCompleted1;
    }


    /// <summary>
    /// Runs when the spot-1 foam clip ends. It straightens the bottle, makes it draggable again and
    /// sets circle1; Update waits for circle2 as well before retiring the bottle.
    /// </summary>
    void OnAnimCompleted1(tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip)
    {
        ShampooAnimations[0].GetComponent<tk2dSpriteAnimator>().Stop();
        // Reparents the foam object under this component's transform; it stays active until
        // FootBrushIsInRect hides all ShampooAnimations.
        ShampooAnimations[0].transform.parent = gameObject.transform;

        iTween.RotateTo(ItemsToDrag[1], iTween.Hash("z", 0f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "", "oncompletetarget", gameObject));
        AddDrag_ShampooBottle();
        ItemsToDrag[1].GetComponent<BoxCollider>().enabled = true;
        // One of the two flags Update's shampoo block needs.
        GameManager.instance.circle1 = true;
    }

    void PlayShampooAnim2()
    {
        SetActiveGameObject(ShampooAnimations[1], true);
        ShampooAnimations[1].GetComponent<tk2dSpriteAnimator>().Play();
        ShampooAnimations[1].GetComponent<tk2dSpriteAnimator>().AnimationCompleted = OnAnimCompleted2;
    }

    /// <summary>
    /// Spot-2 counterpart of OnAnimCompleted1; sets circle2.
    /// </summary>
    void OnAnimCompleted2(tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip)
    {
        ShampooAnimations[1].GetComponent<tk2dSpriteAnimator>().Stop();

        ShampooAnimations[1].transform.parent = gameObject.transform;
        iTween.RotateTo(ItemsToDrag[1], iTween.Hash("z", 0f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        AddDrag_ShampooBottle();
        ItemsToDrag[1].GetComponent<BoxCollider>().enabled = true;

        GameManager.instance.circle2 = true;
    }

    #endregion

    #region Item4SubCat

    /// <summary>
    /// Starts the soak chain: the brush leaves, the tub and clock come in, the clock hand turns,
    /// everything leaves, and towel1 arrives with its sparkle.
    /// </summary>
    public void FootBrushIsInRect()
    {
        SetActiveGameObject(TextImages[2], true);
        SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
        // Clears the foam left from both shampoo spots before the tub scene.
        SetActiveFalse_ShampooAnimations();
        iTween.MoveTo(ItemsToDrag[2], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "MoveWaterTubInsideScene", "oncompletetarget", gameObject));
    }


    void SetActiveFalse_ShampooAnimations()
    {
        for (int i = 0; i < ShampooAnimations.Length; i++)
        {
            SetActiveGameObject(ShampooAnimations[i], false);
        }
    }


    /// <summary>
    /// The stool drops to y -5 while the tub rises to -0.7, both over 1 s; the clock tween is
    /// started at the same time.
    /// </summary>
    void MoveWaterTubInsideScene()
    {
        iTween.MoveTo(waterTub, iTween.Hash("position", new Vector3(0, -0.7f, 0), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad));
        iTween.MoveTo(stool, iTween.Hash("position", new Vector3(0, -5f, 0), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad));
        MoveClockInsideScene();
    }


    void MoveClockInsideScene()
    {
        iTween.MoveTo(clock, iTween.Hash("position", new Vector3(-4f, 0.75f, 0), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "StartClockTime", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Turns the clock's hand to -180 degrees over 2 s. RotateTo sets an absolute angle, so
    /// StartClockTime_SecondTime's turn to 0 relies on this one having run first.
    /// </summary>
    void StartClockTime()
    {
        iTween.RotateTo(clock.transform.GetChild(1).gameObject, iTween.Hash("z", -180f, "time",2f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveWaterTubOutsideScene", "oncompletetarget",gameObject));
    }


    /// <summary>
    /// Runs when the 2 s hand turn ends. It makes the soap overlay transparent, shows every drop,
    /// then reverses the tub and stool and parks the clock.
    /// </summary>
    void MoveWaterTubOutsideScene()
    {
        // GameObject.Find returns only active objects, so "legs_soap" and "DropImage" must be
        // active and uniquely named at this point.
        GameObject.Find("legs_soap").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // Find is run again for each iteration and for each bound check; for a DropImage with 3
        // children, the loop finds it 7 times.
        for (int i = 0; i < GameObject.Find("DropImage").transform.childCount; i++)
        {
            GameObject.Find("DropImage").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }

        iTween.MoveTo(waterTub, iTween.Hash("position", new Vector3(0, -7f, 0), "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad));
        iTween.MoveTo(stool, iTween.Hash("position", new Vector3(0f, 0f, 0), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad));
        iTween.MoveTo(clock, iTween.Hash("position", new Vector3(-8f, 0.75f, 0), "time", 1f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "Towel1_InsideScene", "oncompletetarget", gameObject));
    }


    /// <summary>
    /// Runs when the clock reaches x -8; moves the legs to the dirtyFeet2 sprite and slides towel1
    /// in, and its sparkle then starts.
    /// </summary>
    void Towel1_InsideScene()
    {
        // GetSpriteIdByName searches the legs sprite's own collection, so the name must exist in
        // that collection.
        CharacterLegs.gameObject.GetComponent<tk2dSprite>().SetSprite(CharacterLegs.
            GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dirtyFeet2"));
        iTween.MoveTo(towel1, iTween.Hash("position", new Vector3(-3.7f, -0.3f, 0), "time", 0.7f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayStarParticlesAnimation_Towel1", "oncompletetarget", gameObject));
    }



    #endregion

    #region Item5SubCat

    /// <summary>
    /// Ends the towel1 step; moving the item off triggers the honey jar's entrance.
    /// </summary>
    public void TowelIsInRect2()
    {
        iTween.MoveTo(ItemsToDrag[5], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "MoveHoneyJarInsideScene", "oncompletetarget", gameObject));
    }


    /// <summary>
    /// The honey jar arrives at x -3.7, and its sparkle (index 6) marks it ready to click.
    /// </summary>
    void MoveHoneyJarInsideScene()
    {
        iTween.MoveTo(honeyJar, iTween.Hash("position", new Vector3(-3.7f, -0.3f, 0), "time", 0.7f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayStarParticlesAnimation_HoneyJar", "oncompletetarget", gameObject));
    }

    #endregion

    #region Item7SubCat

    /// <summary>
    /// Snaps the gel to spot 1 and hides circle 0. After a 0.2 s tilt, MoveGelForPatch1 sets gel1,
    /// which Update reads on its next frame to fade gelPatch1.
    /// </summary>
    public void GelIsInRect1()
    {
        ItemsToDrag[7].transform.position = new Vector3(-1f, -0.4f, 0);
        SetActiveGameObject(circles[0], false);
        iTween.RotateTo(ItemsToDrag[7], iTween.Hash("z", -35f, "time", 0.2f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveGelForPatch1", "oncompletetarget", gameObject));
    }


    /// <summary>
    /// Turns the collider back on and nudges the gel 0.35 to the right before Drag is added again.
    /// </summary>
    void MoveGelForPatch1()
    {
        GameManager.instance.gel1 = true;

        ItemsToDrag[7].GetComponent<BoxCollider>().enabled = true;
        iTween.MoveTo(ItemsToDrag[7], iTween.Hash("position", new Vector3(-0.65f, -0.4f, 0), "time", 0.5f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Gel", "oncompletetarget", gameObject));

    }

    /// <summary>
    /// Spot-2 counterpart: it uses circle 1 and a -15 degree tilt, and sets gel2 in
    /// MoveGelForPatch2.
    /// </summary>
    public void GelIsInRect2()
    {
        ItemsToDrag[7].transform.position = new Vector3(0.18f, 0.7f, 0);
        SetActiveGameObject(circles[1], false);
        iTween.RotateTo(ItemsToDrag[7], iTween.Hash("z", -15f, "time", 0.2f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveGelForPatch2", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// The 0.2 s nudge lands at (0.63,0.7), then Drag is added again. Once both gel flags have led
    /// to fades, Update retires the gel.
    /// </summary>
    void MoveGelForPatch2()
    {
        GameManager.instance.gel2 = true;
        ItemsToDrag[7].GetComponent<BoxCollider>().enabled = true;
        iTween.MoveTo(ItemsToDrag[7], iTween.Hash("position", new Vector3(0.63f, 0.7f, 0), "time", 0.2f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "AddDrag_Gel", "oncompletetarget", gameObject));

    }

    #endregion

    #region Item8SubCat

    /// <summary>
    /// Starts a scripted two-stroke shave. The first stroke clears GelLegs2 child 0 and the second
    /// clears child 1; the chain then reveals the aloe button.
    /// </summary>
    public void RazerIsInRect()
    {
        ItemsToDrag[8].transform.position = new Vector3(-0.489f, 0.722f, 0);
        iTween.MoveTo(ItemsToDrag[8], iTween.Hash("position", new Vector3(-0.68f, -0.65f, 0), "time", 0.35f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "RotateRazer_1", "oncompletetarget", gameObject));
    }


    void RotateRazer_1()
    {
        iTween.RotateTo(ItemsToDrag[8], iTween.Hash("z", -15f, "time", 0.2f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveRazer_1", "oncompletetarget", gameObject));
    }


    /// <summary>
    /// The child is set to half alpha as the stroke begins and hidden after 0.2 s, while the 0.35 s
    /// move is still running.
    /// </summary>
    void MoveRazer_1()
    {
        iTween.MoveTo(ItemsToDrag[8], iTween.Hash("position", new Vector3(-1.09f, -1.42f, 0), "time", 0.35f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveRazer_2", "oncompletetarget", gameObject));
        GelLegs2.transform.GetChild(0).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        Invoke("setActiveGelLeg_1", 0.2f);
    }

    /// <summary>
    /// Called only through Invoke by name, so the string in MoveRazer_1 must match this method
    /// name.
    /// </summary>
    void setActiveGelLeg_1()
    {
        GelLegs2.transform.GetChild(0).gameObject.SetActive(false);
    }

    void setActiveGelLeg_2()
    {
        GelLegs2.transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Straightens the razor and sends it up to (0.33,1.31) for the second stroke.
    /// </summary>
    void MoveRazer_2()
    {
        iTween.RotateTo(ItemsToDrag[8], iTween.Hash("z", 0f, "time", 0.2f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "", "oncompletetarget", gameObject));


        iTween.MoveTo(ItemsToDrag[8], iTween.Hash("position", new Vector3(0.33f, 1.31f, 0), "time", 0.35f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveRazer_3", "oncompletetarget", gameObject));
    }


    /// <summary>
    /// The second stroke: tilt 15, down to (0.75,-0.54), and child 1 is faded and then hidden like
    /// child 0.
    /// </summary>
    void MoveRazer_3()
    {
        iTween.RotateTo(ItemsToDrag[8], iTween.Hash("z", 15f, "time", 0.2f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "", "oncompletetarget", gameObject));

        iTween.MoveTo(ItemsToDrag[8], iTween.Hash("position", new Vector3(0.75f, -0.54f, 0), "time", 0.35f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveRazer_OutsideScene", "oncompletetarget", gameObject));

        GelLegs2.transform.GetChild(1).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        Invoke("setActiveGelLeg_2", 0.2f);
    }


    /// <summary>
    /// Marks the razor done (CheckImages[6], TextImages[3], sound), parks the razor, and brings in
    /// the aloe button.
    /// </summary>
    void MoveRazer_OutsideScene()
    {
        CheckImages[6].SetActive(true);
       SetActiveGameObject(TextImages[3], true);
        SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
        iTween.MoveTo(ItemsToDrag[8], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveAeloveraButtonInsideScene", "oncompletetarget", gameObject));
    }


    #endregion


    #region Item10SubCat

    /// <summary>
    /// After honey: the legs become dirtyFeet3, and the brush's exit starts the second clock turn,
    /// which leads to the shower and towel buttons.
    /// </summary>
    public void HoneyBrushIsInRect()
    {
        CharacterLegs.GetComponent<tk2dSprite>().SetSprite(CharacterLegs.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dirtyFeet3"));
        iTween.MoveTo(ItemsToDrag[6], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "MoveClockInsideScene_SecondTime", "oncompletetarget", gameObject));

    }


    #endregion

    #region Item11SubCat

    /// <summary>
    /// After aloe: the legs go back to dirtyFeet4, and the brush's exit restores the shower and
    /// towel buttons for a second pass.
    /// </summary>
    public void AeloveraBrushIsInRect()
    {
        CharacterLegs.GetComponent<tk2dSprite>().SetSprite(CharacterLegs.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dirtyFeet4"));
        iTween.MoveTo(ItemsToDrag[10], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "SetNextMainCatItemsAfterAelovera", "oncompletetarget", gameObject));

    }


    #endregion


    #region Item9SubCat

    /// <summary>
    /// Leaves only items 3 and 4 visible and clears their check marks. It re-enables the shower's
    /// collider so the shower can be dragged again, then waits 1.2 s before the clock and popup
    /// callbacks.
    /// </summary>
    void SetNextMainCatItemsAfterAelovera()
    {
        // The three loops cover indices 0 to 6, so MainCategoryItems needs at least 7 entries.
        for (int i = 0; i < 3; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], false);
        }

        for (int i = 3; i < 5; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], true);
        }

        for (int i = 5; i < 7; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], false);
        }

        SetActiveGameObject(CheckImages[3], false);
        SetActiveGameObject(CheckImages[4], false);

        ItemsToDrag[3].GetComponent<BoxCollider>().enabled = true;
        Invoke("MoveClockInsideScene_AfterAelovera", 1.2f);
    }

    void MoveClockInsideScene_AfterAelovera()
    {
        // The target x -8 is the parked position, so the clock is sent out of view here before the
        // popup reappears.
        iTween.MoveTo(clock, iTween.Hash("position", new Vector3(-8f, 0.75f, 0), "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MoveMainCatPopupAfterAelovera", "oncompletetarget", gameObject));
    }

    void MoveMainCatPopupAfterAelovera()
    {
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
        "oncomplete", "PlayStarParticlesAnimation3", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Brings the clock back for the honey soak; its hand then turns from -180 back to 0.
    /// </summary>
    void MoveClockInsideScene_SecondTime()
    {
        iTween.MoveTo(clock, iTween.Hash("position", new Vector3(-4f, 0.75f, 0), "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "StartClockTime_SecondTime", "oncompletetarget", gameObject));
    }

    void StartClockTime_SecondTime()
    {
        iTween.RotateTo(clock.transform.GetChild(1).gameObject, iTween.Hash("z", 0f, "time", 2f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "SetNextMainCatItems", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Parks the clock, shows only items 3 and 4, and brings the popup in. The shower sparkle
    /// starts when it arrives.
    /// </summary>
    void SetNextMainCatItems()
    {
        iTween.MoveTo(clock, iTween.Hash("position", new Vector3(-8f, 0.75f, 0), "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad));

        for (int i = 0; i < 3; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], false);
        }

        for (int i = 3; i < 5; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], true);
        }


        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
        "oncomplete", "PlayStarParticlesAnimation3", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// After the first towel, hides items 0 to 4 and shows 5 and 6 (gel and razor); only the gel
    /// button is enabled when the popup arrives.
    /// </summary>
    void SetNextMainCatItemsAgain()
    {
        for (int i = 0; i < 3; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], false);
        }

        for (int i = 3; i < 5; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], false);
        }

        for (int i = 5; i < 7; i++)
        {
            SetActiveGameObject(MainCategoryItems[i], true);
        }


        // The gel particles use buttonParticlesAnim[7].
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
        "oncomplete", "PlayStarParticlesAnimation_Gel", "oncompletetarget", gameObject));

    }



    /// <summary>
    /// The aloe popup slides to x -3.7 and its sparkle (index 9) starts on arrival.
    /// </summary>
    void MoveAeloveraButtonInsideScene()
    {
        iTween.MoveTo(aeloveraPopup, iTween.Hash("position", new Vector3(-3.7f, -0.3f, 0), "time", 0.7f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayStarParticlesAnimation_Aelovera", "oncompletetarget", gameObject));
    }

    #endregion


    /// <summary>
    /// Loads by build index, so the order in the build settings decides which scene opens.
    /// </summary>
    void OnClickNextButton()
    {
        SceneManager.LoadScene(2);
    }



    /// <summary>
    /// First shower pass: shows CheckImages[3], stops the water, sets dirtyFeet4, and on the
    /// shower's exit unlocks the towel.
    /// </summary>
    public void ShowerIsInRect()
    {
        CheckImages[3].SetActive(true);
        StopWaterShowerAnimation();
        CharacterLegs.gameObject.GetComponent<tk2dSprite>().SetSprite(CharacterLegs.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dirtyFeet4"));                                                               
        iTween.MoveTo(ItemsToDrag[3], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MovePopupMainCategory_FourtTime", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Second shower pass after aloe: the same as ShowerIsInRect except the legs become cleanFeet
    /// and the route leads to the final towel.
    /// </summary>
    public void ShowerIsInRect2()
    {
        CheckImages[3].SetActive(true);
        StopWaterShowerAnimation();
        CharacterLegs.gameObject.GetComponent<tk2dSprite>().SetSprite(CharacterLegs.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cleanFeet"));
        iTween.MoveTo(ItemsToDrag[3], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MovePopupMainCategoryTowel_AfterAelovera", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// First towel pass. Its exit tween triggers SetNextMainCatItemsAgain, which brings in the gel
    /// and razor buttons.
    /// </summary>
    public void TowelIsInRect()
    {
        CheckImages[4].SetActive(true);
        iTween.MoveTo(ItemsToDrag[4], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "SetNextMainCatItemsAgain", "oncompletetarget", gameObject));
        SetActiveGameObject(TextImages[1], true);
        SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
    }

    /// <summary>
    /// Final step: with no callback on the towel's exit, the chain ends by sliding nextButton to
    /// (3,0,0), where OnClickNextButton can be pressed.
    /// </summary>
    public void TowelIsInRectLastTime()
    {
        iTween.MoveTo(ItemsToDrag[4], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad));
        SetActiveGameObject(TextImages[2], true);
        SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
        SoundController.PlaySoundEffect(SoundController.mySounds.kthatsGreat1);
        iTween.MoveTo(nextButton, iTween.Hash("position", new Vector3(3f, 0, 0), "time", 0.6f, "easeType", iTween.EaseType.easeInOutQuad));

    }

    /// <summary>
    /// Activates before playing, because an inactive object's animator does not run.
    /// </summary>
    public void PlayWaterShowerAnimation()
    {
        WaterShowerAnimation.SetActive(true);
        WaterShowerAnimation.GetComponent<tk2dSpriteAnimator>().Play();
    }

    /// <summary>
    /// Stops first, then deactivates, the reverse of PlayWaterShowerAnimation.
    /// </summary>
    public void StopWaterShowerAnimation()
    {
        WaterShowerAnimation.GetComponent<tk2dSpriteAnimator>().Stop();
        WaterShowerAnimation.SetActive(false);
    }




    /// <summary>
    /// Used by Update once both shampoo spots are done: the popup returns and the brush is
    /// unlocked.
    /// </summary>
    void MovePopupMainCategory_ThirdTime()
    {
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "ActiveMainCat_BrushItem", "oncompletetarget", gameObject));
    }

    void MovePopupMainCategory_FourtTime()
    {
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "ActiveMainCat_TowelItem", "oncompletetarget", gameObject));
    }

    void MovePopupMainCategoryTowel_AfterAelovera()
    {
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
           "oncomplete", "ActiveMainCat_TowelItem", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Reached after the gel hand leaves; it swaps GelLegs1 for GelLegs2 so the razor strokes have
    /// patches to remove, and unlocks the razor.
    /// </summary>
    void MovePopupMainCategory_FifthTime()
    {
        iTween.MoveTo(MainCategoryPopUp, iTween.Hash("position", new Vector3(-4f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
          "oncomplete", "ActiveMainCat_RazerItem", "oncompletetarget", gameObject));


        GelLegs1.SetActive(false);
        GelLegs2.SetActive(true);
    }


    /// <summary>
    /// Hides the gel patches as the hand finishes; the hand's exit leads to the razor unlock.
    /// </summary>
    public void GelHandIsInRect()
    {
        GelPatches.SetActive(false);
        iTween.MoveTo(ItemsToDrag[9], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "MovePopupMainCategory_FifthTime", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// The last link of Update's gel chain; it shows the hand draggable.
    /// </summary>
    void SetActiveHandImage()
    {
        SetActiveGameObject(ItemsToDrag[9], true);
    }


    /// <summary>
    /// Parenting the brush to the camera carries it along as the camera pans back to (0,0,-10) over
    /// 1.4 s; its collider is enabled at once, before the pan ends.
    /// </summary>
    public void MoveCamera_Top(GameObject honeyBrush)
    {
        honeyBrush.transform.parent = tk2dCamera.transform;
        iTween.MoveTo(tk2dCamera, iTween.Hash("position", new Vector3(0, 0, -10), "time", 1.4f, "easeType", iTween.EaseType.easeInOutQuad));
        honeyBrush.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Like MoveCamera_Top, but it also resets the brush collider's center and size, and calls the
    /// aloe popup's sparkle once the 1 s pan ends.
    /// </summary>
    public void MoveCamera_Left(GameObject aeloveraBrush)
    {
        aeloveraBrush.transform.parent = tk2dCamera.transform;
        aeloveraBrush.GetComponent<BoxCollider>().center = new Vector3(-0.03f, 0.09f, 0);
        aeloveraBrush.GetComponent<BoxCollider>().size = new Vector3(1.81f, 1.42f, 0);
        iTween.MoveTo(tk2dCamera, iTween.Hash("position", new Vector3(0, 0, -10), "time", 1.0f, "easeType", iTween.EaseType.easeInOutQuad,
            "oncomplete", "PlayStarParticlesAeloveraBrushAnimation3", "oncompletetarget", gameObject));
    }

    void PlayStarParticlesAeloveraBrushAnimation3()
    {
        // Finds the popup by name, so it must be active and have an AeloveraMixing component when
        // the pan ends.
        GameObject.Find("AeloveraMixingPopUp").GetComponent<AeloveraMixing>().PlayStarParticlesAnimation3();
    }



    #region ParticlesAnimations

    /// <summary>
    /// Plays without activating, unlike the other sparkle methods; entry 0 relies on being active
    /// in the scene already.
    /// </summary>
    void PlayStarParticlesAnimation()
    {
        buttonParticlesAnim[0].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
    }

    /// <summary>
    /// Shows and plays the shampoo sparkle and enables the shampoo button; the ActiveMainCat_...
    /// and PlayStarParticles... methods below pair a sparkle index with its button in the same way.
    /// </summary>
    void PlayStarParticlesAnimation2()
    {
        SetActiveGameObject(buttonParticlesAnim[1], true);
        buttonParticlesAnim[1].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
        SetEnabled_GameObjectButton(MainCategoryItems[1].transform.GetChild(0).gameObject, true);
    }

    void ActiveMainCat_BrushItem()
    {
        SetActiveGameObject(buttonParticlesAnim[2], true);
        buttonParticlesAnim[2].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
        SetEnabled_GameObjectButton(MainCategoryItems[2].transform.GetChild(0).gameObject, true);
    }

    void PlayStarParticlesAnimation3()
    {
        SetActiveGameObject(buttonParticlesAnim[3], true);
        buttonParticlesAnim[3].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
        SetEnabled_GameObjectButton(MainCategoryItems[3].transform.GetChild(0).gameObject, true);
    }

    void ActiveMainCat_TowelItem( )
    {
        SetActiveGameObject(buttonParticlesAnim[4], true);
        buttonParticlesAnim[4].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
        SetEnabled_GameObjectButton(MainCategoryItems[4].transform.GetChild(0).gameObject, true);
    }

    /// <summary>
    /// Towel1, honey and aloe have no main-category button, so these three only show and play their
    /// sparkle.
    /// </summary>
    void PlayStarParticlesAnimation_Towel1()
    {
        SetActiveGameObject(buttonParticlesAnim[5], true);
        buttonParticlesAnim[5].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
    }


    void PlayStarParticlesAnimation_HoneyJar()
    {
        SetActiveGameObject(buttonParticlesAnim[6], true);
        buttonParticlesAnim[6].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
    }

    void PlayStarParticlesAnimation_Aelovera()
    {
        SetActiveGameObject(buttonParticlesAnim[9], true);
        buttonParticlesAnim[9].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
    }

    /// <summary>
    /// Sparkle index 7 goes with button MainCategoryItems[5].
    /// </summary>
    void PlayStarParticlesAnimation_Gel()
    {
        SetActiveGameObject(buttonParticlesAnim[7], true);
        buttonParticlesAnim[7].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
        SetEnabled_GameObjectButton(MainCategoryItems[5].transform.GetChild(0).gameObject, true);
    }

    /// <summary>
    /// Sparkle index 8 goes with button MainCategoryItems[6].
    /// </summary>
    void ActiveMainCat_RazerItem()
    {
        SetActiveGameObject(buttonParticlesAnim[8], true);
        buttonParticlesAnim[8].transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Play();
        SetEnabled_GameObjectButton(MainCategoryItems[6].transform.GetChild(0).gameObject, true);
    }

    #endregion




    #region General Functions

    void ArrowPointingStarts()
    {
        // The ping-pong loop has no end, so the arrow keeps moving for the rest of the scene.
        iTween.MoveTo(arrow, iTween.Hash("position", new Vector3(arrowPosObject.transform.localPosition.x, arrowPosObject.transform.localPosition.y, 0),
            "easeType", iTween.EaseType.linear, "time", 0.5f, "loopType", iTween.LoopType.pingPong));
    }

    /// <summary>
    /// Disables the button collider of every item, so no category can be clicked until a later step
    /// enables it.
    /// </summary>
    void SetMainCatButtonsAtStart_False()
    {
        for (int i = 0; i < MainCategoryItems.Count; i++)
        {
            SetEnabled_GameObjectButton(MainCategoryItems[i].transform.GetChild(0).gameObject, false);
        }
    }

    void Circles_EnabledFalse()
    {
        for (int i = 0; i < circles.Length; i++)
        {
            SetActiveGameObject(circles[i], false);
        }
    }

    void Circles_EnabledTrue()
    {
        for (int i = 0; i < circles.Length; i++)
        {
            SetActiveGameObject(circles[i], true);
        }
    }




    #endregion


    #region Bool_Functions

    /// <summary>
    /// Thin wrapper; it throws if myGameObject is null, which would stop the rest of the calling
    /// chain.
    /// </summary>
    void SetActiveGameObject(GameObject myGameObject, bool boolVariable)
    {
        myGameObject.SetActive(boolVariable);
    }

    /// <summary>
    /// The button state is just the first child's BoxCollider, so a disabled collider stops clicks
    /// while the object stays visible.
    /// </summary>
    void SetEnabled_GameObjectButton(GameObject myGameObject, bool boolVariable)
    {
        myGameObject.GetComponent<BoxCollider>().enabled = boolVariable;
    }

    /// <summary>
    /// Resets every GameManager flag this scene and its helper scripts read. Update's one-shot
    /// latches (circles, FadeGel1, FadeGel2, moveGelOutsideScene) need them false here, or their
    /// blocks would never run or would run at once.
    /// </summary>
    void SetAllGameBooleans_AtStart()
    {
        GameManager.instance.footNail1 = false;
        GameManager.instance.footNail2 = false;
        GameManager.instance.footNail3 = false;
        GameManager.instance.footNail4 = false;
        GameManager.instance.footNail5 = false;
        GameManager.instance.circle1 = false;
        GameManager.instance.circle2 = false;
        GameManager.instance.circles = false;
        GameManager.instance.gel1 = false;
        GameManager.instance.gel2 = false;
        GameManager.instance.shower1 = false;
        GameManager.instance.shower2 = false;
        GameManager.instance.towel1 = false;
        GameManager.instance.towel2 = false;

        GameManager.instance.HoneyMixing_Item1 = false;
        GameManager.instance.HoneyMixing_Item2 = false;
        GameManager.instance.HoneyMixing_Item3 = false;
        GameManager.instance.HoneyMixing_Item3_1 = false;

        GameManager.instance.AeloveraMixing1 = false;
        GameManager.instance.AeloveraMixing2 = false;
        GameManager.instance.AeloveraMixing3 = false;
        GameManager.instance.AeloveraMixing4 = false;

        GameManager.instance.razer = false;
        GameManager.instance.FadeGel1 = false;
        GameManager.instance.FadeGel2 = false;

        GameManager.instance.coffee = false;
        GameManager.instance.salt = false;
        GameManager.instance.footBrush = false;
        GameManager.instance.shower = false;
        GameManager.instance.towel = false;

        GameManager.instance.moveGelOutsideScene = false;
        GameManager.instance.currentNail = false;

        GameManager.instance.item1_IsActive = false;
        GameManager.instance.item2SubCat_IsActive = false;

        GameManager.instance.handDragging = false;
    }



    #endregion











    /// <summary>
    /// Loads build index 1, whatever step the chain has reached.
    /// </summary>
    void OnHomeButtonClicked() {
        SceneManager.LoadScene(1);
    }




    /// <summary>
    /// Polls shared flags each frame; each block sets its own latch flag, so each runs exactly once
    /// per visit.
    /// </summary>
    void Update()
    {
        #region Item2_ShampooButton_BothCirclesDone

        // Both shampoo spots finished and the block not yet run: retire the bottle and continue to
        // the brush unlock.
        if (GameManager.instance.circle1 && GameManager.instance.circle2 && GameManager.instance.circles == false)
        {
            // Removing Drag and BoxCollider ends player interaction with the bottle before it
            // leaves.
            Destroy(ItemsToDrag[1].GetComponent<Drag>());
            Destroy(ItemsToDrag[1].GetComponent<BoxCollider>());
            iTween.RotateTo(ItemsToDrag[1], iTween.Hash("z", 0f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "", "oncompletetarget", gameObject));
            // The 0.6 s delay lets the 0.3 s straightening rotation finish before the bottle
            // slides out.
            iTween.MoveTo(ItemsToDrag[1], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.5f, "delay",0.6f, "easeType", iTween.EaseType.easeInOutQuad,
                "oncomplete", "MovePopupMainCategory_ThirdTime", "oncompletetarget", gameObject));
            SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
            CheckImages[1].SetActive(true);
            GameManager.instance.circles = true;
        }

        #endregion

        #region Item7_GelButton_FadeInOneGelPatch

        if (GameManager.instance.gel1 && GameManager.instance.FadeGel1 == false)
        {
            // The int counter takes 0 and 1 before it passes 1.2, so the body runs twice per patch.
            // The shared count field is added to alpha each time, so the patch done first gets
            // +1 and +2, the second +3 and +4; Color keeps the value as it is, so alpha ends above 1.
            for (int i = 0; i < 1.2f; i++)
            {
                count += 1;
                GameObject.Find("gelPatch1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("gelPatch1").GetComponent<tk2dSprite>().color.a + count);
            }

            // Latching here stops the patch from brightening again on later frames while gel1
            // stays true.
            GameManager.instance.FadeGel1 = true;
        }

        if (GameManager.instance.gel2 && GameManager.instance.FadeGel2 == false)
        {

            for (int i = 0; i < 1.2f; i++)
            {
                count += 1;
                GameObject.Find("gelPatch2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("gelPatch2").GetComponent<tk2dSprite>().color.a + count);
            }
            GameManager.instance.FadeGel2 = true;
        }

        #endregion

        #region Item7_GelButton_MoveGelOutsideScene_GelHandAdded

        // Runs once after both patches have faded: the gel is made inert and slides out after a
        // 0.6 s delay, then the hand appears.
        if (GameManager.instance.FadeGel1 && GameManager.instance.FadeGel2 && GameManager.instance.moveGelOutsideScene == false)
        {
            CheckImages[5].SetActive(true);
            // Destroy takes effect at the end of the frame, so the collider is switched off first
            // to stop it responding during this frame.
            ItemsToDrag[7].GetComponent<BoxCollider>().enabled = false;
            Destroy(ItemsToDrag[7].GetComponent<Drag>());
            Destroy(ItemsToDrag[7].GetComponent<BoxCollider>());
            iTween.RotateTo(ItemsToDrag[7], iTween.Hash("z", 0f, "time", 0.3f, "easeType", iTween.EaseType.easeInOutQuad, "oncomplete", "", "oncompletetarget", gameObject));
            iTween.MoveTo(ItemsToDrag[7], iTween.Hash("position", new Vector3(-8f, -0.2f, 0), "time", 0.5f, "delay", 0.6f, "easeType", iTween.EaseType.easeInOutQuad,
                "oncomplete", "SetActiveHandImage", "oncompletetarget", gameObject));
            GameManager.instance.moveGelOutsideScene = true;
        }

        #endregion


    }
}
