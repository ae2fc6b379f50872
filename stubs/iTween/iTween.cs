// Small working replacement for the iTween tweening library, written from the game's calls.
// A running tween is an iTween component on the tweened object; it moves, scales or turns the
// object over game time and sends its onstart and oncomplete messages by SendMessage.
// Every ease type runs linear; the end value is exact.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInOutQuad, easeOutSine, easeInElastic, easeInBack }
    public enum LoopType { none, loop, pingPong }
    enum Kind { Move, Scale, Rotate }

    Kind kind;
    Hashtable args;
    bool moveFrom, local, running, stopped;
    Vector3 from, to;
    float time, delay, elapsed;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // This stub drops an odd last argument silently, while iTween's Hash logs an error and
        // returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToArray()) tween.End();
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, bool moveFrom)
    {
        foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray()) old.End();
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.moveFrom = moveFrom;
        tween.local = args["islocal"] is bool isLocal && isLocal;
        tween.delay = Number("delay", 0);
        tween.loop = args["looptype"] is LoopType loopType ? loopType : LoopType.none;
        if (tween.delay <= 0) tween.Begin();

        float Number(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }
    }

    Vector3 Get()
    {
        if (kind == Kind.Scale) return transform.localScale;
        if (kind == Kind.Rotate) return transform.rotation.eulerAngles;
        return local ? transform.localPosition : transform.position;
    }

    void Set(Vector3 value)
    {
        if (kind == Kind.Scale) transform.localScale = value;
        else if (kind == Kind.Rotate) transform.rotation = Quaternion.Euler(value);
        else if (local) transform.localPosition = value;
        else transform.position = value;
    }

    // The goal: the whole vector, or x, y and z alone with the other axes kept.
    Vector3 Goal(Vector3 current)
    {
        string whole = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation";
        // This stub reads only a Vector3 as the whole goal, while iTween also accepts a Transform
        // here; a Transform falls through to the x, y and z keys.
        if (args[whole] is Vector3 v) return v;
        if (args.Contains("x")) current.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) current.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) current.z = Convert.ToSingle(args["z"]);
        return current;
    }

    void Begin()
    {
        running = true;
        Vector3 current = Get();
        Vector3 goal = Goal(current);
        if (moveFrom) { from = goal; to = current; Set(goal); }
        else { from = current; to = goal; }
        time = args.Contains("speed") ? (to - from).magnitude / Convert.ToSingle(args["speed"])
            : args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        elapsed = 0;
        Message("onstart");
        if (time <= 0 && !stopped) { Set(to); Complete(); }
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Time.deltaTime;
        if (!running)
        {
            if (elapsed + 1e-4f >= delay) Begin();
            return;
        }
        if (elapsed < time - 1e-4f) { Set(Vector3.Lerp(from, to, elapsed / time)); return; }
        Set(to);
        if (loop == LoopType.none) { Complete(); return; }
        elapsed = 0;
        if (loop == LoopType.pingPong) { Vector3 back = from; from = to; to = back; }
    }

    void End()
    {
        stopped = true;
        Destroy(this);
    }

    void Complete()
    {
        End();
        Message("oncomplete");
    }

    void Message(string key)
    {
        string method = args[key] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject target = args[key + "target"] as GameObject;
        (target ?? gameObject).SendMessage(method);
    }
}
