/*
 * Draws the slide gesture as a bar stretched from the touch start to the current pointer and
 * handles closing the slide view. Tap stores the start point, hold stretches and rotates the bar,
 * and releasing hides the bar after _delayClose seconds. Close only marks the view to close; the
 * view is hidden right away if the bar is not showing, otherwise after the release delay.
 */
using Velletec;
using System.Collections;
using UnityEngine;

public class SlideBarView : ElementSubUI<InGame> {
    [SerializeField]
    private Vector2 _rangeBarScale = new Vector2(0, 1);
    [SerializeField]
    private Vector2 _rangeMoveDistance = new Vector2(10, 100);
    [SerializeField]
    private float _delayClose = 0.3f;

    [SerializeField]
    private GameObject _slideBarObject;
    [SerializeField]
    private GameObject _rightBar;
    [SerializeField]
    private GameObject _wrongBar;


    private Vector3 _startPoint;
    private float _slideDuration;
    /// <summary>
    /// Set by Close and cleared by Open, so a delayed hide after Open does not hide the view.
    /// </summary>
    private bool _needClose;
    public void SetBar(bool isRight) {
        _wrongBar.SetActive(!isRight);
        _rightBar.SetActive(isRight);
    }

    public void Open() {
        gameObject.SetActive(true);
        SetBar(true);
        _needClose = false;
    }

    public void Close() {   
        _needClose = true;
        // When the bar is not visible there is no release to wait for, so the view closes now.
        if (!_slideBarObject.activeSelf) {
            HandleCloseEvent();
        }
    }

    private void OnEnable() {
        MonoSingleton<PlayerInputModule>.Instance.OnTap += TapScreen;
        MonoSingleton<PlayerInputModule>.Instance.OnUp += UpScreen;
        MonoSingleton<PlayerInputModule>.Instance.OnHold += HoldScreen;
        _slideBarObject.SetActive(false);
    }
    private void OnDisable() {
        if (!MonoSingleton<PlayerInputModule>.IsQuiting) {
            MonoSingleton<PlayerInputModule>.Instance.OnTap -= TapScreen;
            MonoSingleton<PlayerInputModule>.Instance.OnUp -= UpScreen;
            MonoSingleton<PlayerInputModule>.Instance.OnHold -= HoldScreen;
        }
        _slideBarObject.SetActive(false);
    }

    private void HoldScreen() {
        // Maps the distance to a scale: with the default ranges a distance of 55 gives 0.5.
        var valueBar = MathHelpers.map(Vector3.Distance(GetMousePosition(), _startPoint), _rangeMoveDistance.x, _rangeMoveDistance.y, _rangeBarScale.x, _rangeBarScale.y);
        var directionPoint = GetMousePosition()- _startPoint;
        // Points the bar's up axis from the start point to the pointer, so it lies along the
        // slide.
        _slideBarObject.transform.up = directionPoint;
        _slideBarObject.transform.position = GetMousePosition();

        _slideBarObject.transform.localScale = Vector3.one * valueBar;

        // The bar appears only after the pointer has moved more than one world unit from the start
        // point.
        if (!_slideBarObject.activeSelf && Vector3.Distance(_startPoint,GetMousePosition())>1) {
            _slideBarObject.SetActive(true);
        }
    }
    private void UpScreen() {
        StartCoroutine(DelayClose());

    }

    private void TapScreen() {
        _startPoint = GetMousePosition();
        _slideBarObject.transform.position = GetMousePosition();
    }

    private IEnumerator DelayClose() {
        yield return Yielders.Get(_delayClose);
        Debug.Log("Delay close");
        _slideBarObject.SetActive(false);
        HandleCloseEvent();
    }

    private Vector3 GetMousePosition() {
        // Uses depth 10 so the screen point becomes a world point 10 units in front of the main
        // camera.
        return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
    }

    private void HandleCloseEvent() {
        if (_needClose) {
            gameObject.SetActive(false);
        }
    }
}
