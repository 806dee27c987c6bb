// Stand-in for DOTween (DG.Tweening), the tween library the game's scripts use. Tweens advance
// with the engine's frames (Engine.Step): a tween takes its start value at its first frame, which
// is the frame after it was made, and moves linearly to its end value (the ease is not
// applied); a duration of 0 lands at that first frame. The tweens of a Sequence run one after
// another and its callbacks fire at their place. At the end OnComplete then OnKill fire; Kill()
// fires OnKill only; Complete() jumps to the end. A tween whose target was destroyed is killed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InBack, OutBack, OutCirc }
    public enum RotateMode { Fast }

    public abstract class Tween
    {
        internal float m_duration, m_elapsed;
        internal bool m_started, m_completed, m_killed;
        internal int m_frame;
        internal TweenCallback m_onComplete, m_onKill;
        internal UnityEngine.Object m_target;
        internal Sequence m_parent;

        internal Tween()
        {
            m_frame = Time.frameCount;
            DOTween.s_active.Add(this);
        }

        internal bool TargetGone { get { return (object)m_target != null && !m_target; } }

        internal virtual void Startup() { m_started = true; }
        internal abstract void Apply(float elapsed);

        /// <summary>Advances by dt; true when it reached its end.</summary>
        internal bool Advance(float dt)
        {
            if (!m_started) Startup();
            m_elapsed = Math.Min(m_duration, m_elapsed + dt);
            if (m_elapsed >= m_duration - 1e-5f) m_elapsed = m_duration;
            if (!TargetGone) Apply(m_elapsed);
            return Done;
        }

        internal virtual bool Done { get { return m_elapsed >= m_duration; } }

        internal void Finish()
        {
            if (m_completed || m_killed) return;
            m_completed = true;
            Fire(m_onComplete);
            Kill();
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }

        /// <summary>
        /// Real DOTween's Kill takes an optional complete argument that jumps the tween to its end
        /// first; this stub has no such argument and only stops the tween and fires OnKill.
        /// </summary>
        public void Kill()
        {
            if (m_killed) return;
            m_killed = true;
            DOTween.s_active.Remove(this);
            if (this is Sequence s) s.KillNested();
            Fire(m_onKill);
        }

        public void Complete()
        {
            if (m_killed || m_completed) return;
            Advance(float.MaxValue);
            Finish();
        }
    }

    public class Tweener : Tween
    {
        readonly Action m_startup;
        readonly Action<float> m_apply;

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
        {
            m_target = target;
            m_duration = Math.Max(0, duration);
            m_startup = startup;
            m_apply = apply;
        }

        internal override void Startup()
        {
            base.Startup();
            if (!TargetGone) m_startup();
        }

        internal override void Apply(float elapsed) { m_apply(m_duration <= 0 ? 1 : elapsed / m_duration); }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, object>> m_items = new List<KeyValuePair<float, object>>();
        readonly HashSet<object> m_done = new HashSet<object>();

        internal Sequence() { }

        internal override bool Done { get { return m_elapsed >= m_duration && m_done.Count == m_items.Count; } }

        internal void Add(object item, float duration)
        {
            if (item is Tween t)
            {
                t.m_parent = this;
                DOTween.s_active.Remove(t);
            }
            m_items.Add(new KeyValuePair<float, object>(m_duration, item));
            m_duration += duration;
        }

        internal override void Apply(float elapsed)
        {
            foreach (var item in m_items.ToList())
            {
                if (m_killed || item.Key > elapsed + 1e-5f) return;
                if (m_done.Contains(item.Value)) continue;
                if (item.Value is Tween t)
                {
                    if (t.m_killed) { m_done.Add(t); continue; }
                    if (!t.Advance(elapsed - item.Key - t.m_elapsed)) return;
                    m_done.Add(t);
                    t.Finish();
                }
                else
                {
                    m_done.Add(item.Value);
                    Fire((TweenCallback)item.Value);
                }
            }
        }

        internal void KillNested()
        {
            foreach (var item in m_items) if (item.Value is Tween t && !t.m_killed) { t.m_killed = true; if (t is Sequence s) s.KillNested(); }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> s_active = new List<Tween>();

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>One frame of every running tween (called by Engine.Step).</summary>
        internal static void Update(float dt)
        {
            foreach (Tween t in s_active.ToList())
            {
                if (t.m_killed || t.m_parent != null || t.m_frame == Time.frameCount) continue;
                if (t.TargetGone) { t.Kill(); continue; }
                if (t.Advance(dt)) t.Finish();
            }
        }

        internal static void Clear()
        {
            foreach (Tween t in s_active) t.m_killed = true;
            s_active.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.m_onKill = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Add(t, t.m_duration); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(callback, 0); return s; }
    }

    public static class ShortcutExtensions
    {
        static Tweener To<TV>(UnityEngine.Object target, float duration, Func<TV> get, Action<TV> set, TV end, Func<TV, TV, float, TV> lerp)
        {
            TV start = default(TV);
            return new Tweener(target, duration, () => start = get(), p => set(p >= 1 ? end : lerp(start, end, p)));
        }

        static Tweener Rotate(Transform t, Vector3 end, float duration, bool local)
        {
            Quaternion q = Quaternion.Euler(end);
            return To(t, duration, () => local ? t.localRotation : t.rotation,
                v => { if (local) t.localRotation = v; else t.rotation = v; }, q, Quaternion.Slerp);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.localScale, v => t.localScale = v, endValue, Vector3.Lerp);
        }
        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, endValue, duration, true);
        }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, endValue, duration, false);
        }
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.position, v => t.position = v, endValue, Vector3.Lerp);
        }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.localPosition, v => t.localPosition = v, endValue, Vector3.Lerp);
        }
        /// <summary>
        /// The snapping argument is ignored here; in DOTween, true rounds the moved value to whole
        /// numbers, while this stub always moves by fractions.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition.x,
                v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z), endValue, (a, b, p) => a + (b - a) * p);
        }
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () => t.localPosition.y,
                v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z), endValue, (a, b, p) => a + (b - a) * p);
        }
        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return To(g, duration, () => g.color.a, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v), endValue, (a, b, p) => a + (b - a) * p);
        }
        public static Tweener DOColor(this Graphic g, Color endValue, float duration)
        {
            return To(g, duration, () => g.color, v => g.color = v, endValue, Color.Lerp);
        }
        /// <summary>Writes endValue in, a character at a time, over what was there.</summary>
        public static Tweener DOText(this Text t, string endValue, float duration)
        {
            return To(t, duration, () => t.text, v => t.text = v, endValue ?? string.Empty, (a, b, p) =>
            {
                int n = (int)(b.Length * p);
                return b.Substring(0, n) + (a.Length > n ? a.Substring(n) : string.Empty);
            });
        }
    }
}
