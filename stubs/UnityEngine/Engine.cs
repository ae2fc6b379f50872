// Stand-in only, the host's side of the engine stand-in: the host (the example or a test) creates
// a scene's objects, then drives frames, mouse presses, drags and releases, and application focus
// through this class. One frame is 1/60 s of game time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float FrameTime = 1f / 60f;
        internal static long frame;
        internal static double now { get { return frame / 60.0; } }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> nextFrame = new List<Action>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static GameObject pressed;
        // Lets a stand-in with state of its own start clean too.
        internal static event Action resetting;

        internal class Pending
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        // Runs an answer of an outside service (an ad network, the store) on the next frame.
        internal static void Later(Action action) { nextFrame.Add(action); }

        static IEnumerable<MonoBehaviour> Live(GameObject go)
        {
            return go.components.OfType<MonoBehaviour>().Where(mb => mb.enabled && !mb.destroyed).ToArray();
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(Live).ToArray();
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Run(float seconds) { Step((int)Math.Round(seconds * 60)); }

        static void Frame()
        {
            frame++;
            Action[] answers = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action answer in answers) answer();
            foreach (MonoBehaviour mb in Running()) if (!mb.started && mb.gameObject.activeInHierarchy) mb.RunStart();
            if (Hit(pressed)) foreach (MonoBehaviour mb in Live(pressed)) mb.Send("OnMouseDrag");
            foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) mb.Send("Update");
            foreach (Pending p in invokes.Where(p => p.due <= now + 1e-9).ToArray())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) p.owner.Send(p.method);
            }
            foreach (Coroutine c in coroutines.ToArray()) if (!c.done && c.ready()) c.Advance();
            coroutines.RemoveAll(c => c.done);
            // Contacts are checked after Update and coroutines, and two enabled BoxColliders are
            // enough, while Unity runs physics before Update and sends OnCollisionEnter only when
            // a Rigidbody is involved.
            Collide();
            EndOfFrame();
        }

        static Vector3 Extent(BoxCollider b)
        {
            Vector3 s = b.transform.localScale;
            return new Vector3(Math.Abs(b.size.x * s.x) / 2, Math.Abs(b.size.y * s.y) / 2, 0);
        }

        // Boxes are compared on the sprite plane (x and y).
        static void Collide()
        {
            BoxCollider[] boxes = objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<BoxCollider>().Where(b => b.enabled && !b.destroyed)).ToArray();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject) continue;
                    Vector3 d = a.transform.position + a.center - b.transform.position - b.center;
                    Vector3 ea = Extent(a), eb = Extent(b);
                    if (Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y) now.Add((a, b));
                }
            foreach ((BoxCollider a, BoxCollider b) in now.Where(p => !touching.Contains(p)))
            {
                foreach (MonoBehaviour mb in Live(a.gameObject)) mb.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                foreach (MonoBehaviour mb in Live(b.gameObject)) mb.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
            }
            touching = now;
        }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) DestroyNow(go, true);
                else if (o is Component c && !c.destroyed) DestroyNow(c, true);
            }
            if (SceneManager.pending < 0) return;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray()) DestroyNow(go, true);
            SceneManager.active = SceneManager.pending;
            SceneManager.pending = -1;
            SceneManager.Loaded();
        }

        static void DestroyNow(Component c, bool tell)
        {
            // Only OnDisable is sent; Unity would also call OnDestroy on each destroyed
            // MonoBehaviour.
            if (tell && c is MonoBehaviour mb && mb.enabled && mb.awoken && c.gameObject.activeInHierarchy) mb.Send("OnDisable");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static void DestroyNow(GameObject go, bool tell)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject, tell);
            foreach (Component c in go.components.ToArray()) DestroyNow(c, tell);
            go.transform.parent = null;
            go.destroyed = true;
            objects.Remove(go);
        }

        static bool Hit(GameObject go)
        {
            return go != null && go.activeInHierarchy && go.components.OfType<BoxCollider>().Any(b => b.enabled && !b.destroyed);
        }

        // Presses the mouse over the object: the cursor moves to its screen point, and the object
        // gets OnMouseDown, then OnMouseDrag every frame until Release.
        public static void Press(GameObject go)
        {
            Camera cam = Camera.main;
            // The mouse position here is the world offset from the camera, not a pixel position as
            // Unity's Input.mousePosition gives.
            Vector3 p = go.transform.position - (cam != null ? cam.transform.position : new Vector3());
            Input.mousePosition = new Vector3(p.x, p.y, 0);
            pressed = go;
            // OnMouseDown is sent at once, outside any frame, whereas Unity sends mouse events
            // during a frame's input step.
            if (Hit(go)) foreach (MonoBehaviour mb in Live(go)) mb.Send("OnMouseDown");
        }

        public static void MoveMouse(Vector3 screenPoint) { Input.mousePosition = screenPoint; }

        public static void Release()
        {
            GameObject go = pressed;
            pressed = null;
            if (Hit(go)) foreach (MonoBehaviour mb in Live(go)) mb.Send("OnMouseUp");
        }

        public static void Click(GameObject go)
        {
            Press(go);
            Release();
        }

        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour mb in Running()) mb.Send("OnApplicationFocus", focus);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go, true);
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            nextFrame.Clear();
            touching.Clear();
            pressed = null;
            frame = 0;
            Input.mousePosition = new Vector3();
            Cursor.visible = true;
            SceneManager.Clear();
            PlayerPrefs.DeleteAll();
            Debug.messages.Clear();
            Application.openedURL = null;
            Application.identifier = "";
            resetting?.Invoke();
        }
    }
}
