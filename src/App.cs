/*
 * Holds the app-wide state and the start-up sequence. App is a singleton whose private constructor
 * builds the model, statistics, tutorial system and a scene tracker seeded with the active scene.
 * AppStarter swaps the BasicComponent scene in for the current one. BasicComponent then keeps that
 * scene's root objects (audio, transitions, pool, store and others) alive across loads, flags the
 * load as done, and brings the earlier scene back additively. Coins and progress persist through
 * PlayerDataStorage; the rest are debug pages, audio and purchase singletons, and the Home scene
 * element.
 */
using DG.Tweening;
using Garlalor;
using Garlalor.Utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class App : Singleton<App> {
    public AppModel Model {
        get;
        private set;
    }
    public SceneManager SceneManager {
        get;
        private set;
    }
    public AppStatistics Statistics {
        get;
        private set;
    }
    public TutorialSystem TutorialSystem {
        get;
        private set;
    }
    /// <summary>
    /// The level is stored on the model before the transition, so it is already set when GameStage
    /// loads. The Single load itself runs inside the callback handed to TransitionManager, between
    /// the two 0.5f arguments.
    /// </summary>
    public void EnterLevel(LevelData data) {
        Model.CurrentLevelData = data;
        MonoSingleton<TransitionManager>.Instance.Transition(0.5f, () => {
            SceneManager.LoadScene(GameStageSceneName, LoadSceneMode.Single);
        }, 0.5f, null);
    }
    /// <summary>
    /// Uses the same transition as EnterLevel but loads Home. It sets nothing on the model, so the
    /// last stored HomeEnterAction stays in place.
    /// </summary>
    public void EnterHome() {
        MonoSingleton<TransitionManager>.Instance.Transition(0.5f, () => {
            SceneManager.LoadScene(HomeSceneName, LoadSceneMode.Single);
        }, 0.5f, null);
    }
    /// <summary>
    /// SceneElementManager is initialized first, and the frame rate target is set to 60. AppModel
    /// reads the saved coin count as it is built. The SceneManager is seeded with whichever scene
    /// is active at that moment, so CurrentScene names the scene in which App was first reached.
    /// </summary>
    private App() {
        LDebug.Log("App instantiate.");
        Singleton<SceneElementManager>.Instance.Init();
        Application.targetFrameRate = 60;
        Model = new AppModel();
        Statistics = new AppStatistics();
        SceneManager = new SceneManager(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        TutorialSystem = new TutorialSystem();
    }
    protected override void OnDispose() {
        base.OnDispose();
        LDebug.Log("App destory.");
    }
    public static string HomeSceneName = "Home";
    public static string GameStageSceneName = "GameStage";
}
/// <summary>
/// Shared run-time state. Only OwnCoin writes through to storage; every other member lives in
/// memory and starts from the constructor or its initializer.
/// </summary>
public class AppModel {
    public int CurrentChapterNumber;
    private int _ownCoin;
    private HomeEnterAction _homeEnterAction;
    public LevelData CurrentLevelData {
        get;
        set;
    }
    public HomeEnterAction HomeEnterAction {
        get;
        set;
    }
    public bool NeedDisplayUnlockUI {
        get;
        set;
    }
    /// <summary>
    /// The setter acts only on a real change: it saves the new count, then notifies listeners. For
    /// example, with 50 coins, setting 50 does nothing, while setting 150 saves 150 and calls
    /// OnCoinCountChange(150).
    /// </summary>
    public int OwnCoin {
        get {
            return _ownCoin;
        }
        set {
            if (_ownCoin != value) {
                _ownCoin = value;
                PlayerDataStorage.SetOwnCoinCount(value);
                OnCoinCountChange.Invoke(value);
            }
        }
    }
    /// <summary>
    /// Starts as an empty lambda so the setter can call Invoke directly. It must stay non-null for
    /// coin changes to go through.
    /// </summary>
    public System.Action<int> OnCoinCountChange = count => { };
    public int CurrentExamLevel = -1;
    /// <summary>
    /// Coins are loaded straight into the field, bypassing the setter, so nothing is saved or
    /// signalled at construction.
    /// </summary>
    public AppModel() {
        NeedDisplayUnlockUI = true;
        _ownCoin = PlayerDataStorage.GetOwnCoinCount();
        HomeEnterAction = HomeEnterAction.StartUI;
    }
}
/// <summary>
/// Placed in the splash scene. On first start it swaps the current scene for BasicComponent. When
/// BasicComponent brings the splash scene back additively, this Awake runs again, but
/// BasicSceneLoaded is true by then, so the swap happens only once.
/// </summary>
public class AppStarter : MonoBehaviour {
    private void Awake() {
        if (!Singleton<App>.Instance.SceneManager.BasicSceneLoaded) {
            Singleton<App>.Instance.SceneManager.LoadBasicScene();
        }
    }
}
public class AppStatistics : ElementModel {
}
/// <summary>
/// Marks every root object of the active scene, which after the Single load is the BasicComponent
/// scene, so they outlive later Single loads. It then reports completion, which loads the
/// remembered scene additively, and destroys its own object.
/// </summary>
public class BasicComponent : MonoBehaviour {
    private void Start() {
        Scene activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        foreach (GameObject rootObject in activeScene.GetRootGameObjects()) {
            DontDestroyOnLoad(rootObject);
        }
        Singleton<App>.Instance.SceneManager.BasicSceneLoadComplete();
        Destroy(gameObject);
    }
}
/// <summary>
/// Maps game progress to keys in Storage. Per-item flags use "{id}_{suffix}" keys, so level 3's
/// flag is stored under "3_LevelIsPassKey" and exam 3's under "3_NumberOfExams". Values never
/// written read back as 0 or false, except in GetLevelIsPassKey.
/// </summary>
public class PlayerDataStorage {
    private const int FirstLevelID = 1;
    private const string OwnCoinKey = "OwnCoinKey";
    private const string DisplayChapterNumber = "DisplayChapterNumber";
    private const string LevelIsPassKey = "LevelIsPassKey";
    private const string NumberOfTrophies = "NumberOfTrophies";
    private const string NumberOfExams = "NumberOfExams";
    private const string CompleteGameClearance = "CompleteGameClearance";
    public static void SetDisplayChapterNumber(int value) {
        Storage.Instance.SetInt(DisplayChapterNumber, value);
    }
    public static int GetDisplayChapterNumber() {
        return Storage.Instance.GetInt(DisplayChapterNumber, 0);
    }
    /// <summary>
    /// The fire count is kept under the NumberOfTrophies key.
    /// </summary>
    public static void SetDisplayFireNumber(int value) {
        Storage.Instance.SetInt(NumberOfTrophies, value);
    }
    public static int GetDisplayFireNumber() {
        return Storage.Instance.GetInt(NumberOfTrophies, 0);
    }
    public static void SetLevelIsPassKey(int levelID, bool isPass) {
        Storage.Instance.SetBool(string.Format("{0}_{1}", levelID, LevelIsPassKey), isPass);
    }
    /// <summary>
    /// Only level 1 defaults to true, so it counts as passed with nothing saved:
    /// GetLevelIsPassKey(1) is true and GetLevelIsPassKey(2) is false. An explicit false saved for
    /// level 1 still wins over the default.
    /// </summary>
    public static bool GetLevelIsPassKey(int levelID) {
        return Storage.Instance.GetBool(string.Format("{0}_{1}", levelID, LevelIsPassKey), levelID == FirstLevelID);
    }
    public static void SetExamIsPassKey(int examID, bool isGetFire) {
        Storage.Instance.SetBool(string.Format("{0}_{1}", examID, NumberOfExams), isGetFire);
    }
    public static bool GetExamIsPassKey(int examID) {
        return Storage.Instance.GetBool(string.Format("{0}_{1}", examID, NumberOfExams), false);
    }
    public static void SetOwnCoinCount(int value) {
        Storage.Instance.SetInt(OwnCoinKey, value);
    }
    public static int GetOwnCoinCount() {
        return Storage.Instance.GetInt(OwnCoinKey, 0);
    }
    public static void SetCompleteGameClearance(bool isCompleteGameClearance) {
        Storage.Instance.SetBool(CompleteGameClearance, isCompleteGameClearance);
    }
    public static bool GetCompleteGameClearance() {
        return Storage.Instance.GetBool(CompleteGameClearance, false);
    }
}
/// <summary>
/// Serialized settings. LevelCount bounds the level loops in DebugLevel.
/// </summary>
public class GameConfig : ScriptableSingleton<GameConfig> {
    [SerializeField]
    public int LevelCount = 81;
    [SerializeField]
    public int SlideLimitTime = 10;
}
/// <summary>
/// Logs only while LogSwitcher.Open is true, and prefixes each message with a rich-text color tag.
/// </summary>
public static class LDebug {
    public static void Log(string debug) {
        if (ScriptableSingleton<LogSwitcher>.Instance.Open) {
            Debug.Log("<color=#00FF61FF>DevLog: </color>" + debug);
        }
    }
}
public class LogSwitcher : ScriptableSingleton<LogSwitcher> {
    [SerializeField]
    public bool Open = true;
}
/// <summary>
/// Tracks current and previous scene names on top of Unity's SceneManager and drives the
/// BasicComponent detour. LoadBasicScene remembers where it came from, and BasicSceneLoadComplete
/// goes back there.
/// </summary>
public class SceneManager {
    public string CurrentScene {
        get;
        private set;
    }
    public string PreviousScene {
        get;
        private set;
    }
    public bool BasicSceneLoaded {
        get;
        private set;
    }
    public string BeforeBasicSceneName {
        get;
        private set;
    }
    /// <summary>
    /// The active scene name is read first so that it names the scene being left. For example, from
    /// SplashScreen this stores "SplashScreen" and then loads BasicComponent.
    /// </summary>
    public void LoadBasicScene() {
        BeforeBasicSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        LoadScene(BasicSceneName, LoadSceneMode.Single);
    }
    /// <summary>
    /// The flag is set before the load so an AppStarter in the reloaded scene skips another swap.
    /// An empty remembered name falls back to the splash scene. Additive mode keeps the
    /// BasicComponent scene loaded.
    /// </summary>
    public void BasicSceneLoadComplete() {
        BasicSceneLoaded = true;
        if (string.IsNullOrEmpty(BeforeBasicSceneName)) {
            BeforeBasicSceneName = FirstStartSceneName;
        }
        LoadScene(BeforeBasicSceneName, LoadSceneMode.Additive);
    }
    public SceneManager(string currentSceneName) {
        CurrentScene = currentSceneName;
        PreviousScene = "";
    }
    /// <summary>
    /// Each load made through this class shifts the names. With CurrentScene "SplashScreen",
    /// LoadScene("Home") leaves PreviousScene "SplashScreen" and CurrentScene "Home". Additive
    /// loads shift them too; loads made directly on Unity's SceneManager are not recorded.
    /// </summary>
    public void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) {
        PreviousScene = CurrentScene;
        CurrentScene = sceneName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName, mode);
    }
    public static string BasicSceneName = "BasicComponent";
    public static string FirstStartSceneName = "SplashScreen";
}
/// <summary>
/// Forwards game events one-to-one to Tianti.AppLogger. Awake initializes the logger with the app
/// id and channel.
/// </summary>
public class TianTiManager : MonoSingleton<TianTiManager> {
    private const string AppId = "YOUR_TIANTI_APP_ID";
    private const string AppChannel = "TapTap";
    public void Awake() {
        Tianti.AppLogger.init(AppId, AppChannel);
    }
    public void OnSubStart(string levelName) {
        Tianti.AppLogger.onSubStart(levelName);
    }
    public void OnSubEnd(string levelName) {
        Tianti.AppLogger.onSubEnd(levelName);
    }
    public void OnPassFail(bool levelPassOrFail) {
        Tianti.AppLogger.onPassFail(levelPassOrFail);
    }
    public void OnExchange(string items, int number, string levelName) {
        Tianti.AppLogger.onExchange(items, number, levelName);
    }
    public void OnUse(string item, int number, string levelName) {
        Tianti.AppLogger.onUse(item, number, levelName);
    }
    public void OnBuy(string payService, string item, int number, float value, string levelName) {
        Tianti.AppLogger.onBuy(payService, item, number, value, levelName);
    }
    public void OnReward(string item, int count, string levelName) {
        Tianti.AppLogger.onReward(item, count, levelName);
    }
    public void OnShare(string service, string item, string levelName) {
        Tianti.AppLogger.onShare(service, item, levelName);
    }
    public void OnCollect(string item, int count, string levelName) {
        Tianti.AppLogger.onCollect(item, count, levelName);
    }
}
/// <summary>
/// Owns three AudioSources, for background music, one-shot effects and a looping effect, and uses
/// pooled objects for point sounds. IsOpen gates every play call but not the stop calls. Music
/// changes go through PlayBGM, which parks the request in _currentAudioData so the fade-out
/// callback can finish it.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager> {
    [SerializeField]
    private AudioSource _bgmSource;
    [SerializeField]
    private AudioSource _soundSource;
    [SerializeField]
    private AudioSource _loopSoundSource;
    [SerializeField]
    private AudioClip _originBGMClip;
    private AudioData _currentAudioData;
    private const string PointSourceID = "PointSource";
    protected override void HandleAwake() {
        _currentAudioData = new AudioData();
    }
    public void StopBGM() {
        _bgmSource.Stop();
    }
    public void ContinueBGM() {
        _bgmSource.Play();
    }
    public void PlayLoopSound(AudioClip clip) {
        if (IsOpen) {
            _loopSoundSource.clip = clip;
            _loopSoundSource.Play();
        }
    }
    public void StopLoopSound() {
        _loopSoundSource.Stop();
        _loopSoundSource.clip = null;
    }
    /// <summary>
    /// Takes a pooled object by PointSourceID from PoolManager, passing time along, and plays the
    /// clip on that object's AudioSource rather than on a shared source.
    /// </summary>
    public void PlayPointSound(AudioClip clip, float time) {
        if (IsOpen) {
            AudioSource pointSource = MonoSingleton<PoolManager>.Instance.CreateObject(PointSourceID, time).GetComponent<AudioSource>();
            pointSource.clip = clip;
            pointSource.Play();
        }
    }
    /// <summary>
    /// A null clip only logs a warning, and only while sound is open; the previous clip stays on
    /// _soundSource.
    /// </summary>
    public void PlaySoundEffect(AudioClip clip) {
        if (IsOpen) {
            if (clip != null) {
                _soundSource.clip = clip;
                _soundSource.Play();
                return;
            }
            Debug.LogWarning("clip are null");
        }
    }
    /// <summary>
    /// Uses volume 0.5 with fade-out and no fade-in. A playing track fades to 0 over
    /// _fadeOutDuration (2 by default), then the origin clip starts straight at 0.5.
    /// </summary>
    public void PlayOriginBGM() {
        PlayBGM(_originBGMClip, 0.5f, true, false);
    }
    public void PlayBGM(AudioClip clip, float volume, bool useFadeOut = false, bool useFadeIn = false) {
        if (!IsOpen) {
            return;
        }
        // A request for the clip already playing is ignored, so a caller can repeat its clip
        // without restarting it.
        if (_bgmSource.isPlaying && clip.Equals(_bgmSource.clip)) {
            return;
        }
        // The request is stored rather than passed because the OnComplete callback takes no
        // arguments. A callback still pending from an earlier fade-out reads whatever the latest
        // call stored.
        _currentAudioData.Volume = volume;
        _currentAudioData.TargetClip = clip;
        _currentAudioData.NeedFadeIn = useFadeIn;
        if (useFadeOut && _bgmSource.isPlaying) {
            _bgmSource.DOFade(0f, _fadeOutDuration).OnComplete(DoFadeOutComplete);
            return;
        }
        DoFadeOutComplete();
    }
    /// <summary>
    /// Starts the new clip looped at volume 0. It then tweens up to the stored volume over
    /// _fadeInDuration, or sets the volume directly when no fade-in is asked or the duration is
    /// about zero.
    /// </summary>
    private void DoFadeOutComplete() {
        _bgmSource.Stop();
        _bgmSource.clip = _currentAudioData.TargetClip;
        _bgmSource.volume = 0f;
        _bgmSource.loop = true;
        _bgmSource.Play();
        if (_currentAudioData.NeedFadeIn && _fadeInDuration > float.Epsilon) {
            _bgmSource.DOFade(_currentAudioData.Volume, _fadeInDuration);
            return;
        }
        _bgmSource.volume = _currentAudioData.Volume;
    }
    public bool IsOpen = true;
    [SerializeField]
    private float _fadeOutDuration = 2f;
    [SerializeField]
    private float _fadeInDuration = 2f;
}
/// <summary>
/// Plays its clips as background music in turn, wrapping back to the first. _currentIndex starts at
/// -1 so the first call plays index 0; with three clips the order is 0, 1, 2, 0. Each clip's length
/// becomes a countdown that Update lowers by frame time, asking for the next clip once it reaches
/// 0.
/// </summary>
public class SceneAudioLooper : MonoBehaviour {
    [SerializeField]
    private bool _useFadeInOut;
    [SerializeField]
    private List<AudioClip> _clips;
    private float _clipTimer;
    private void Start() {
        StartPlayNext();
    }
    private void StartPlayNext() {
        _currentIndex++;
        if (_currentIndex >= _clips.Count) {
            _currentIndex = 0;
        }
        AudioClip nextClip = _clips[_currentIndex];
        // With a single clip, PlayBGM finds that clip already playing and returns, so the looped
        // source keeps going.
        MonoSingleton<AudioManager>.Instance.PlayBGM(nextClip, _volume, _useFadeInOut, _useFadeInOut);
        _clipTimer = nextClip.length;
    }
    /// <summary>
    /// Stops the music only when the BasicComponent scene has loaded and AudioManager is not
    /// flagged as quitting.
    /// </summary>
    private void OnDisable() {
        if (Singleton<App>.Instance.SceneManager.BasicSceneLoaded && !MonoSingleton<AudioManager>.IsQuiting) {
            MonoSingleton<AudioManager>.Instance.StopBGM();
        }
    }
    private void Update() {
        if (_clipTimer > 0f) {
            _clipTimer -= Time.deltaTime;
            return;
        }
        StartPlayNext();
    }
    [SerializeField]
    private float _volume = 1f;
    private int _currentIndex = -1;
}
/// <summary>
/// Debug tab titled AD; it draws nothing.
/// </summary>
public class DebugAd : IDebugPage {
    public string Title {
        get {
            return "AD";
        }
    }
    public void Draw() {
    }
}
/// <summary>
/// Debug tab with data tools. Deleting wipes every PlayerPrefs key at once. Adding coins goes
/// through OwnCoin, so the new total is saved and listeners are told. Closing disables both debug
/// behaviours; a disabled MonoBehaviour gets no OnGUI calls, so even the toggle button disappears.
/// </summary>
public class DebugGoldenKey : IDebugPage {
    public string Title {
        get {
            return "GoldenKey";
        }
    }
    public void Draw() {
        if (GUILayout.Button("Delete all Local data")) {
            PlayerPrefs.DeleteAll();
        }
        if (GUILayout.Button("Add coin 100")) {
            Singleton<App>.Instance.Model.OwnCoin += 100;
        }
        if (GUILayout.Button("Close Debug Console")) {
            Object.FindObjectOfType<DebugConsoleControl>().enabled = false;
            Object.FindObjectOfType<DebugConsole>().enabled = false;
        }
    }
}
public class DebugLevel : IDebugPage {
    private string _currentSelectLevel;
    private string _currentExamLevel;
    public string Title {
        get {
            return "Level";
        }
    }
    public void Draw() {
        if (GUILayout.Button("OpenNextChapter")) {
            PlayerDataStorage.SetDisplayChapterNumber(PlayerDataStorage.GetDisplayChapterNumber() + 1);
        }
        // Marks the first level not yet passed, searching ids 1 to LevelCount - 1 (1 to 80 with
        // the default 81), and stops after one.
        if (GUILayout.Button("OpenNext Level")) {
            for (int levelID = 1; levelID < ScriptableSingleton<GameConfig>.Instance.LevelCount; levelID++) {
                if (!PlayerDataStorage.GetLevelIsPassKey(levelID)) {
                    PlayerDataStorage.SetLevelIsPassKey(levelID, true);
                    Debug.Log("Open " + levelID);
                    break;
                }
            }
        }
        if (GUILayout.Button("OpenAllLevel")) {
            for (int levelID = 1; levelID <= ScriptableSingleton<GameConfig>.Instance.LevelCount; levelID++) {
                PlayerDataStorage.SetLevelIsPassKey(levelID, true);
            }
        }
        // This also writes false for level 1, overriding its default of passed.
        if (GUILayout.Button("CloseAllLevel")) {
            for (int levelID = 1; levelID <= ScriptableSingleton<GameConfig>.Instance.LevelCount; levelID++) {
                PlayerDataStorage.SetLevelIsPassKey(levelID, false);
            }
        }
        if (GUILayout.Button("PassTest")) {
            PlayerDataStorage.SetDisplayFireNumber(PlayerDataStorage.GetDisplayFireNumber() + 1);
        }
        GUILayout.BeginHorizontal();
        _currentSelectLevel = GUILayout.TextField(_currentSelectLevel);
        // The button is drawn every frame because it is evaluated first. The level loads only when
        // the field parses as an int, from Resources at "LevelDatas/<number>".
        if (GUILayout.Button("EnterSelectLevel") && int.TryParse(_currentSelectLevel, out int levelNumber)) {
            LevelData levelData = Resources.Load<LevelData>("LevelDatas/" + levelNumber);
            Singleton<App>.Instance.EnterLevel(levelData);
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        _currentExamLevel = GUILayout.TextField(_currentExamLevel);
        // Sets the fire count, clears exams 0 to 26, then marks 0 to passCount - 1 passed. For
        // example, entering 5 passes exams 0 to 4 and leaves 5 to 26 cleared.
        if (GUILayout.Button("SetNumberOfPasses") && int.TryParse(_currentExamLevel, out int passCount)) {
            PlayerDataStorage.SetDisplayFireNumber(passCount);
            for (int examID = 0; examID < 27; examID++) {
                PlayerDataStorage.SetExamIsPassKey(examID, false);
            }
            for (int examID = 0; examID < passCount; examID++) {
                PlayerDataStorage.SetExamIsPassKey(examID, true);
            }
        }
        GUILayout.EndHorizontal();
    }
}
/// <summary>
/// Sells one non-consumable product through Unity IAP and reports results through two events. Start
/// initializes purchasing with this object as the listener. OnInitialized stores the controller and
/// extension provider that PurchaseClicked and RestoreButtonClick need, so both rely on
/// initialization having completed.
/// </summary>
public class AppStoreManager : MonoSingleton<AppStoreManager>, UnityEngine.Purchasing.IStoreListener {
    private UnityEngine.Purchasing.IStoreController _controller;
    private UnityEngine.Purchasing.IExtensionProvider _extensionProvider;
    private const string ProductId = "CrackCollect001";
    private bool _isPurchaseSucceed;
    private bool _isOpenPayPullUpWaitingScreen;
    /// <summary>
    /// Unlike OwnCoin, both setters here invoke their event on every assignment, even when the
    /// value is unchanged.
    /// </summary>
    public bool IsPayPullUpWaitingScreen {
        get {
            return _isOpenPayPullUpWaitingScreen;
        }
        set {
            _isOpenPayPullUpWaitingScreen = value;
            OnPayPullUpWaitingScreen.Invoke(_isOpenPayPullUpWaitingScreen);
        }
    }
    public bool IsPurchaseSucceed {
        get {
            return _isPurchaseSucceed;
        }
        set {
            _isPurchaseSucceed = value;
            OnPurchaseSucceeds.Invoke(_isPurchaseSucceed);
            if (value) {
                MonoSingleton<FloatingWindow>.Instance.Show("购买成功！后续关卡已经解锁。");
            }
        }
    }
    public void OnInitialized(UnityEngine.Purchasing.IStoreController controller, UnityEngine.Purchasing.IExtensionProvider extensions) {
        _controller = controller;
        _extensionProvider = extensions;
    }
    public void OnInitializeFailed(UnityEngine.Purchasing.InitializationFailureReason error) {
    }
    /// <summary>
    /// A matching product sets the success flag, which fires its event and shows a floating
    /// message. It also sets the waiting-screen flag and logs a buy event. Complete is returned for
    /// every product, so the store treats each purchase as finished.
    /// </summary>
    public UnityEngine.Purchasing.PurchaseProcessingResult ProcessPurchase(UnityEngine.Purchasing.PurchaseEventArgs e) {
        if (e.purchasedProduct.definition.id == ProductId) {
            IsPurchaseSucceed = true;
            IsPayPullUpWaitingScreen = true;
            MonoSingleton<TianTiManager>.Instance.OnBuy("AppStore", "后续关卡的解锁", 1, 6f, "第三章");
        }
        return UnityEngine.Purchasing.PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(UnityEngine.Purchasing.Product item, UnityEngine.Purchasing.PurchaseFailureReason r) {
        IsPayPullUpWaitingScreen = true;
    }
    public void PurchaseClicked() {
        _controller.InitiatePurchase(ProductId);
    }
    public void RestoreButtonClick() {
        _extensionProvider.GetExtension<UnityEngine.Purchasing.IAppleExtensions>().RestoreTransactions(new System.Action<bool>(OnTransactionsRestored));
    }
    private void Start() {
        Initialized();
    }
    private void Initialized() {
        UnityEngine.Purchasing.ConfigurationBuilder builder = UnityEngine.Purchasing.ConfigurationBuilder.Instance(UnityEngine.Purchasing.StandardPurchasingModule.Instance());
        builder.AddProduct(ProductId, UnityEngine.Purchasing.ProductType.NonConsumable);
        UnityEngine.Purchasing.UnityPurchasing.Initialize(this, builder);
    }
    /// <summary>
    /// On a successful restore, a receipt on the product sets the success flag. A failed restore or
    /// a missing receipt changes nothing.
    /// </summary>
    private void OnTransactionsRestored(bool isSuccess) {
        UnityEngine.Debug.Log("OnTransactionsRestored:" + isSuccess.ToString());
        if (!isSuccess) {
            return;
        }
        UnityEngine.Purchasing.Product product = _controller.products.WithID(ProductId);
        if (product != null && product.hasReceipt) {
            IsPurchaseSucceed = true;
        }
    }
    public System.Action<bool> OnPurchaseSucceeds = new System.Action<bool>((bool succeeded) => {
    } );
    public System.Action<bool> OnPayPullUpWaitingScreen = new System.Action<bool>((bool isOpen) => {
    } );
}
/// <summary>
/// OnInit collects the views from the children in a fixed order and registers the start state.
/// GenericSceneElement.Init then gives each found view this Home as its context. Start enters
/// HomeStart only if the BasicComponent scene has already loaded; otherwise it leaves the state
/// unset.
/// </summary>
public class Home : GenericSceneElement<Home, HomeState> {
    public HomeModel HomeModel {
        get;
        set;
    }
    protected override void OnInit(object data) {
        HomeModel = new HomeModel();
        // Passing true searches the whole child tree including inactive objects, which the views
        // start as. A missing view adds null, which HandContext skips.
        Views.Add(GetComponentInChildren<HomeStartUI>(true));
        Views.Add(GetComponentInChildren<LevelSelectUI>(true));
        Views.Add(GetComponentInChildren<ExamViews>(true));
        Views.Add(GetComponentInChildren<ExamJudgmentUI>(true));
        Views.Add(GetComponentInChildren<ExamEndUI>(true));
        Views.Add(GetComponentInChildren<GoBackStartPage>(true));
        Views.Add(GetComponentInChildren<StageClearUI>(true));
        Views.Add(GetComponentInChildren<PriceDisplayPage>(true));
        AddState(new HomeStartState(), HomeState.HomeStart);
    }
    private void Start() {
        if (Singleton<App>.Instance.SceneManager.BasicSceneLoaded) {
            StateModel.CurrentState = HomeState.HomeStart;
        }
    }
}
