// Stand-in for the screenshot-to-album plug-in (device: plain stand-in). There is no renderer or
// photo album here: a capture reports success through the listener's onSuccess event.
using System;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
    public void CaptureAndSaveToAlbum()
    {
        CaptureAndSaveEventListener.Succeed("Screenshot saved to the album");
    }
}

public static class CaptureAndSaveEventListener
{
    public static event Action<string> onError;
    public static event Action<string> onSuccess;

    internal static void Succeed(string message) { onSuccess?.Invoke(message); }
}
