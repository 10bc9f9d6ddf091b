/*
 * Music toggle button. Each click flips a local flag, writes it to AudioManager.IsOpen, swaps the
 * button sprite, and resumes or stops the background music.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnMusicButton : MonoBehaviour
{
    [SerializeField] private Image _musicButton;
    [SerializeField] private Button _switchOnOrOffButton;
    [SerializeField] private Sprite _open;
    [SerializeField] private Sprite _close;
    private bool _music = true;

    public void SwitchOnOrOff()
    {
        _music = !_music;
        AudioManager.Instance.IsOpen = _music;
        ButtonImage(_music);
        if (_music)
        {
            AudioManager.Instance.ContinueBGM();
        }
        else
        {
           
            AudioManager.Instance.StopBGM();
        }
    }

    private void Start()
    {
        // The flag is set to true in Start without reading AudioManager, so the first click always
        // turns the music off.
        _music = true;
        _switchOnOrOffButton.onClick.AddListener(SwitchOnOrOff);
    }

    private void ButtonImage(bool open)
    {
        _musicButton.sprite = open == true ? _open : _close;
    }
}
