/*
 * Shows one randomly chosen icon from Server.instance parameters on a sprite renderer and opens
 * its link when this object is clicked. On Start, CurrentScene loads the icons. Each of six
 * show_icon_N flags that reads as true gives its inspector entry the link from icon_N_link and
 * adds that entry to finalIconList. One entry is then picked at random, and each click opens the
 * current link and picks again. Nothing is shown while the server has no data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RotatingIconsManager : MonoBehaviour
{
    public SpriteRenderer rotatingIcon;
    /// <summary>
    /// Holds the link of the icon now on screen and stays null until an icon is picked.
    /// </summary>
    string linkToOpen;
    [Serializable]
    public class IconLinks
    {
        public Sprite icon;
        public string link;
    }

    /// <summary>
    /// Entries 0 to 5 are used directly for icons 1 to 6, so a true flag beyond the list's length
    /// throws.
    /// </summary>
    public List<IconLinks> iconList;

    /// <summary>
    /// Holds only the entries whose server flag is true, in icon order.
    /// </summary>
    List<IconLinks> finalIconList = new List<IconLinks>();

    void Start()
    {
        Debug.Log("tester2 - in Load Icon");
        CurrentScene();
    }
    public void CurrentScene()
    {
        Server_OnDataRecived();
        switch (GameManager.currentScene)
        {
            case GameManager.GameScenes.mainmenu:
                Debug.Log("tester3 - in Load Icon");
            break;
            case GameManager.GameScenes.gameover:
            Debug.Log("tester4 ***** gameover ");
            break;
        }
    }

    void Server_OnDataRecived()
    {
        Load_RotaingIcons();
    }

    void Load_RotaingIcons()
    {
        Debug.Log("Dev - in Load Icon");
        if (!Server.instance.HasServerData)
            return;
        Debug.Log("Dev - in Load Icon - Server did not return");
        // Convert.ToBoolean accepts only "True" or "False" (any case, trimmed) and throws
        // FormatException on any other text.
        if (Convert.ToBoolean(Server.instance.ServerObject["parameters"]["show_icon_1"].ToString()))
        {
            iconList[0].link = Server.instance.ServerObject["parameters"]["icon_1_link"].ToString();
            finalIconList.Add(iconList[0]);
        }
        if (Convert.ToBoolean(Server.instance.ServerObject["parameters"]["show_icon_2"].ToString()))
        {
            iconList[1].link = Server.instance.ServerObject["parameters"]["icon_2_link"].ToString();
            finalIconList.Add(iconList[1]);
        }
        if (Convert.ToBoolean(Server.instance.ServerObject["parameters"]["show_icon_3"].ToString()))
        {
            iconList[2].link = Server.instance.ServerObject["parameters"]["icon_3_link"].ToString();
            finalIconList.Add(iconList[2]);
        }
        if (Convert.ToBoolean(Server.instance.ServerObject["parameters"]["show_icon_4"].ToString()))
        {
            iconList[3].link = Server.instance.ServerObject["parameters"]["icon_4_link"].ToString();
            finalIconList.Add(iconList[3]);
        }
        if (Convert.ToBoolean(Server.instance.ServerObject["parameters"]["show_icon_5"].ToString()))
        {
            iconList[4].link = Server.instance.ServerObject["parameters"]["icon_5_link"].ToString();
            finalIconList.Add(iconList[4]);
        }
        if (Convert.ToBoolean(Server.instance.ServerObject["parameters"]["show_icon_6"].ToString()))
        {
            iconList[5].link = Server.instance.ServerObject["parameters"]["icon_6_link"].ToString();
            finalIconList.Add(iconList[5]);
        } 
        ShowRotatingIcons_Randomly();
    }

    public void ShowRotatingIcons_Randomly()
    {
        Debug.Log("Dev - In ShowRandom Icon");
        if (!Server.instance.HasServerData)
        {
            Debug.Log("Dev - Server Return in ShowRandom Icon");
            return;
        }
        if (finalIconList.Count == 0)
        {
            Debug.Log("Dev - Icons counts are 0");
            return;
        }

        Debug.Log(finalIconList.Count);
        // The integer overload excludes the upper bound, so with 3 entries rand is 0, 1 or 2.
        int rand = UnityEngine.Random.Range(0, finalIconList.Count);
        rotatingIcon.sprite = finalIconList[rand].icon;
        linkToOpen = finalIconList[rand].link;
        rotatingIcon.transform.gameObject.SetActive(true);
        Debug.Log("Dev - Rotating Icon is Active");
    }
    public void OnMouseDown()
    {
        // The link opens before a new icon is picked, so a click follows the icon that was on
        // screen.
        Application.OpenURL(linkToOpen);
        ShowRotatingIcons_Randomly();
    }
}
