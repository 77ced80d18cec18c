// Stand-in for DOTween (DG.Tweening): the tweens that the game starts on a Transform, moved linearly over
// their duration by the stand-in engine's frames; OnComplete runs at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public class Tweener
    {
        internal static readonly List<Tweener> running = new List<Tweener>();
        readonly Vector3 from, to;
        readonly float duration;
        readonly Action<Vector3> apply;
        float elapsed;
        int loops = 1;
        LoopType loopType;
        Action onComplete;

        internal Tweener(Vector3 from, Vector3 to, float duration, Action<Vector3> apply)
        {
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            // DOTween treats a loops value of -1 as endless. Here it sets the end value and
            // completes on the first update.
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (var tween in running.ToArray())
            {
                tween.elapsed += deltaTime;
                float done = Math.Min(tween.elapsed / tween.duration, tween.loops);
                int loop = Math.Min((int)done, tween.loops - 1);
                float t = done - loop;
                if (tween.loopType == LoopType.Yoyo && loop % 2 == 1)
                    t = 1 - t;
                // Values move linearly in this stub, whereas DOTween eases each tween, with
                // OutQuad by default.
                tween.apply(tween.from + (tween.to - tween.from) * t);
                if (done >= tween.loops)
                {
                    running.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform transform, float endValue, float duration) =>
            new Tweener(transform.localScale, new Vector3(endValue, endValue, endValue), duration, v => transform.localScale = v);

        public static Tweener DOLocalMoveY(this Transform transform, float endValue, float duration) =>
            new Tweener(transform.localPosition, new Vector3(transform.localPosition.x, endValue, transform.localPosition.z), duration, v => transform.localPosition = v);

        public static Tweener DORotate(this Transform transform, Vector3 endValue, float duration) =>
            new Tweener(transform.rotation.eulerAngles, endValue, duration, v => transform.rotation = new Quaternion { eulerAngles = v });
    }
}
