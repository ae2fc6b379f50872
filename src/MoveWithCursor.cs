/*
 * Moves this object to the mouse's world position every frame and publishes it through a static
 * field.
 */
using UnityEngine;

public class MoveWithCursor : MonoBehaviour {
    public Vector2 offset;
    
    Vector3 mousePosition;
    public static GameObject moveWithCursor; 
	// Use this for initialization
	void Start () {
        moveWithCursor = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {

        SyncWithCursor();
	}


    void SyncWithCursor()
    {
         mousePosition = Input.mousePosition;
         mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        // Lerp with t = 1 returns the target itself, and the Vector2 result sets z to 0.
        transform.position = Vector2.Lerp(transform.position, mousePosition, 1);
    }

}
