// Stand-in for DOTween (DG.Tweening): a small linear tween engine stepped by EngineHost's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal bool killed;

        // Runs the tween for dt seconds: the unused time once it has ended, else -1.
        internal abstract float Run(float dt);
        internal abstract bool TargetGone { get; }

        internal void Finish()
        {
            killed = true;
            onComplete?.Invoke();
        }

        /// <summary>
        /// The complete argument is ignored in this stub, so no end values or OnComplete are
        /// applied; in DOTween, complete set to true jumps the tween to its end and fires
        /// OnComplete.
        /// </summary>
        public void Kill(bool complete = false)
        {
            if (killed) return;
            killed = true;
        }
    }

    public class Tweener : Tween
    {
        private readonly UnityEngine.Object _target;
        private readonly float _duration;
        private readonly Action _begin;
        private readonly Action<float> _apply;
        private float _elapsed;
        private bool _started;

        internal Tweener(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            _target = target;
            _duration = duration;
            _begin = begin;
            _apply = apply;
            DOTween.Active.Add(this);
        }

        internal override bool TargetGone => _target == null;

        internal override float Run(float dt)
        {
            if (!_started)
            {
                _started = true;
                _begin();
            }
            _elapsed += dt;
            if (_elapsed < _duration)
            {
                // Progress is linear in this stub; DOTween's default ease is OutQuad, so values
                // partway through a tween differ.
                _apply(_elapsed / _duration);
                return -1f;
            }
            _apply(1f);
            return _elapsed - _duration;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> _items = new List<Tween>();
        private int _index;

        public Sequence Append(Tween tween)
        {
            DOTween.Active.Remove(tween);
            _items.Add(tween);
            return this;
        }

        internal override bool TargetGone => _index < _items.Count && _items[_index].TargetGone;

        internal override float Run(float dt)
        {
            while (_index < _items.Count)
            {
                var tween = _items[_index];
                if (tween.TargetGone) return -1f;
                float left = tween.Run(dt);
                if (left < 0f) return -1f;
                _index++;
                tween.Finish();
                dt = left;
            }
            return dt;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Active = new List<Tween>();

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            Active.Add(sequence);
            return sequence;
        }

        internal static void Tick(float deltaTime)
        {
            foreach (var tween in Active.ToArray())
            {
                if (!Active.Contains(tween)) continue;
                if (tween.killed || tween.TargetGone) Active.Remove(tween);
                else if (tween.Run(deltaTime) >= 0f)
                {
                    Active.Remove(tween);
                    tween.Finish();
                }
            }
        }

        internal static void Clear() => Active.Clear();
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        private static float Lerp(float a, float b, float p) => p >= 1f ? b : a + (b - a) * p;

        private static Vector3 Lerp(Vector3 a, Vector3 b, float p) => p >= 1f ? b : a + (b - a) * p;

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.color.a, p =>
            {
                var c = target.color;
                c.a = Lerp(from, endValue, p);
                target.color = c;
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.alpha, p => target.alpha = Lerp(from, endValue, p));
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = 0f;
            return new Tweener(target, duration, () => from = target.volume, p => target.volume = Lerp(from, endValue, p));
        }

        /// <summary>
        /// snapping is ignored in this stub; DOTween rounds the values to integers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = default;
            return new Tweener(target, duration, () => from = target.position, p => target.position = Lerp(from, endValue, p));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = default;
            return new Tweener(target, duration, () => from = target.localPosition, p => target.localPosition = Lerp(from, endValue, p));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = default;
            var end = new Vector3(endValue, endValue, endValue);
            return new Tweener(target, duration, () => from = target.localScale, p => target.localScale = Lerp(from, end, p));
        }

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            return new Tweener(target, duration, () => { }, p => target.text = endValue.Substring(0, (int)Math.Round(p * endValue.Length)));
        }
    }
}
