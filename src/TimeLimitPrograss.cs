/*
 * Counts down a duration and shows it as a rope that shortens and a fire marker that moves toward
 * the left edge. StartPrograss sets the duration and starts the count; Update lowers the remaining
 * time each frame and moves both elements until it reaches zero.
 */
using UnityEngine;

public class TimeLimitPrograss : MonoBehaviour {
    [SerializeField]
    private RectTransform _rope;
    [SerializeField]
    private RectTransform _burnFire;

    private float _current;
    private float _fullDuration;
    private bool _isWorking;

    public void StartPrograss(float duration) {
        _fullDuration = duration;
        _current = duration;
        _isWorking = true;
        // The rope starts at full length with a right offset of 0.
        SetRopeRight(0);
    }

    private void Update() {
        if (_isWorking) {
            _current -= Time.deltaTime;
            if (_current <= 0) {
                // The rope and fire are still placed after stopping, so the last frame shows 0:
                // rope offset -2048 and fire at x 0.
                StopWorking();
            }
            // With a 10 s duration and 5 s left the percentage is 0.5, so the rope offset is -1024
            // and the fire is at x 1024.
            SetRopeRight(-2048 * (1 - GetCurrentPercentage()));
            SetBurnFirePosition(GetCurrentPercentage());
        }
    }

    private float GetCurrentPercentage() {
        // After StopWorking sets _current to 0 this returns 0 directly, which also avoids 0/0 when
        // the duration was 0.
        if (_current == 0) {
            return 0;
        } else {
            return _current / _fullDuration;
        }
    }

    private void StopWorking() {
        _isWorking = false;
        _current = 0;
    }

    private void SetRopeRight(float value) {
        var offsetMax = _rope.offsetMax;
        // Only the right edge moves, so the rope shortens from its right end.
        offsetMax.x = value;
        _rope.offsetMax = offsetMax;
    }
    private void SetBurnFirePosition(float percentage) {
        _burnFire.anchoredPosition = new Vector2(2048 * percentage, _burnFire.anchoredPosition.y);
    }
}
