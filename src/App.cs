public class App : Garlalor.Utils.Singleton<App> {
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
    public void EnterLevel(LevelData data) {
        Model.CurrentLevelData = data;
        MonoSingleton<TransitionManager>.Instance.Transition(0.5f, new System.Action(() => {
            this.SceneManager.LoadScene(GameStageSceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
        } ), 0.5f, null);
    }
    public void EnterHome() {
        MonoSingleton<TransitionManager>.Instance.Transition(0.5f, new System.Action(() => {
            this.SceneManager.LoadScene(HomeSceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
        } ), 0.5f, null);
    }
    private App() {
        LDebug.Log("App instantiate.");
        Garlalor.Utils.Singleton<Garlalor.SceneElementManager>.Instance.Init();
        UnityEngine.Application.targetFrameRate = 60;
        Model = new AppModel();
        Statistics = new AppStatistics();
        this.SceneManager = new SceneManager(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        this.TutorialSystem = new TutorialSystem();
    }
    protected override void OnDispose() {
        base.OnDispose();
        LDebug.Log("App destory.");
    }
    public static string HomeSceneName = "Home";
    public static string GameStageSceneName = "GameStage";
}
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
    public System.Action<int> OnCoinCountChange = new System.Action<int>((int count) => {
    } );
    public int CurrentExamLevel = -1;
    public AppModel() {
        NeedDisplayUnlockUI = true;
        _ownCoin = PlayerDataStorage.GetOwnCoinCount();
        this.HomeEnterAction = global::HomeEnterAction.StartUI;
    }
}
public class AppStarter : UnityEngine.MonoBehaviour {
    private void Awake() {
        if (!Garlalor.Utils.Singleton<App>.Instance.SceneManager.BasicSceneLoaded) {
            Garlalor.Utils.Singleton<App>.Instance.SceneManager.LoadBasicScene();
        }
    }
}
public class AppStatistics : Garlalor.ElementModel {
}
public class BasicComponent : UnityEngine.MonoBehaviour {
    private void Start() {
        UnityEngine.SceneManagement.Scene activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        foreach (UnityEngine.GameObject rootObject in activeScene.GetRootGameObjects()) {
            UnityEngine.Object.DontDestroyOnLoad(rootObject);
        }
        Garlalor.Utils.Singleton<App>.Instance.SceneManager.BasicSceneLoadComplete();
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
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
    public static void SetDisplayFireNumber(int value) {
        Storage.Instance.SetInt(NumberOfTrophies, value);
    }
    public static int GetDisplayFireNumber() {
        return Storage.Instance.GetInt(NumberOfTrophies, 0);
    }
    public static void SetLevelIsPassKey(int levelID, bool isPass) {
        Storage.Instance.SetBool(string.Format("{0}_{1}", levelID, LevelIsPassKey), isPass);
    }
    public static bool GetLevelIsPassKey(int levelID) {
        return Storage.Instance.GetBool(string.Format("{0}_{1}", levelID, LevelIsPassKey), levelID == 1);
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
public class GameConfig : ScriptableSingleton<GameConfig> {
    [UnityEngine.SerializeField]
    public int LevelCount = 81;
    [UnityEngine.SerializeField]
    public int SlideLimitTime = 10;
}
public static class LDebug {
    public static void Log(string debug) {
        if (ScriptableSingleton<LogSwitcher>.Instance.Open) {
            UnityEngine.Debug.Log("<color=#00FF61FF>DevLog: </color>" + debug);
        }
    }
}
public class LogSwitcher : ScriptableSingleton<LogSwitcher> {
    [UnityEngine.SerializeField]
    public bool Open = true;
}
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
    public void LoadBasicScene() {
        BeforeBasicSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        LoadScene(BasicSceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
    }
    public void BasicSceneLoadComplete() {
        BasicSceneLoaded = true;
        if (string.IsNullOrEmpty(BeforeBasicSceneName)) {
            BeforeBasicSceneName = FirstStartSceneName;
        }
        LoadScene(BeforeBasicSceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
    }
    public SceneManager(string currentSceneName) {
        CurrentScene = currentSceneName;
        PreviousScene = "";
    }
    public void LoadScene(string sceneName, UnityEngine.SceneManagement.LoadSceneMode mode = UnityEngine.SceneManagement.LoadSceneMode.Single) {
        PreviousScene = CurrentScene;
        CurrentScene = sceneName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName, mode);
    }
    public static string BasicSceneName = "BasicComponent";
    public static string FirstStartSceneName = "SplashScreen";
}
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
public class AudioManager : MonoSingleton<AudioManager> {
    [UnityEngine.SerializeField]
    private UnityEngine.AudioSource _bgmSource;
    [UnityEngine.SerializeField]
    private UnityEngine.AudioSource _soundSource;
    [UnityEngine.SerializeField]
    private UnityEngine.AudioSource _loopSoundSource;
    [UnityEngine.SerializeField]
    private UnityEngine.AudioClip _originBGMClip;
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
    public void PlayLoopSound(UnityEngine.AudioClip clip) {
        if (IsOpen) {
            _loopSoundSource.clip = clip;
            _loopSoundSource.Play();
        }
    }
    public void StopLoopSound() {
        _loopSoundSource.Stop();
        _loopSoundSource.clip = null;
    }
    public void PlayPointSound(UnityEngine.AudioClip clip, float time) {
        if (IsOpen) {
            UnityEngine.AudioSource pointSource = MonoSingleton<PoolManager>.Instance.CreateObject(PointSourceID, time).GetComponent<UnityEngine.AudioSource>();
            pointSource.clip = clip;
            pointSource.Play();
        }
    }
    public void PlaySoundEffect(UnityEngine.AudioClip clip) {
        if (IsOpen) {
            if (clip != null) {
                _soundSource.clip = clip;
                _soundSource.Play();
                return;
            }
            UnityEngine.Debug.LogWarning("clip are null");
        }
    }
    public void PlayOriginBGM() {
        PlayBGM(_originBGMClip, 0.5f, true, false);
    }
    public void PlayBGM(UnityEngine.AudioClip clip, float volume, bool useFadeOut = false, bool useFadeIn = false) {
        if (!IsOpen) {
            return;
        }
        if (_bgmSource.isPlaying && clip.Equals(_bgmSource.clip)) {
            return;
        }
        _currentAudioData.Volume = volume;
        _currentAudioData.TargetClip = clip;
        _currentAudioData.NeedFadeIn = useFadeIn;
        if (useFadeOut && _bgmSource.isPlaying) {
            DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Tweener>(DG.Tweening.ShortcutExtensions.DOFade(_bgmSource, 0f, _fadeOutDuration), new DG.Tweening.TweenCallback(DoFadeOutComplete));
            return;
        }
        DoFadeOutComplete();
    }
    private void DoFadeOutComplete() {
        _bgmSource.Stop();
        _bgmSource.clip = _currentAudioData.TargetClip;
        _bgmSource.volume = 0f;
        _bgmSource.loop = true;
        _bgmSource.Play();
        if (_currentAudioData.NeedFadeIn && _fadeInDuration > float.Epsilon) {
            DG.Tweening.ShortcutExtensions.DOFade(_bgmSource, _currentAudioData.Volume, _fadeInDuration);
            return;
        }
        _bgmSource.volume = _currentAudioData.Volume;
    }
    public bool IsOpen = true;
    [UnityEngine.SerializeField]
    private float _fadeOutDuration = 2f;
    [UnityEngine.SerializeField]
    private float _fadeInDuration = 2f;
}
public class SceneAudioLooper : UnityEngine.MonoBehaviour {
    [UnityEngine.SerializeField]
    private bool _useFadeInOut;
    [UnityEngine.SerializeField]
    private System.Collections.Generic.List<UnityEngine.AudioClip> _clips;
    private float _clipTimer;
    private void Start() {
        StartPlayNext();
    }
    private void StartPlayNext() {
        _currentIndex++;
        if (_currentIndex >= _clips.Count) {
            _currentIndex = 0;
        }
        UnityEngine.AudioClip nextClip = _clips[_currentIndex];
        MonoSingleton<AudioManager>.Instance.PlayBGM(nextClip, _volume, _useFadeInOut, _useFadeInOut);
        _clipTimer = nextClip.length;
    }
    private void OnDisable() {
        if (Garlalor.Utils.Singleton<App>.Instance.SceneManager.BasicSceneLoaded && !MonoSingleton<AudioManager>.IsQuiting) {
            MonoSingleton<AudioManager>.Instance.StopBGM();
        }
    }
    private void Update() {
        if (_clipTimer > 0f) {
            _clipTimer -= UnityEngine.Time.deltaTime;
            return;
        }
        StartPlayNext();
    }
    [UnityEngine.SerializeField]
    private float _volume = 1f;
    private int _currentIndex = -1;
}
public class DebugAd : IDebugPage {
    public string Title {
        get {
            return "AD";
        }
    }
    public void Draw() {
    }
}
public class DebugGoldenKey : IDebugPage {
    public string Title {
        get {
            return "GoldenKey";
        }
    }
    public void Draw() {
        if (UnityEngine.GUILayout.Button("Delete all Local data")) {
            UnityEngine.PlayerPrefs.DeleteAll();
        }
        if (UnityEngine.GUILayout.Button("Add coin 100")) {
            Garlalor.Utils.Singleton<App>.Instance.Model.OwnCoin += 100;
        }
        if (UnityEngine.GUILayout.Button("Close Debug Console")) {
            UnityEngine.Object.FindObjectOfType<DebugConsoleControl>().enabled = false;
            UnityEngine.Object.FindObjectOfType<DebugConsole>().enabled = false;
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
        if (UnityEngine.GUILayout.Button("OpenNextChapter")) {
            PlayerDataStorage.SetDisplayChapterNumber(PlayerDataStorage.GetDisplayChapterNumber() + 1);
        }
        if (UnityEngine.GUILayout.Button("OpenNext Level")) {
            for (int levelID = 1; levelID < ScriptableSingleton<GameConfig>.Instance.LevelCount; levelID++) {
                if (!PlayerDataStorage.GetLevelIsPassKey(levelID)) {
                    PlayerDataStorage.SetLevelIsPassKey(levelID, true);
                    UnityEngine.Debug.Log("Open " + levelID);
                    break;
                }
            }
        }
        if (UnityEngine.GUILayout.Button("OpenAllLevel")) {
            for (int levelID = 1; levelID <= ScriptableSingleton<GameConfig>.Instance.LevelCount; levelID++) {
                PlayerDataStorage.SetLevelIsPassKey(levelID, true);
            }
        }
        if (UnityEngine.GUILayout.Button("CloseAllLevel")) {
            for (int levelID = 1; levelID <= ScriptableSingleton<GameConfig>.Instance.LevelCount; levelID++) {
                PlayerDataStorage.SetLevelIsPassKey(levelID, false);
            }
        }
        if (UnityEngine.GUILayout.Button("PassTest")) {
            PlayerDataStorage.SetDisplayFireNumber(PlayerDataStorage.GetDisplayFireNumber() + 1);
        }
        UnityEngine.GUILayout.BeginHorizontal();
        _currentSelectLevel = UnityEngine.GUILayout.TextField(_currentSelectLevel);
        if (UnityEngine.GUILayout.Button("EnterSelectLevel") && int.TryParse(_currentSelectLevel, out int levelNumber)) {
            LevelData levelData = UnityEngine.Resources.Load<LevelData>("LevelDatas/" + levelNumber);
            Garlalor.Utils.Singleton<App>.Instance.EnterLevel(levelData);
        }
        UnityEngine.GUILayout.EndHorizontal();
        UnityEngine.GUILayout.BeginHorizontal();
        _currentExamLevel = UnityEngine.GUILayout.TextField(_currentExamLevel);
        if (UnityEngine.GUILayout.Button("SetNumberOfPasses") && int.TryParse(_currentExamLevel, out int passCount)) {
            PlayerDataStorage.SetDisplayFireNumber(passCount);
            for (int examID = 0; examID < 27; examID++) {
                PlayerDataStorage.SetExamIsPassKey(examID, false);
            }
            for (int examID = 0; examID < passCount; examID++) {
                PlayerDataStorage.SetExamIsPassKey(examID, true);
            }
        }
        UnityEngine.GUILayout.EndHorizontal();
    }
}
public class AppStoreManager : MonoSingleton<AppStoreManager>, UnityEngine.Purchasing.IStoreListener {
    private UnityEngine.Purchasing.IStoreController _controller;
    private UnityEngine.Purchasing.IExtensionProvider _extensionProvider;
    private const string ProductId = "CrackCollect001";
    private bool _isPurchaseSucceed;
    private bool _isOpenPayPullUpWaitingScreen;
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
public class Home : Garlalor.GenericSceneElement<Home, HomeState> {
    public HomeModel HomeModel {
        get;
        set;
    }
    protected override void OnInit(object data) {
        this.HomeModel = new HomeModel();
        Views.Add(base.GetComponentInChildren<HomeStartUI>(true));
        Views.Add(base.GetComponentInChildren<LevelSelectUI>(true));
        Views.Add(base.GetComponentInChildren<ExamViews>(true));
        Views.Add(base.GetComponentInChildren<ExamJudgmentUI>(true));
        Views.Add(base.GetComponentInChildren<ExamEndUI>(true));
        Views.Add(base.GetComponentInChildren<GoBackStartPage>(true));
        Views.Add(base.GetComponentInChildren<StageClearUI>(true));
        Views.Add(base.GetComponentInChildren<PriceDisplayPage>(true));
        AddState(new HomeStartState(), HomeState.HomeStart);
    }
    private void Start() {
        if (Garlalor.Utils.Singleton<App>.Instance.SceneManager.BasicSceneLoaded) {
            StateModel.CurrentState = HomeState.HomeStart;
        }
    }
}
