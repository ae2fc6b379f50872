// Stand-in for the 2D Toolkit sprite plug-in (plain stand-in: nothing is drawn). Sprites keep the
// id, colour and sorting order the game gives them; animators time their clip; buttons send their
// message when their object is clicked.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public string[] spriteNames;

    public tk2dSpriteCollectionData(params string[] spriteNames) { this.spriteNames = spriteNames; }

    // The sprite's index in the collection, or -1 when it holds no sprite of that name.
    public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection { get; set; }
    public int spriteId { get; private set; }
    public Color color = Color.white;
    public int SortingOrder { get; set; }

    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dSpriteAnimationClip
{
    public string name;
    public float fps = 30;
    public int frames = 1;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    // Without a clip the animator plays on and never completes.
    public tk2dSpriteAnimationClip clip;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    float played;

    public bool Playing { get; private set; }

    public void Play()
    {
        Playing = true;
        played = 0;
    }

    public void Stop() { Playing = false; }

    void Update()
    {
        if (!Playing || clip == null) return;
        played += Time.deltaTime;
        if (played + 1e-4f < clip.frames / clip.fps) return;
        Playing = false;
        if (AnimationCompleted != null) AnimationCompleted(this, clip);
    }
}

// Sends messageName (with messageParameter, when the handler takes one) to targetObject when its
// object is clicked while the button is enabled.
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    public object messageParameter;

    void OnMouseDown()
    {
        if (messageParameter == null) targetObject.SendMessage(messageName);
        else targetObject.SendMessage(messageName, messageParameter);
    }
}
