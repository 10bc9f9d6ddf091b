/*
 * Runs the HUD for the slide phase, where the player slides across letters to form a word.
 * Enabling it shows the time bar and slide bar, starts the countdown with
 * GameConfig.SlideLimitTime, loops the fire sound and subscribes to three WordModel events. A new
 * SelectWord sub-state restarts the countdown, a wrong letter order or a finished word stops it,
 * and the ShowCoin and End sub-states close the slide bar.
 */
using UnityEngine;
using Prime31;

public class InGameSlideUI : ElementUI<InGame>, IObjectInspectable
{
    [SerializeField]
    private TimeLimitPrograss _limitPrograss;
    [SerializeField]
    private AudioClip _fireBurnClip;
    [SerializeField]
    private SlideBarView _slideView;

    [MakeButton]
    public void Go() {
        _limitPrograss.StartPrograss(ScriptableSingleton<GameConfig>.Instance.SlideLimitTime);
    }

    private void OnEnable() {
        _limitPrograss.gameObject.SetActive(true);
        _slideView.gameObject.SetActive(true);

        _limitPrograss.StartPrograss(ScriptableSingleton<GameConfig>.Instance.SlideLimitTime);
        MonoSingleton<AudioManager>.Instance.PlayLoopSound(_fireBurnClip);

        Context.WordModel.OnSlideWordCompleted += OnSlideWordCompleted;
        Context.WordModel.OnSlideInLetter += OnSlideInLetter;
        Context.WordModel.OnSlideSubStateChange += OnSlideSubStateChange;
    }
    private void OnDisable() {
        Context.WordModel.OnSlideWordCompleted -= OnSlideWordCompleted;
        // Stopping the loop sound is skipped while the AudioManager reports it is quitting.
        if (!MonoSingleton<AudioManager>.IsQuiting) {
            MonoSingleton<AudioManager>.Instance.StopLoopSound();
        }
        Context.WordModel.OnSlideInLetter -= OnSlideInLetter;
        Context.WordModel.OnSlideSubStateChange -= OnSlideSubStateChange;
    }

    private void OnSlideSubStateChange(SlideSubState slideSubState) {
        // Each new word selection reopens the slide bar and restarts both the countdown and the
        // fire loop.
        if (slideSubState == SlideSubState.SelectWord) {
            _slideView.Open();
            _limitPrograss.gameObject.SetActive(true);
            _limitPrograss.StartPrograss(ScriptableSingleton<GameConfig>.Instance.SlideLimitTime);
            MonoSingleton<AudioManager>.Instance.PlayLoopSound(_fireBurnClip);
        } else if (slideSubState == SlideSubState.ShowCoin || slideSubState == SlideSubState.End) {
            _slideView.Close();
        }
    }

    private void OnSlideInLetter(bool isSlideRightOrder) {
        // Only a wrong order reacts here: the timer stops and the bar switches to its wrong look,
        // while a right order changes nothing.
        if (!isSlideRightOrder) {
            StopLimitPrograss();
            _slideView.SetBar(false);
        }
    }

    /// <summary>
    /// The timer stops whether the word succeeded or failed.
    /// </summary>
    private void OnSlideWordCompleted(bool isSucceed) {        
        StopLimitPrograss();
    }

    private void StopLimitPrograss() {
        // Hides the countdown and stops the fire loop together, so the sound never plays without
        // the bar.
        _limitPrograss.gameObject.SetActive(false);
        MonoSingleton<AudioManager>.Instance.StopLoopSound();
    }

    protected override void OnInit() {
    }
}
