// Replacement for DG.Tweening, the outside tweening library, written from the scripts' calls: each tween takes
// its value from where it is to the end value over its duration in scaled game time, lands on the end value and
// then runs its OnComplete. A runner behaviour kept across scene loads advances them every frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        OutQuad,
        InBounce
    }

    public class Tween
    {
        private readonly Component target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        private Ease ease = Ease.OutQuad;
        private TweenCallback onComplete;

        /// <summary>
        /// Nothing changes until the next frame; a tween of duration 0 then lands on its end value and completes.
        /// </summary>
        internal Tween(Component target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// What a coroutine would yield on; outside one it changes nothing.
        /// </summary>
        public Tween WaitForCompletion()
        {
            return this;
        }

        /// <summary>
        /// Moves the tween on; true once it has ended, or its target is gone.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            if (target.gameObject.destroyed)
            {
                return true;
            }
            elapsed += deltaTime;
            if (elapsed < duration)
            {
                float t = elapsed / duration;
                apply(ease == Ease.InBounce ? 1f - Bounce(1f - t) : t * (2f - t));
                return false;
            }
            apply(1f);
            onComplete?.Invoke();
            return true;
        }

        /// <summary>
        /// A ball dropped from 1 that bounces three times, each lower, and settles at 1.
        /// </summary>
        private static float Bounce(float t)
        {
            if (t < 1f / 2.75f)
            {
                return 7.5625f * t * t;
            }
            float[] middles = { 1.5f / 2.75f, 2.25f / 2.75f, 2.625f / 2.75f };
            float[] heights = { 0.75f, 0.9375f, 0.984375f };
            int i = t < 2f / 2.75f ? 0 : t < 2.5f / 2.75f ? 1 : 2;
            t -= middles[i];
            return 7.5625f * t * t + heights[i];
        }
    }

    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner instance;
        private readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null || instance.gameObject.destroyed)
            {
                GameObject host = new GameObject("[Tweens]");
                DontDestroyOnLoad(host);
                instance = host.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        private void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return To(target, target.localScale, new Vector3(endValue, endValue, endValue), duration, v => target.localScale = v);
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.position, endValue, duration, v => target.position = v);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.eulerAngles, endValue, duration, v => target.eulerAngles = v);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.localPosition, endValue, duration, v => target.localPosition = v);
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return To(target, from, new Vector3(endValue, from.y, from.z), duration,
                v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z));
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return To(target, from, new Vector3(from.x, endValue, from.z), duration,
                v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z));
        }

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, target.localEulerAngles, endValue, duration, v => target.localEulerAngles = v);
        }

        public static Tween DOFillAmount(this Image target, float endValue, float duration)
        {
            float from = target.fillAmount;
            return new Tween(target, duration, t => target.fillAmount = from + (endValue - from) * t);
        }

        private static Tween To(Component target, Vector3 from, Vector3 to, float duration, Action<Vector3> set)
        {
            return new Tween(target, duration, t => set(from + (to - from) * t));
        }
    }
}
