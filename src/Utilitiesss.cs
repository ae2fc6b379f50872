/*
 * Converts the current mouse position to world space with the main camera.
 */
using UnityEngine;

public static class Utilitiesss {
    public static Vector3 SyncWithCursor()
    {
        Vector3 mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        return mousePosition;
    }
}
