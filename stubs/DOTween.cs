// Stand-in for DOTween (DG.Tweening), which can't be had here: tweens advance on the engine
// stand-in's frames in the order made; each takes its start value on its first update; an ended
// tween is killed and its OnKill runs. A tween whose target is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum ScrambleMode { None }

    /// <summary> Fast: the shortest way round. </summary>
    public enum RotateMode { Fast }

    public class Tween
    {
        internal static readonly List<Tween> all = new List<Tween>();
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> set;
        float elapsed;
        internal Action onKill;

        /// <summary> begin reads the start value and gives what sets the value at a share t of the way. </summary>
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            all.Add(this);
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween tween in all.ToArray())
            {
                if (!tween.target)
                {
                    all.Remove(tween);
                    continue;
                }
                if (tween.set == null)
                    tween.set = tween.begin();
                tween.elapsed += deltaTime;
                float t = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
                tween.set(t);
                if (t >= 1)
                {
                    all.Remove(tween);
                    tween.onKill?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this Image target, float endValue, float duration) => new Tween(target, duration, () =>
        {
            float from = target.color.a;
            return t => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * t);
        });

        /// <summary> Types endValue over the duration. </summary>
        public static Tween DOText(this Text target, string endValue, float duration, bool richTextEnabled, ScrambleMode scrambleMode) =>
            new Tween(target, duration, () => t => target.text = endValue.Substring(0, (int)(endValue.Length * t)));

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration) => new Tween(target, duration, () =>
        {
            Vector3 from = target.localPosition;
            return t => target.localPosition = new Vector3(from.x, from.y + (endValue - from.y) * t, from.z);
        });

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) => new Tween(target, duration, () =>
        {
            Vector3 from = target.localRotation.eulerAngles;
            float Way(float a, float b) => ((b - a) % 360 + 540) % 360 - 180;
            return t => target.localRotation = Quaternion.Euler(from.x + Way(from.x, endValue.x) * t, from.y + Way(from.y, endValue.y) * t, from.z + Way(from.z, endValue.z) * t);
        });

        public static Tween OnKill(this Tween tween, Action action)
        {
            tween.onKill = action;
            return tween;
        }
    }
}
