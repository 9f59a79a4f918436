// Stand-in for the iTween animation plug-in: Hash, MoveBy and RotateBy with the amount "x"
// (RotateBy in whole turns), "time", "delay", "easeType" and "loopType", played on the frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool rotate;
    float amount, time, delay, elapsed, done;
    string easeType, loopType;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args) => Launch(target, args, false);
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, true);

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        var tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.amount = Number(args, "x", 0);
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        tween.easeType = args["easeType"] as string;
        tween.loopType = args["loopType"] as string;
    }

    static float Number(Hashtable args, string key, float defaultValue) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : defaultValue;

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Max(0, elapsed - delay) / time, cycle = (float)Math.Floor(t), part = t - cycle;
        if (loopType == "loop") t = part;
        else if (loopType == "pingPong") t = cycle % 2 == 0 ? part : 1 - part;
        else t = Math.Min(t, 1);
        // The object always stands at its start plus the eased part of the amount.
        float eased = Ease(t), step = amount * (eased - done);
        done = eased;
        if (rotate) transform.Rotate(step * 360, 0, 0);
        else transform.Translate(new Vector3(step, 0, 0));
        if (loopType != "loop" && loopType != "pingPong" && t >= 1) enabled = false;
    }

    float Ease(float t)
    {
        if (easeType == "easeInOutExpo")
            return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, 10 - 20 * t)) / 2;
        if (easeType == "easeInOutBack")
        {
            const float s = 1.70158f * 1.525f;
            float u = 2 * t;
            return u < 1 ? u * u * ((s + 1) * u - s) / 2 : ((u - 2) * (u - 2) * ((s + 1) * (u - 2) + s) + 2) / 2;
        }
        // A missing or other ease type runs linear here, unlike iTween, whose default ease is
        // easeOutExpo.
        return t;
    }
}
