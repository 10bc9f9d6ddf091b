/*
 * A collectible coin that fades in and flies away when touched. FadeIn restarts its animator and
 * fades it up from transparent over one second. OnPointerEnter stops the animator, tweens the coin
 * to the given point in half a second and plays the touch sound. When the move completes, the coin
 * hides itself and adds one to the app model's coin count.
 */
using DG.Tweening;
using Garlalor.Utils;
using UnityEngine;

public class CoinStone : MonoBehaviour
{
    public const string ID = "CoinStone";

    [SerializeField] private Animator _animator;
    [SerializeField] private SpriteRenderer _renderer;
    [SerializeField] private AudioClip _touchClip;

    public void FadeIn()
    {
        _animator.enabled = true;
        // Alpha is forced to 0 first so the one-second DOFade always starts from fully
        // transparent.
        _renderer.color = new Color(_renderer.color.r, _renderer.color.g, _renderer.color.b, 0);
        _renderer.DOFade(1, 1f);
    }

    
    public void OnPointerEnter(Vector2 flyDestination)
    {
        _animator.enabled = false;

        transform.DOMove(flyDestination, 0.5f).OnComplete(FlyCompleted);
        AudioManager.Instance.PlayPointSound(_touchClip,1);
    }

    private void FlyCompleted()
    {
        gameObject.SetActive(false);
        Singleton<App>.Instance.Model.OwnCoin++;
    }
}
