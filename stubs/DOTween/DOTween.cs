// Stand-in for DOTween (DG.Tweening): the tweens, sequences and shortcuts the game's scripts use.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void DOSetter<T>(T value);

    public enum Ease
    {
        Linear,
        InOutSine
    }

    public enum PathType
    {
        Linear,
        CatmullRom
    }

    public enum PathMode
    {
        Ignore,
        Full3D,
        TopDown2D,
        Sidescroller2D
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return TweenRunner.Register(new Sequence());
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return TweenRunner.Register(new FloatTweener(setter, startValue, endValue, duration));
        }
    }

    public abstract class Tween
    {
        internal bool autoKill = true;
        internal bool paused;
        internal bool completed;
        internal bool killed;
        /// <summary>
        /// Tweens here start with Linear easing, whereas DOTween's default ease is OutQuad unless
        /// changed.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal float lookAhead = -1f;
        internal Sequence parent;
        internal TweenRunner runner;

        internal Tween()
        {
        }

        internal bool IsDone
        {
            get { return killed || completed; }
        }

        public bool IsPlaying()
        {
            return !killed && !completed && !paused;
        }

        public void TogglePause()
        {
            if (!killed)
            {
                paused = !paused;
            }
        }

        /// <summary>
        /// DOTween refuses to control a tween once it sits in a Sequence. This stub kills,
        /// completes or pauses a nested tween directly; its Sequence then skips a killed or
        /// completed one and stalls on a paused one.
        /// </summary>
        public void Kill(bool complete = false)
        {
            if (killed)
            {
                return;
            }
            try
            {
                if (complete)
                {
                    Complete();
                }
            }
            finally
            {
                killed = true;
                OnKill();
            }
        }

        // Advances by dt seconds and returns the time left over once the tween is done.
        internal abstract float Advance(float dt);

        internal abstract void Complete();

        internal virtual void OnKill()
        {
        }
    }

    public class Tweener : Tween
    {
        private readonly float duration;
        private float elapsed;
        private bool started;

        internal Tweener(float duration)
        {
            this.duration = Mathf.Max(0f, duration);
        }

        internal virtual bool TargetAlive()
        {
            return true;
        }

        internal virtual void Apply(float eased)
        {
        }

        internal virtual void ApplyEnd()
        {
        }

        internal override float Advance(float dt)
        {
            if (IsDone)
            {
                return dt;
            }
            if (!TargetAlive())
            {
                Kill();
                return dt;
            }
            if (paused)
            {
                return 0f;
            }
            if (dt <= 0f && started)
            {
                return 0f;
            }
            started = true;
            elapsed += dt;
            if (elapsed < duration)
            {
                Apply(Evaluate(ease, elapsed / duration));
                return 0f;
            }
            float leftover = elapsed - duration;
            elapsed = duration;
            completed = true;
            try
            {
                ApplyEnd();
            }
            finally
            {
                if (autoKill)
                {
                    Kill();
                }
            }
            return leftover;
        }

        internal override void Complete()
        {
            if (completed)
            {
                return;
            }
            completed = true;
            elapsed = duration;
            if (TargetAlive())
            {
                ApplyEnd();
            }
        }

        private static float Evaluate(Ease ease, float t)
        {
            t = Mathf.Clamp01(t);
            switch (ease)
            {
                case Ease.InOutSine:
                    return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
                default:
                    return t;
            }
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int index;

        internal Sequence()
        {
        }

        public Sequence Append(Tween t)
        {
            // DOTween locks a Sequence once it starts playing and rejects later appends. This stub
            // accepts a tween at any time until the Sequence is killed, and silently ignores a
            // tween already in another Sequence.
            if (t == null || t == this || killed || t.parent != null)
            {
                return this;
            }
            t.parent = this;
            if (t.runner != null)
            {
                t.runner.Remove(t);
            }
            tweens.Add(t);
            if (!t.IsDone)
            {
                completed = false;
            }
            return this;
        }

        internal override float Advance(float dt)
        {
            if (IsDone)
            {
                return dt;
            }
            if (paused)
            {
                return 0f;
            }
            while (true)
            {
                while (index < tweens.Count && tweens[index].IsDone)
                {
                    index++;
                }
                if (index >= tweens.Count)
                {
                    completed = true;
                    if (autoKill)
                    {
                        Kill();
                    }
                    return dt;
                }
                Tween current = tweens[index];
                dt = current.Advance(dt);
                if (!current.IsDone)
                {
                    return 0f;
                }
            }
        }

        internal override void Complete()
        {
            if (completed)
            {
                return;
            }
            completed = true;
            for (; index < tweens.Count; index++)
            {
                if (!tweens[index].killed)
                {
                    tweens[index].Kill(true);
                }
            }
        }

        internal override void OnKill()
        {
            foreach (Tween t in tweens)
            {
                t.Kill();
            }
        }
    }

    internal sealed class FloatTweener : Tweener
    {
        private readonly DOSetter<float> setter;
        private readonly float start;
        private readonly float end;

        internal FloatTweener(DOSetter<float> setter, float start, float end, float duration) : base(duration)
        {
            this.setter = setter;
            this.start = start;
            this.end = end;
        }

        internal override void Apply(float eased)
        {
            if (setter != null)
            {
                setter(start + (end - start) * eased);
            }
        }

        internal override void ApplyEnd()
        {
            if (setter != null)
            {
                setter(end);
            }
        }
    }

    internal sealed class MoveTweener : Tweener
    {
        private readonly Transform target;
        private readonly Vector3 start;
        private readonly Vector3 end;

        internal MoveTweener(Transform target, Vector3 end, float duration) : base(duration)
        {
            this.target = target;
            this.end = end;
            // The start position is taken when the tween is created, whereas DOTween reads a
            // tween's start value when it starts, on its first update.
            start = target == null ? end : target.position;
        }

        internal override bool TargetAlive()
        {
            return target != null;
        }

        internal override void Apply(float eased)
        {
            target.position = start + (end - start) * eased;
        }

        internal override void ApplyEnd()
        {
            target.position = end;
        }
    }

    internal sealed class PathTweener : Tweener
    {
        private readonly Transform target;
        private readonly Vector3[] points;
        private readonly float[] lengths;
        private readonly float total;

        internal PathTweener(Transform target, Vector3[] path, float duration, PathType pathType, int resolution) : base(duration)
        {
            this.target = target;
            points = Sample(path ?? new Vector3[0], pathType, Math.Max(1, resolution));
            lengths = new float[points.Length];
            for (int i = 1; i < points.Length; i++)
            {
                lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
            }
            total = points.Length > 0 ? lengths[points.Length - 1] : 0f;
        }

        internal override bool TargetAlive()
        {
            return target != null;
        }

        internal override void Apply(float eased)
        {
            Place(eased);
        }

        internal override void ApplyEnd()
        {
            Place(1f);
        }

        private void Place(float fraction)
        {
            if (points.Length == 0)
            {
                return;
            }
            Vector3 position = fraction >= 1f ? points[points.Length - 1] : PointAt(fraction);
            target.position = position;
            if (lookAhead >= 0f)
            {
                Vector3 ahead = PointAt(Mathf.Min(1f, fraction + lookAhead));
                Vector3 direction = ahead - position;
                if (direction.magnitude > 1e-6f)
                {
                    target.rotation = Quaternion.LookRotation(direction, Vector3.up);
                }
            }
        }

        private Vector3 PointAt(float fraction)
        {
            int n = points.Length;
            if (n == 1 || total <= 0f)
            {
                return points[0];
            }
            if (fraction >= 1f)
            {
                return points[n - 1];
            }
            float distance = Mathf.Clamp(fraction, 0f, 1f) * total;
            int i = Array.BinarySearch(lengths, distance);
            if (i < 0)
            {
                i = ~i - 1;
            }
            i = Math.Min(Math.Max(i, 0), n - 2);
            float segment = lengths[i + 1] - lengths[i];
            if (segment <= 0f)
            {
                return points[i];
            }
            return Vector3.Lerp(points[i], points[i + 1], (distance - lengths[i]) / segment);
        }

        private static Vector3[] Sample(Vector3[] path, PathType pathType, int resolution)
        {
            if (pathType != PathType.CatmullRom || path.Length < 2)
            {
                return (Vector3[])path.Clone();
            }
            List<Vector3> samples = new List<Vector3>();
            int last = path.Length - 1;
            for (int i = 0; i < last; i++)
            {
                Vector3 p0 = path[Math.Max(i - 1, 0)];
                Vector3 p1 = path[i];
                Vector3 p2 = path[i + 1];
                Vector3 p3 = path[Math.Min(i + 2, last)];
                for (int j = 0; j < resolution; j++)
                {
                    samples.Add(CatmullRom(p0, p1, p2, p3, (float)j / resolution));
                }
            }
            samples.Add(path[last]);
            return samples.ToArray();
        }

        private static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t;
            float t3 = t2 * t;
            return (p1 * 2f
                + (p2 - p0) * t
                + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2
                + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween
        {
            if (t != null)
            {
                t.autoKill = autoKill;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        public static T SetLookAt<T>(this T t, float lookAhead) where T : Tween
        {
            if (t != null)
            {
                t.lookAhead = Mathf.Max(0f, lookAhead);
            }
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// pathMode is ignored here; in DOTween it sets how SetLookAt turns the target along the
        /// path.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            return TweenRunner.Register(new PathTweener(target, path, duration, pathType, resolution));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return TweenRunner.Register(new MoveTweener(target, endValue, duration));
        }
    }

    internal sealed class TweenRunner : MonoBehaviour
    {
        private static TweenRunner instance;
        private readonly List<Tween> tweens = new List<Tween>();

        internal static T Register<T>(T tween) where T : Tween
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            tween.runner = instance;
            instance.tweens.Add(tween);
            return tween;
        }

        internal void Remove(Tween tween)
        {
            tweens.Remove(tween);
            tween.runner = null;
        }

        private void Update()
        {
            float dt = Time.deltaTime;
            Exception first = null;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed || tween.parent != null)
                {
                    continue;
                }
                try
                {
                    tween.Advance(dt);
                }
                catch (Exception e)
                {
                    if (first == null)
                    {
                        first = e;
                    }
                }
            }
            tweens.RemoveAll(t => t.killed || t.parent != null);
            if (first != null)
            {
                ExceptionDispatchInfo.Capture(first).Throw();
            }
        }

        private void OnDestroy()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                tween.Kill();
            }
            tweens.Clear();
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
