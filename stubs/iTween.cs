// Stand-in for iTween, the tweening library: a small working replacement with only the calls the
// game makes, own code written from those calls. Each tween is an iTween component that advances
// in its Update with linear easing, sends its callbacks by SendMessage and removes itself.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens ease linearly and ignore any easetype, where iTween defaults to easeOutExpo. ValueTo here
/// interpolates only Colors, where iTween also takes floats, vectors and rects.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    string type;
    Hashtable args;
    float time;
    float delay;
    LoopType loopType;
    float elapsed;
    bool running;
    object from;
    object to;
    MeshRenderer meshRenderer;
    AudioSource audioSource;

    // Keys match whatever their case.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Nothing needs warming up here.
    public static void Init(GameObject target)
    {
    }

    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
    public static void AudioTo(GameObject target, Hashtable args) { Launch(target, "audio", args); }

    static void Launch(GameObject target, string type, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.loopType = args.Contains("looptype") ? (LoopType)args["looptype"] : LoopType.none;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!running) begin();
        float t = time > 0f ? (elapsed - delay) / time : 1f;
        if (loopType == LoopType.none && t >= 1f)
        {
            apply(1f);
            Destroy(this);
            send("oncomplete", args["oncompleteparams"]);
            return;
        }
        if (loopType == LoopType.loop) t %= 1f;
        if (loopType == LoopType.pingPong)
        {
            t %= 2f;
            if (t > 1f) t = 2f - t;
        }
        apply(t);
    }

    // Takes the start values and stops an older tween of the same kind on this object.
    void begin()
    {
        running = true;
        foreach (iTween other in GetComponents<iTween>())
        {
            if (other != this && other.running && other.type == type && type != "value") Destroy(other);
        }
        switch (type)
        {
            case "value":
                from = args["from"];
                to = args["to"];
                break;
            case "move":
                from = transform.position;
                to = args["position"];
                break;
            case "scale":
                from = transform.localScale;
                to = args["scale"];
                break;
            case "color":
                meshRenderer = GetComponent<MeshRenderer>();
                from = meshRenderer.material.color;
                to = args["color"];
                break;
            case "audio":
                audioSource = args["audiosource"] as AudioSource ?? audio;
                from = audioSource.volume;
                to = Convert.ToSingle(args["volume"]);
                break;
        }
    }

    void apply(float t)
    {
        switch (type)
        {
            case "value":
                send("onupdate", Color.Lerp((Color)from, (Color)to, t));
                break;
            case "move":
                transform.position = Vector3.Lerp((Vector3)from, (Vector3)to, t);
                break;
            case "scale":
                transform.localScale = Vector3.Lerp((Vector3)from, (Vector3)to, t);
                break;
            case "color":
                meshRenderer.material.color = Color.Lerp((Color)from, (Color)to, t);
                break;
            case "audio":
                audioSource.volume = Mathf.Lerp((float)from, (float)to, t);
                break;
        }
    }

    void send(string key, object value)
    {
        if (!args.Contains(key)) return;
        GameObject target = args[key + "target"] as GameObject ?? gameObject;
        target.SendMessage((string)args[key], value);
    }
}
