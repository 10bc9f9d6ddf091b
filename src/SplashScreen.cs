/*
 * Plays the logo splash each time the object is enabled: the logo fades in over 2.5 s, holds 0.5 s
 * in a coroutine and fades out over 1 s, about 4 s with the default field values, then calls
 * App.EnterHome.
 */
using System.Collections;
using DG.Tweening;
using Garlalor;
using Garlalor.Utils;
using UnityEngine;

/// <summary>
/// 开屏画面元素
/// </summary>
public class SplashScreen : GenericSceneElement<SplashScreen, HomeState>
{
    [SerializeField] private float _fadeInDuration = 2.5f;
    [SerializeField] private float _focusDuration = 0.5f;
    [SerializeField] private float _fadeOutDuration = 1f;
    [SerializeField] private CanvasGroup _companyLogo;

    protected override void OnInit(object data)
    {
    }

    private void OnEnable()
    {
        FadeIn();
    }

    private void FadeIn()
    {
        // Each step starts the next from its completion callback, so the order is fade in, hold,
        // fade out.
        _companyLogo.DOFade(1, _fadeInDuration).OnComplete(Focus);
    }

    private void Focus()
    {
        // The coroutine needs the object to stay active for the hold to finish.
        StartCoroutine(Wait());
    }

    private void FadeOut()
    {
        _companyLogo.DOFade(0, _fadeOutDuration).OnComplete(() => { Singleton<App>.Instance.EnterHome(); });
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(_focusDuration);
        FadeOut();
    }
}
