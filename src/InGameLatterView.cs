/*
 * Plays the word reveal after a word is chosen: it shows the word's picture and explanation, types
 * the word out, plays its spoken audio downloaded over the network, and then waits for a tap.
 * DisplayWordDescription starts two coroutines, the audio download and the animation, and the
 * animation waits on the download before playing the clip. The tap closes the panel and calls the
 * callback passed in.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class InGameLatterView : ElementUI<InGame> {
    [SerializeField]
    private Text _wordText;
    [SerializeField]
    private GameObject _mainPanel;
    [SerializeField]
    private CanvasGroup _bgGroup;
    [SerializeField]
    private Image _wordImage;
    [SerializeField]
    private Text _wordDescription;
    [SerializeField]
    private Button _btnTransparent;

    private System.Action _onPlayCompleted;
    private AudioClip _currentWordClip;
    private Coroutine _loadMusic;
    /// <summary>
    /// The callback is stored here and called only when the transparent button is clicked after the
    /// animation ends.
    /// </summary>
    public void DisplayWordDescription(System.Action onCompleted) {
        _onPlayCompleted = onCompleted;
        var data=ScriptableSingleton<WordProfileConfig>.Instance.GetWordData(Context.WordModel.CurrentSelectWord);

        _wordImage.sprite = data.WordPhotoSprite;
        _wordText.text = "";

        _wordDescription.text = data.WordsToExplain;

        // The download coroutine is stored before the animation starts, because PlayWordAnim
        // yields on _loadMusic to wait for the clip.
        _loadMusic = StartCoroutine(LoadMusic(Context.WordModel.CurrentSelectWord));
        StartCoroutine(PlayWordAnim());
    }

    /// <summary>
    /// Timeline: 1 s delay, 0.5 s background fade, 2 s typing of the word, wait for the download,
    /// play the clip, then 2 s more before taps are accepted.
    /// </summary>
    private IEnumerator PlayWordAnim() {
        _bgGroup.alpha = 0;
        // Blocks taps until the end of the animation so the callback cannot fire mid-sequence.
        _btnTransparent.interactable = false;

        yield return Yielders.Get(1);
        _mainPanel.SetActive(true);
        _bgGroup.DOFade(1, 0.5f);
        yield return Yielders.Get(0.5f);
        _wordText.text = "";
        _wordText.DOText(Context.WordModel.CurrentSelectWord, 2f);
        yield return _loadMusic;
        // If the download failed, _currentWordClip is null at this point.
        MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_currentWordClip);
        yield return Yielders.Get(2f);

        _btnTransparent.interactable = true;
    }

    private void OnEnable() {
        _btnTransparent.onClick.AddListener(ClickBtn);
    }

    private void OnDisable() {
        _btnTransparent.onClick.RemoveListener(ClickBtn);        
    }

    private void ClickBtn() {
        CloseMask();
        _onPlayCompleted.Invoke();
    }
    private void CloseMask() {
        _wordText.text = "";
        _mainPanel.SetActive(false);
    }



    /// <summary>
    /// 加载音频
    /// </summary>
    IEnumerator LoadMusic(string word) {
        //给一个下载链接，并且标明下载的是什么格式的文件（ogg,acc,mp3）
        UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip("http://dict.youdao.com/dictvoice?audio=" + word, AudioType.MPEG);
        // On error the message is logged and the clip is set to null, so a clip from an earlier
        // word is not reused.
        yield return request.SendWebRequest();
        if (request.error != null)
            Debug.Log(request.error);
        //获取Web请求的音频文件，并且赋值给AudioClip
        _currentWordClip = request.error == null ? DownloadHandlerAudioClip.GetContent(request) : null;
    }
}
