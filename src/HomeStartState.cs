/*
 * On entering the home start state it hides the exam, start and level select views, and only when
 * the previous state was Exit opens the view chosen by the app model's HomeEnterAction.
 */
using Garlalor.Utils;
using Prime31.StateKit;

/// <summary>
/// HomePage元素激活后的状态
/// </summary>
public class HomeStartState : SKState<Home>
{
    public override void begin()
    {
        // 如果不点UI键，HomeStartUIState的End是关闭，这个状态的代码当开始关闭是是再关闭一次（安全代码）
        _context.GetView<ExamJudgmentUI>().Deactivate();
        _context.GetView<HomeStartUI>().Deactivate();
        _context.GetView<LevelSelectUI>().Deactivate();

        // From any other previous state all three views stay hidden.
        if (_context.StateModel.PreviousState == HomeSceneElementState.Exit)
            HandleEnterAction(Singleton<App>.Instance.Model.HomeEnterAction);
    }

    private void HandleEnterAction(HomeEnterAction homeState)
    {
        // TimeLimitLevelSelect, set after every third level, opens the level select too.
        switch (homeState)
        {
            // A value with no case here opens no view.
            case HomeEnterAction.StartUI:
                _context.GetView<HomeStartUI>().Activate();
                break;
            case HomeEnterAction.LevelSelect:
            case HomeEnterAction.TimeLimitLevelSelect:
                _context.GetView<LevelSelectUI>().Activate();
                break;
            case HomeEnterAction.Exam:
                _context.GetView<ExamJudgmentUI>().Activate();
                break;
        }
    }

    public override void end()
    {
    }
}
