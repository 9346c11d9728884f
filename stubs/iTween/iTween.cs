// Stand-in for iTween (iTween tween script, not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
    /// <summary>
    /// Only these four ease types exist in this stub, unlike iTween, which offers many more; any
    /// other name given as a string makes Enum.Parse throw here.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeOutCubic,
        easeInOutCubic,
        easeOutExpo
    }

    private enum Kind
    {
        Move,
        Scale
    }

    /// <summary>
    /// Tweens live in one static list that Engine.FrameTick drives and Engine.Resetting clears,
    /// unlike iTween, which adds a tween component to each target object.
    /// </summary>
    private static readonly List<Motion> motions = new List<Motion>();
    private static bool hooked;

    /// <summary>
    /// A trailing unpaired argument is dropped silently in this stub, whereas iTween logs an error
    /// and returns null when the argument count is odd.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        object position = args[iTweenKey.MoveTo.position];
        Vector3 end = position is Transform ? ((Transform) position).position : (Vector3) position;
        var motion = new Motion
        {
            target = target,
            kind = Kind.Move,
            time = Number(args, "time", 1),
            speed = Number(args, iTweenKey.MoveTo.speed, 0),
            ease = args.ContainsKey(iTweenKey.MoveTo.easetype) ? ToEase(args[iTweenKey.MoveTo.easetype]) : EaseType.easeOutExpo,
            end = end,
            get = () => target.transform.position,
            set = v => target.transform.position = v,
            onComplete = args[iTweenKey.MoveTo.oncomplete] as string,
            onCompleteTarget = args[iTweenKey.MoveTo.oncompletetarget] as GameObject ?? target
        };
        Launch(motion);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time, EaseType easeType)
    {
        ScaleTo(time, target, scale, 0, easeType);
    }

    public static void ScaleTo(float time, GameObject target, Vector3 scale, float delay, EaseType easeType)
    {
        Launch(new Motion
        {
            target = target,
            kind = Kind.Scale,
            delay = delay,
            time = time,
            ease = easeType,
            end = scale,
            get = () => target.transform.localScale,
            set = v => target.transform.localScale = v
        });
    }

    public static void Stop(GameObject target)
    {
        motions.RemoveAll(m => ReferenceEquals(m.target, target));
    }

    private static void Launch(Motion motion)
    {
        if (!hooked)
        {
            hooked = true;
            Engine.FrameTick += Tick;
            Engine.Resetting += motions.Clear;
        }
        motions.RemoveAll(m => ReferenceEquals(m.target, motion.target) && m.kind == motion.kind);
        motions.Add(motion);
    }

    private static void Tick()
    {
        foreach (Motion m in motions.ToArray())
        {
            if (!motions.Contains(m))
            {
                continue;
            }
            if (m.target == null)
            {
                motions.Remove(m);
                continue;
            }
            if (!m.target.activeInHierarchy)
            {
                continue;
            }
            if (m.Advance(Time.deltaTime))
            {
                motions.Remove(m);
                if (m.onComplete != null && m.onCompleteTarget != null)
                {
                    m.onCompleteTarget.SendMessage(m.onComplete);
                }
            }
        }
    }

    private static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private static EaseType ToEase(object value)
    {
        return value is EaseType ? (EaseType) value : (EaseType) Enum.Parse(typeof(EaseType), value.ToString(), true);
    }

    private static float Evaluate(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeOutCubic:
                t -= 1;
                return t * t * t + 1;
            case EaseType.easeInOutCubic:
                t *= 2;
                if (t < 1)
                {
                    return 0.5f * t * t * t;
                }
                t -= 2;
                return 0.5f * (t * t * t + 2);
            case EaseType.easeOutExpo:
                return 1 - (float) Math.Pow(2, -10 * t);
            default:
                return t;
        }
    }

    private class Motion
    {
        public GameObject target;
        public Kind kind;
        public float delay;
        public float time;
        public float speed;
        public EaseType ease;
        public Vector3 end;
        public Func<Vector3> get;
        public Action<Vector3> set;
        public string onComplete;
        public GameObject onCompleteTarget;

        private bool started;
        private float elapsed;
        private Vector3 start;

        public bool Advance(float dt)
        {
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 0)
                {
                    return false;
                }
                dt = -delay;
            }
            if (!started)
            {
                started = true;
                start = get();
                if (speed > 0)
                {
                    time = Vector3.Distance(start, end) / speed;
                }
            }
            elapsed += dt;
            if (elapsed >= time)
            {
                set(end);
                return true;
            }
            set(start + (end - start) * Evaluate(ease, elapsed / time));
            return false;
        }
    }
}
