/*
 * Shows one message for 1.5 seconds. Show sets the text, activates it and restarts the countdown,
 * so a second call replaces the message and resets the time. Update counts down by frame time,
 * hides the text once it reaches 0, and then stays idle.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingWindow : MonoSingleton<FloatingWindow>
{
    private const float ShowDuration = 1.5f;

    [SerializeField]
    private Text _text;

    private float _timeLeft;

    public void Show(string message)
    {
        _text.text = message;
        _text.gameObject.SetActive(true);
        _timeLeft = ShowDuration;
    }

    private void Update()
    {
        if (_timeLeft <= 0)
        {
            return;
        }
        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0)
        {
            _text.gameObject.SetActive(false);
        }
    }
}
