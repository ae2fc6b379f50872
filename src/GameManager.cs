/*
 * Holds game-wide state as statics and keeps the unlock and ad-removal flags in PlayerPrefs. The
 * first instance to wake becomes the shared instance and survives scene loads. On a fresh install
 * it sets both flags to 0 and unlocks a starter set of high-heels items. Per-item unlocks use keys
 * of the form Item_1_<mainCat>_<subCat> holding 1; unlockedItem writes them and isItemUnlocked
 * reads them. The enums name scenes and shoe parts, and the public bools hold spa-scene item flags
 * with no logic here.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GameScenes
    {
        none,
        highHeelsDecore,
        mainmenu,
        selction,
        spa,
        gameover
    };

    public enum TweenAnimations
    {
        none,
        popupEnterScreen,
        popupOffScreen
    };

    public enum GameObjectVisibility
    {
        none,
        invisible,
        slightlyVisible,
        visible,
        lowVisible
    };

    public static GameManager instance;
    public static int kHighHeelsDecoreMainCategories = 6 ; //Sandal, Heel, Sandal Base, Accessories, Decoration, Texture, 
    public static int kHighHeelsDecoreSubCategories  = 6 ;

    public static int kHighHeelsMainCategories = 6; //Sandal, Heel, Sandal Base, Accessories, Decoration, Texture, 
    public static int kHighHeelsSubCategories = 6;

    /// <summary>
    /// Static scratch value overwritten on every isItemUnlocked call; isAllItemsUnlocked and
    /// isAdsRemoved declare locals of the same name that hide it.
    /// </summary>
    private static int unlocked = 0;

    private static string unlockAllKey = "unlockAll";
    private static string removeAdsKey = "removeAds";
    private static string isFirstTime = "Launched";
    private static bool debugMode = false;
    public static bool isMute;


    //============= Item Selection ==================
    public enum HighHeelsDecoreCategory
    {
        sandal = 1,
        heel = 2,
        sandalBase = 3,
        heelAcceessorie = 4,
        heelDecore = 5,
        heelDesign = 6
    };

    public enum Sandal
    {
        sandal1 = 1,
        sandal2 = 2,
        sandal3 = 3,
        sandal4 = 4,
        sandal5 = 5,
        sandal6 = 6
    };

    public enum Heel
    {
        heel1 = 1,
        heel2 = 2,
        heel3 = 3,
        heel4 = 4,
        heel5 = 5,
        heel6 = 6
    };

    public enum SandalBase
    {
        sandalBase1 = 1,
        sandalBase2 = 2,
        sandalBase3 = 3,
        sandalBase4 = 4,
        sandalBase5 = 5,
        sandalBase6 = 6
    };

    public enum HeelAcceessorie
    {
        heelAcceessorie1 = 1,
        heelAcceessorie2 = 2,
        heelAcceessorie3 = 3,
        heelAcceessorie4 = 4,
        heelAcceessorie5 = 5,
        heelAcceessorie6 = 6

    };

    public enum HeelDecore
    {
        heelDecore1 = 1,
        heelDecore2 = 2,
        heelDecore3 = 3,
        heelDecore4 = 4,
        heelDecore5 = 5,
        heelDecore6 = 6

    };

    public enum HeelDesign
    {
        heelDesign1 = 1,
        heelDesign2 = 2,
        heelDesign3 = 3,
        heelDesign4 = 4,
        heelDesign5 = 5,
        heelDesign6 = 6

    };

    /// <summary>
    /// Static, so the current scene survives scene loads; GameOver.Start sets it to gameover.
    /// </summary>
    public static GameScenes currentScene = GameScenes.none;
	public static GameScenes previousScene = GameScenes.none;

    public static HighHeelsDecoreCategory currentHighHeelsDecoreCategory = HighHeelsDecoreCategory.sandal;
    public static Sandal currentSandalType = Sandal.sandal1;
    public static Heel currentHeelType = Heel.heel1;
    public static SandalBase currentSandalBaseType = SandalBase.sandalBase1;
    public static HeelAcceessorie currentHeelAcceessorieType = HeelAcceessorie.heelAcceessorie1;
    public static HeelDecore currentHeelDecoreType = HeelDecore.heelDecore1;
    public static HeelDesign currentHeelDesignType = HeelDesign.heelDesign1;

    //Spa scene items
    public bool item1_IsActive;
    public bool item2SubCat_IsActive;
    public bool footNail1, footNail2, footNail3, footNail4, footNail5;
    public bool currentNail;
    public bool circle1, circle2, circles;
    public bool footBrush;
    public bool shower;
    public bool towel;
    public bool gel1, gel2;
    public bool razer;
    public bool FadeGel1, FadeGel2, coffee, salt;
    public bool AeloveraMixing1, AeloveraMixing2, AeloveraMixing3, AeloveraMixing4;
    public bool shower2, shower1;
    public bool towel1, towel2;
    public bool moveGelOutsideScene;

    public bool SpaMakeover_ModeSelection;
    public bool HighHeelsDecoration_ModeSelection;

    public bool HoneyMixing_Item1;
    public bool HoneyMixing_Item2;
    public bool HoneyMixing_Item3;
    public bool HoneyMixing_Item3_1;

    public bool handDragging;

    void Awake()
    {
        // A later copy returns here without becoming instance or calling DontDestroyOnLoad, so the
        // first instance stays in use.
        if (instance)
            return;

        instance = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only on first launch
        // or after prefs are cleared.
        if (PlayerPrefs.GetInt(isFirstTime) == 0)
        {
            PlayerPrefs.SetInt(isFirstTime, 1);
            // debugMode is false as declared, so both purchase flags start at 0.
            if (debugMode)
            {
                PlayerPrefs.SetInt(unlockAllKey, 1);
                PlayerPrefs.SetInt(removeAdsKey, 1);
            }
            else
            {
                PlayerPrefs.SetInt(unlockAllKey, 0);
                PlayerPrefs.SetInt(removeAdsKey, 0);
            }

            //Unlock When first time app is installed
            //Item_1_1_1 to Item_1_6_3
            for (int groupNum = 1; groupNum <= 3; groupNum++) //Set 18 items unlock first time
            {
                int maxHairStyle = 6;
                for (int hairStyle = 1; hairStyle <= maxHairStyle; hairStyle++)
                {
                    // hairStyle goes in as mainCat and groupNum as subCat, so the loops write 18
                    // keys from Item_1_1_1 to Item_1_6_3; for example, hairStyle 4 with groupNum 2
                    // gives Item_1_4_2.
                    instance.unlockedItem(GameScenes.highHeelsDecore, hairStyle, groupNum);
                }
            }
        }

        PlayerPrefs.Save();

        // Keeps this object, and with it its instance fields, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public bool isAllItemsUnlocked()
    {
        // Any nonzero value counts as unlocked; a missing key reads 0 and gives false.
        int unlocked = PlayerPrefs.GetInt(unlockAllKey);

        if (unlocked == 0)
            return false;
        else
            return true;
    }

    public void UnlockAllItems()
    {
        PlayerPrefs.SetInt(unlockAllKey, 1);
        PlayerPrefs.Save();
    }

    public bool isAdsRemoved()
    {
        // Same rule as isAllItemsUnlocked, read from removeAdsKey.
        int unlocked = PlayerPrefs.GetInt(removeAdsKey);

        if (unlocked == 0)
            return false;
        else
            return true;
    }

    public void RemoveAllAds()
    {
        PlayerPrefs.SetInt(removeAdsKey, 1);
        PlayerPrefs.Save();
    }

    public bool isItemUnlocked(GameScenes sceneNum, int mainCat, int subCat)
    {
        // Reset first so any scene other than highHeelsDecore reports locked instead of a value
        // left by an earlier call.
        unlocked = 0;
        switch (sceneNum)
        {
            case GameScenes.highHeelsDecore:
                // The literal 1 is concatenated, not the enum value, so mainCat 2 and subCat 5
                // read Item_1_2_5.
                unlocked = PlayerPrefs.GetInt("Item_" + 1 + "_" + mainCat + "_" + subCat);
                break;
        }
        // Only exactly 1 counts; a missing key reads 0.
        if (unlocked== 1)
        {
           return true;
        }
        return false;
    }

    public void unlockedItem(GameScenes sceneNum, int mainCat, int subCat)
    {
        switch (sceneNum)
        {
            case GameScenes.highHeelsDecore:
                // Same key format as isItemUnlocked; because each call saves, the first-launch
                // loop saves 18 times, and other scenes write nothing.
                PlayerPrefs.SetInt("Item_" + 1 + "_" + mainCat + "_" + subCat, 1);
                PlayerPrefs.Save();
                break;
        }
    }


    public static void muteSounds()
    {
        // Only sets the static flag; nothing here silences audio directly.
        isMute = true;
    }
    public static void unMuteSounds()
    {
        isMute = false;
    }

}
