/*
 * Chapter map screen built from up to nine chapter prefabs loaded from Resources and placed under
 * a horizontally scrolling content. The first enable loads and instantiates the chapters, scrolls
 * to the displayed or current chapter, then refreshes every chapter view; later enables only
 * refresh. A refresh may play the unlock animation for a new chapter and resizes the scroll view
 * from the stored displayed chapter count. Until full clearance is stored, each enable checks all
 * 27 exam pass keys and shows the stage clear screen when every key is set.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;
using ContentSizeFitter = UnityEngine.UI.ContentSizeFitter;

public class LevelSelectUI : ElementUI<Home>
{
    [SerializeField] private ScrollRect _scroll;
    [SerializeField] private RectTransform _content;
    private const float WidthChapterUi = 2048; //ipad 是2048*1536
    /// <summary>
    /// The first chapter is wider than the rest, so offsets are (n - 1) * 2048 + 2450 rather than n
    /// * 2048.
    /// </summary>
    private const float WidthFirstChapterUi = 2450;
    private const float HeightChapterUi = 1536;
    /// <summary>
    /// Full content width; the scroll view size is this minus the width of the chapters already
    /// revealed.
    /// </summary>
    private const float WidthContentUi = 19690f;
    private const int NumberOfLevelsChapterPrefab = 9;
    /// <summary>
    /// Horizontal anchored offset applied to the scroll view on iPad.
    /// </summary>
    private const int DifferenceUsedForAdaptation = -385;
    /// <summary>
    /// Exam pass keys 0 to 26 must all be set for full clearance.
    /// </summary>
    private const int NumberOfExamButtons = 27;
    private readonly List<GameObject> _chapterPrefabs = new List<GameObject>();
    private readonly List<ChapterLevelView> _chapterLevelViews = new List<ChapterLevelView>();

    public void InitContentPositionAccordingNumberOfChapters()
    {
        //设置Content的坐标
        if (PlayerDataStorage.GetDisplayChapterNumber() == 0)
        {
            _content.localPosition = new Vector2(0, 0);
        }
        else
        {
            // For displayed chapter n > 0 the content shifts left by (n - 1) * 2048 + 2450; e.g. n
            // = 2 gives x = -4498.
            _content.localPosition =
                new Vector2(-((PlayerDataStorage.GetDisplayChapterNumber() - 1)
                              * WidthChapterUi + WidthFirstChapterUi), 0);
        }

        // A nonzero current chapter in the app model overrides the position set from storage.
        if (Singleton<App>.Instance.Model.CurrentChapterNumber == 0)
        {
            return;
        }

        // Subtracting 2 sends current chapter 1 to -1, which sits at 0; current chapter 3 gives
        // -(1 * 2048 + 2450) = -4498.
        int chapterNumber = Singleton<App>.Instance.Model.CurrentChapterNumber - 2;
        _content.localPosition = (chapterNumber == -1
            ? new Vector2(0, 0)
            : new Vector2(-(chapterNumber * WidthChapterUi + WidthFirstChapterUi), 0));
        
    }

    /// <summary>
    /// 根据章节数（即幕数），初始化scroll大小
    /// </summary>
    /// <param name="chapterNumber"> 章节数（即幕数）</param>
    public void InitScrollViewSize(int chapterNumber)
    {
        // Scrolling stays off while no chapter is revealed and is turned back on below for any
        // positive count.
        _scroll.horizontal = false;
        int number = chapterNumber - 1;
        // The size shrinks as chapters open: on iPad by n * 2048, elsewhere by the wider first
        // chapter plus (n - 1) * 2048; e.g. n = 2 off iPad gives 19690 - 2048 - 2450 = 15192.
        Vector2 vector = ScreenSizeFitter.IsIPad
            ? new Vector2(WidthContentUi - chapterNumber * WidthChapterUi, HeightChapterUi)
            : (chapterNumber == 0
                ? new Vector2(WidthContentUi, HeightChapterUi)
                : new Vector2(
                    WidthContentUi - number * WidthChapterUi - WidthFirstChapterUi,
                    HeightChapterUi));


        if (ScreenSizeFitter.IsIPad)
        {
            _scroll.GetComponent<RectTransform>().anchoredPosition = new Vector2(DifferenceUsedForAdaptation, 0);
        }

        if (chapterNumber > 0)
        {
            _scroll.horizontal = true;
        }

        _scroll.GetComponent<RectTransform>().sizeDelta = vector;
    }

    /// <summary>
    /// 播放新开放章节的动画，并且为新章节开放云朵遮挡
    /// </summary>
    public void PlayEnterNewChapterAnimation()
    {
        
        // Plays the cloud animation on the view after the displayed chapter.
        // UnlockNewChapterAnimation returns early when the displayed number is 8 or more, which
        // keeps this index at 8 or below.
        _chapterLevelViews[PlayerDataStorage.GetDisplayChapterNumber() + 1].PlayCloudAnimation();
        //进入每一幕动画效果
        if (ScreenSizeFitter.IsIPad)
        {
            _content.DOLocalMove(new Vector2(_content.localPosition.x - WidthChapterUi, 0), 1, false);
        }
        else
        {
            // From chapter 0 the first move uses the wider first-chapter width, matching the
            // offsets in InitContentPositionAccordingNumberOfChapters.
            _content.DOLocalMove(
                PlayerDataStorage.GetDisplayChapterNumber() == 0
                    ? new Vector2(_content.localPosition.x - WidthFirstChapterUi, 0)
                    : new Vector2(_content.localPosition.x - WidthChapterUi, 0),
                1, false);
        }

        // The stored count goes up only after the tween starts, so the moves above read the old
        // value.
        PlayerDataStorage.SetDisplayChapterNumber(PlayerDataStorage.GetDisplayChapterNumber() + 1);

    }

    private void OnEnable()
    {
        TianTiManager.Instance.OnSubStart("ChapterCheckPointChoice");
        InitializesAllElementsOfChapterPage();
    }

    private void OnDisable()
    {
        if(!TianTiManager.IsQuiting)TianTiManager.Instance.OnSubEnd("ChapterCheckPointChoice");
    }

    /// <summary>
    /// 初始化章节页面的所有元素
    /// </summary>
    private void InitializesAllElementsOfChapterPage()
    {
        // An empty prefab list marks the first enable; later enables reuse the chapters already
        // instantiated.
        if (_chapterPrefabs.Count == 0)
        {
            InitLoadChapterPrefab();
            InitInstantiateChapters();
            InitContentPositionAccordingNumberOfChapters();

            RefreshThroughAllElements();
        }
        else
        {
            RefreshThroughAllElements();
        }
        
        // Once clearance is stored the 27-key check is skipped, so StageClearUI is opened from
        // here at most once.
        if(!PlayerDataStorage.GetCompleteGameClearance())
            JudgmentCompleteGameClearance();
    }

    /// <summary>
    /// 加载章节预制件，并将加载的预制件添加到chapterPrefabs中
    /// </summary>
    private void InitLoadChapterPrefab()
    {
        for (int index = 1; index <= NumberOfLevelsChapterPrefab; index++)
        {
            // Paths run from ChapterPrefabs/Chapter1 to Chapter9. A missing prefab is skipped,
            // which moves the later prefabs down one place in the list.
            GameObject chapterPrefab = Resources.Load<GameObject>(GetChapterPrefabName(index));
            if (chapterPrefab != null)
            {
                _chapterPrefabs.Add(chapterPrefab);
            }
        }
    }

    /// <summary>
    /// 初始化实例化章节来初始化关卡页面
    /// </summary>
    private void InitInstantiateChapters()
    {
        for (int i = 0; i < NumberOfLevelsChapterPrefab; i++)
        {
            InstantiateChapterPrefab(i);
        }
    }
    /// <summary>
    /// 实例化章节预制件初始化当前章节
    /// </summary>
    /// <param name="chapterNumber"></param>
    private void InstantiateChapterPrefab(int chapterNumber)
    {
        // Indexes 0 to 8 here require all nine prefabs to have loaded.
        GameObject chapterPrefab = Instantiate(_chapterPrefabs[chapterNumber]);
        chapterPrefab.transform.SetParent(_content);
        chapterPrefab.transform.ResetLocal();
        ChapterLevelView chapterLevelView = chapterPrefab.GetComponent<ChapterLevelView>();
        _chapterLevelViews.Add(chapterLevelView);
    }

    /// <summary>
    /// 遍历无尽关卡每一幕的每一关并且添加关卡图标、关卡持有信息等
    /// </summary>
    private void RefreshThroughAllElements()
    {
        for (int i = 0; i < NumberOfLevelsChapterPrefab; i++)
        {
            // Each view gets its zero-based chapter index and the Home context.
            _chapterLevelViews[i].Init(i, Context);
        }
     
        // StartCoroutine runs the coroutine up to its first wait right away, so a new-chapter
        // unlock has already raised the stored displayed count when InitScrollViewSize reads it.
        StartCoroutine(UnlockNewChapterAnimation());
        InitScrollViewSize(PlayerDataStorage.GetDisplayChapterNumber());
    }

    /// <summary>
    /// 获得对应章节的预制件在项目中的位置
    /// </summary>
    /// <param name="chapterIndex"> 章节的序数，用来访问第N章节对应的预制体</param>
    /// <returns></returns>
    private string GetChapterPrefabName(int chapterIndex)
    {
        return $"ChapterPrefabs/Chapter{chapterIndex}";
    }
    /// <summary>
    /// 解锁新章节动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator UnlockNewChapterAnimation()
    {
        // Unlocks when the fire count equals 3 per displayed chapter plus 3 and the exam has just
        // been passed for the first time with all three answers correct; e.g. displayed chapter 1
        // needs exactly 6 fires.
        if (PlayerDataStorage.GetDisplayFireNumber() == PlayerDataStorage.GetDisplayChapterNumber() * 3 + 3 &&
            Context.HomeModel.IsFirstPassCurrentExam && Context.HomeModel.NumberOfCorrectAnswers == 3)
        {
            // Chapter index 8 is the last, so there is none after it to reveal.
            if (PlayerDataStorage.GetDisplayChapterNumber() >= NumberOfLevelsChapterPrefab - 1) yield break;
            _scroll.horizontal = false;
            PlayEnterNewChapterAnimation();
            yield return new WaitForSeconds(2.0f);
            _scroll.horizontal = true;
        }
    }

    /// <summary>
    /// 判定是否完成游戏通关(通关条件是所有幕中的每一幕的每一关都点亮)0-26
    /// </summary>
    private void JudgmentCompleteGameClearance()
    {
        for (int i = 0; i < NumberOfExamButtons; i++)
        {
            if (!PlayerDataStorage.GetExamIsPassKey(i))
            {
                return;
            }
        }
        
        // Reached only when all 27 keys are set; the stored flag makes later enables skip this
        // check.
        _context.GetView<StageClearUI>().Activate();
        PlayerDataStorage.SetCompleteGameClearance(true);
    }
}
