/*
 * Displays one hexagonal tile: its letter, background, powerup marks and a FirePlaneShow for each
 * direction. Init binds a SexangleItem and passes each plane the item part for that plane's
 * Direction, then Refresh loads the letter sprite and refreshes the planes. The sorting methods
 * move the letter, background and all planes together between the "Sexangle" and "BeforeSexangle"
 * layers, or shift their orders. Fire and crack effects go to a plane and the plane opposite to
 * it.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.Rendering;

public class SexangleShow : MonoBehaviour, IObjectInspectable {
    public const float Radius = 1.446f;
    public const string BeforeSexangleLayerName = "BeforeSexangle";
    public const string SexangleLayerName = "Sexangle";

    [SerializeField]
    private SpriteRenderer _markLeafSprite;
    [SerializeField]
    private SpriteRenderer _markAppleSprite;
    [SerializeField]
    private SpriteRenderer _latterSprite;
    [SerializeField]
    private SpriteRenderer _backgroundRenderer;
    /// <summary>
    /// Background tint used while the tile is marked to be replaced; _normalColor is used
    /// otherwise.
    /// </summary>
    [SerializeField]
    private Color _willBeReplacedColor = new Color(0.2f, 0.2f, 0.06f);
    [SerializeField]
    private Color _normalColor = Color.white;
    [SerializeField]
    private List<FirePlaneShow> _pipleAngleShows;
    [SerializeField]
    private SexangleShowAnim _anim;

    /// <summary>
    /// Set only by Init, so Refresh needs Init to have run first.
    /// </summary>
    private SexangleItem _sexangleItem;

    public SexangleItem Item { get => _sexangleItem; }
    public bool IsWillBeReplaced { get; set; }

    [MakeButton]
    public void SetLayerToBeforeSexangle() {
        _latterSprite.sortingLayerName = BeforeSexangleLayerName;
        _backgroundRenderer.sortingLayerName = BeforeSexangleLayerName;
        for (int i = 0; i < _pipleAngleShows.Count; i++) {
            _pipleAngleShows[i].ChangeSortingLayer (BeforeSexangleLayerName);
        }
    }
    public void RecoverLayerToSexangle() {
        _latterSprite.sortingLayerName = SexangleLayerName;
        _backgroundRenderer.sortingLayerName = SexangleLayerName;
        for (int i = 0; i < _pipleAngleShows.Count; i++) {
            _pipleAngleShows[i].ChangeSortingLayer (SexangleLayerName);
        }
    }

    public void Init(SexangleItem item) {
        // The replaced flag is cleared, but the background color is not reset here.
        IsWillBeReplaced = false;
        _sexangleItem = item;
        for (int i = 0; i < _pipleAngleShows.Count; i++) {            
            // The item is indexed by each plane's Direction, so each plane gets the part of the
            // item facing its own side.
            var pipItem = item[_pipleAngleShows[i].Direction];
            _pipleAngleShows[i].Init(pipItem);
        }
        Refresh();
    }

    public void SetFloatingState(bool isFloating) {
        _anim.IsFloating = isFloating;
    }

    public void DoTouch() {        
        _anim.DoTouch();
    }

    /// <summary>
    /// Returns the first plane with that direction, or null if none matches.
    /// </summary>
    public FirePlaneShow GetPipShowByDirection(GameDirection direction) {
        for (int i = 0; i < _pipleAngleShows.Count; i++) {
            if (_pipleAngleShows[i].Direction == direction) {
                return _pipleAngleShows[i];
            }
        }
        return null;
    }

    public void SetReplacedState(bool isWillBeReplaced) {
        IsWillBeReplaced = isWillBeReplaced;
        _backgroundRenderer.color = isWillBeReplaced?_willBeReplacedColor: _normalColor;
    }

    /// <summary>
    /// Raises the letter, background and planes by the same amount, 5 by default; CutLayerLow with
    /// the same value undoes it.
    /// </summary>
    public void AddLayerHigh(int add=5) {
        ChangeSortingOrder(add);
    }

    public void CutLayerLow(int cut=5) {
        ChangeSortingOrder(-cut);
    }

    /// <summary>
    /// Gives the side of this tile that the other tile lies on. X positions are rounded to whole
    /// numbers before subtracting, so tiles less than about half a unit apart in x count as the
    /// same column, while y is compared unrounded. Example: this at (0, 0) and other at (0, 2) give
    /// disX 0 and disY -2, so Top; other at (1, 1) gives disX -1 and disY -1, so TopRight.
    /// </summary>
    public GameDirection GetDirection(SexangleShow otherSexangleShow) {
        double disX = Math.Round(transform.position.x)- Math.Round(otherSexangleShow.transform.position.x);
        float disY = transform.position.y - otherSexangleShow.transform.position.y;

        if (disX == 0 && disY < 0) {
            return GameDirection.Top;
        }
        else if (disX < 0 && disY < 0) {
            return GameDirection.TopRight;
        }
        else if (disX < 0 && disY > 0) {
            return GameDirection.BottomRight;
        }
        else if (disX == 0 && disY > 0) {
            return GameDirection.Bottom;
        }
        else if (disX > 0 && disY > 0) {
            return GameDirection.BottomLeft;
        }else {
            return GameDirection.TopLeft;
        }
    }

    public void Refresh() {
        _latterSprite.sprite = ScriptableConfigGroup<LatterSpriteData, LatterSpriteStore>.Instance.GetSpriteByLatterData(_sexangleItem.Data.Letter);
        for (int i = 0; i < _pipleAngleShows.Count; i++) {
            _pipleAngleShows[i].Refresh();
        }
    }

    /// <summary>
    /// Shifts the orders of the letter, background and every plane by the same value, keeping their
    /// order relative to each other.
    /// </summary>
    public void ChangeSortingOrder(int value) {
        _latterSprite.sortingOrder += value;
        _backgroundRenderer.sortingOrder += value;
        for (int i = 0; i < _pipleAngleShows.Count; i++) {
            _pipleAngleShows[i].ChangeSortingOrder(value);
        }
    }

    /// <summary>
    /// Apple uses the apple mark and every other type the leaf mark. Each loop fades in over 1 s
    /// and out over 1 s, so loopTime 3 runs 6 s before the mark is hidden and onCompleted runs.
    /// </summary>
    public void DoFadeLoop(int loopTime, PowerupType type, Action onCompleted = null) {
        SpriteRenderer targetRenderer = type == PowerupType.Apple ? _markAppleSprite : _markLeafSprite;
        targetRenderer.gameObject.SetActive(true);

        // Alpha starts at 0 so the first fade always goes from invisible to visible.
        targetRenderer.color = new Color(targetRenderer.color.r, targetRenderer.color.g, targetRenderer.color.b, 0);
        
        var sequence = DOTween.Sequence();
        for (int i = 0; i < loopTime; i++) {
            sequence.Append(targetRenderer.DOFade(1, 1)).Append(targetRenderer.DOFade(0, 1));
        }
        sequence.OnComplete(() => {
            targetRenderer.gameObject.SetActive(false);
            if (onCompleted != null) {
                onCompleted.Invoke();
            }
        });
    }

    /// <summary>
    /// Fire shows on the plane facing the direction and on the plane opposite to it, as two joined
    /// planes.
    /// </summary>
    public void SpawnFire(GameDirection direction) {
        var reversedDirection = PipangleHelper.GetReverse(direction);
        var pipeShow = GetPipShowByDirection(direction);
        var reversedPipShow = GetPipShowByDirection(reversedDirection);
        pipeShow.SpawnFire();
        reversedPipShow.SpawnFire();
    }
    public void MakePlaneCrack(GameDirection direction) {

        var reversedDirection = PipangleHelper.GetReverse(direction);
        var pipeShow = GetPipShowByDirection(direction);
        var reversedPipShow = GetPipShowByDirection(reversedDirection);
        pipeShow.MakePlaneCrack();
        reversedPipShow.MakePlaneCrack();
    }
    
}
