/*
 * Fades the mask to opaque, runs onMiddle while the screen is covered, then fades back to clear
 * and calls onCompleted if one is given; onMiddle must not be null.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class TransitionManager : MonoSingleton<TransitionManager>
{
    [SerializeField]
    private CanvasGroup _mask;

    public void Transition(float outDuration, Action onMiddle, float inDuration, Action onCompleted)
    {
        _mask.DOFade(1, outDuration).OnComplete(() =>
        {
            onMiddle.Invoke();
            _mask.DOFade(0, inDuration).OnComplete(() =>
            {
                if (onCompleted != null)
                {
                    onCompleted.Invoke();
                }
            });
        });
    }
}
