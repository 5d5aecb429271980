/*
 * Extension methods that start preset LeanTween animations on a GameObject: scale bounces,
 * vertical and positional slides, and fades of text or of a CanvasGroup. Each returns the LTDescr,
 * so callers can chain more settings or cancel the tween.
 */
using UnityEngine;

namespace CustomExtensions
{ 
    public static class TweenExtensionMethods
    {
        /// <summary>
        /// Duration in seconds used only by BounceIn; it is static, so changing it affects every
        /// later call.
        /// </summary>
        public static float BounceInTime = 1.0f;
        public static LTDescr BounceIn(this GameObject gameObject)
        {
            Vector3 vec3 = new Vector3(1f, 1f, 1f);
            Vector3 from_vec3 = new Vector3(0.6f, 0.4f, 0.7f);
            // Starts from an uneven squash of 0.6, 0.4, 0.7 and springs up to unit scale with an
            // elastic ease over BounceInTime seconds.
            return LeanTween.scale(gameObject, vec3, BounceInTime).setEase(LeanTweenType.easeOutElastic).setScale(2.0f).setFrom(from_vec3);
        }

        public static LTDescr BounceOut(this GameObject gameObject)
        {
            Vector3 vec3 = new Vector3(0.7f, 0.7f, 1f);
            Vector3 from_vec3 = new Vector3(1f, 1f, 1f);
            // Always starts from unit scale, so an object that is already shrunk jumps back to
            // full size before it shrinks to 0.7 in x and y; z stays at 1.
            return LeanTween.scale(gameObject, vec3, 0.4f).setEase(LeanTweenType.easeOutCirc).setFrom(from_vec3);
        }

        public static LTDescr SlideInUp(this GameObject gameObject)
        {
            RectTransform rect = gameObject.GetComponent<RectTransform>();
            return LeanTween.moveY(rect, 0.0f, 0.3f).setEase(LeanTweenType.easeOutCubic);
        }

        public static LTDescr SlideOutDown(this GameObject gameObject)
        {
            // Unlike SlideInUp, this uses the GameObject overload with no ease and moves to y -50
            // from wherever the object is.
            return LeanTween.moveY(gameObject, -50.0f, 0.3f);
        }

        public static LTDescr SlideInRight(this GameObject gameObject, RectTransform obj)
        {
            // Moves to the target's world position; SlideOutLeft does the same, so the direction
            // depends only on the RectTransform passed in.
            return LeanTween.move(gameObject, obj.position, 0.3f).setEase(LeanTweenType.easeInOutCirc);
        }

        public static LTDescr SlideOutLeft(this GameObject gameObject, RectTransform obj)
        {
            return LeanTween.move(gameObject, obj.position, 0.3f).setEase(LeanTweenType.easeInOutCirc);
        }

        public static LTDescr AlphaTextIn(this GameObject gameOject)
        {
            RectTransform rect = gameOject.GetComponent<RectTransform>();
            return LeanTween.alphaText(rect, 1f, 0.3f);
        }

        public static LTDescr AlphaTextOut(this GameObject gameOject)
        {
            RectTransform rect = gameOject.GetComponent<RectTransform>();
            return LeanTween.alphaText(rect, 0.0f, 0.3f);
        }

        public static LTDescr AlphaIn(this GameObject gameObject)
        {
            // The object must carry a CanvasGroup; the fade always restarts from fully
            // transparent, so a half-visible panel first drops to 0.
            CanvasGroup canvasgroup = gameObject.GetComponent < CanvasGroup> ();
            return LeanTween.alphaCanvas(canvasgroup, 1f, 0.3f).setFrom(0f);
        }

        public static LTDescr AlphaOut(this GameObject gameObject)
        {
            CanvasGroup canvasgroup = gameObject.GetComponent<CanvasGroup>();
            return LeanTween.alphaCanvas(canvasgroup, 0f, 0.3f).setFrom(1f);
        }


    }
}
