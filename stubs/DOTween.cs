// Stand-in for DOTween (DG.Tweening): tweens an Image's fill over the frames that pass.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Linear, returning void; DOTween eases OutQuad by default and returns the tween.
        /// </summary>
        public static void DOFillAmount(this Image target, float endValue, float duration)
        {
            var tween = target.gameObject.AddComponent<FillTween>();
            (tween.image, tween.from, tween.to, tween.duration) = (target, target.fillAmount, endValue, duration);
        }
    }

    class FillTween : MonoBehaviour
    {
        internal Image image;
        internal float from, to, duration, time;

        void Update()
        {
            time += Time.deltaTime;
            image.fillAmount = from + (to - from) * System.Math.Min(time / duration, 1);
            if (time >= duration) Destroy(this);
        }
    }
}
