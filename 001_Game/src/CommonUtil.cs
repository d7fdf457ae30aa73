/*
 * Static helpers that let Lua code start DOTween tweens on UI transforms and images and attach Lua
 * callbacks to them. Each callback is wrapped in an anonymous C# delegate passed to OnComplete,
 * which DOTween runs when the tween finishes.
 */
using UnityEngine;
using LuaInterface;
using DG.Tweening;
using UnityEngine.UI;

public class CommonUtil
{
    public static void TransformDoLocalMove(RectTransform target,Vector3 endPoint,float time,LuaFunction func)
    {       
        // The tween is not returned, so the caller gets no handle to kill or re-ease it; func runs
        // once the move completes.
        target.DOLocalMove(endPoint, time)
                .OnComplete(delegate()
                {
                    func.Call();
                });
    }

    public static void TransformDoScale(RectTransform target, Vector3 scaleSize, float time, LuaFunction func)
    {
        target.DOScale(scaleSize, time)
                .OnComplete(delegate()
                {
                    func.Call();
                });
    }

    public static Tweener TweenerSetEase(Tweener tweener,Ease ease)
    {
        return tweener.SetEase<Tweener>(ease);
    }

    /// <summary>
    /// Lets Lua pass the Ease value as a plain integer, which is cast straight to the enum.
    /// </summary>
    public static Tweener TweenerSetEase(Tweener tweener, int ease)
    {
        return tweener.SetEase<Tweener>((Ease)ease);
    }

    public static Tweener TweenerSetComplete(Tweener tweener, LuaFunction onComplete)
    {
        return tweener.OnComplete(delegate()
        {
            onComplete.Call();
        });
    }

    /// <summary>
    /// With doOnComplete true, DOTween runs the tween's OnComplete callback, and so any attached
    /// Lua function, as it kills the tween.
    /// </summary>
    public static void TweenerKill(Tweener tweener, bool doOnComplete)
    {
        tweener.Kill(doOnComplete);
    }

    /// <summary>
    /// do imageColor
    /// </summary>
    public static Tweener TweenerImageColor(Image image,Color endValue, float duration, LuaFunction func)
    {
        return image.DOColor(endValue, duration).OnComplete(delegate ()
        {
            // A null callback is allowed here and simply skipped.
            if (func != null) {
                func.Call();
            }
        });
    }

    public static Tweener TweenerImageColor(Image image, Color endValue, float duration)
    {
        return image.DOColor(endValue, duration);
    }

    /// <summary>
    /// do ImageFillAmount value
    /// </summary>
    public static Tweener TweenerImageFillAmount(Image image, float endValue, float duration, LuaFunction func)
    {
        return image.DOFillAmount(endValue, duration).OnComplete(delegate ()
        {
            if (func != null) {
                func.Call();
            }
        });
    }

    public static Tweener TweenerImageFillAmount(Image image, float endValue, float duration)
    {
        return image.DOFillAmount(endValue, duration);
    }
}
