/*
 * Defines what each in-game state does on entry and exit. Each class overrides begin and end on an
 * SKState bound to the InGame context, switches controllers and views on or off, and moves the
 * game on by writing StateModel.CurrentState. The apple, leaf and ice cream states each fetch a
 * not-completed word from the model, find the hexagon items belonging to it and map them to their
 * shows. Each then plays an animation whose callback returns to Playing or moves on to Slide.
 * Playing activates the stage and checks for a win, End records the pass and plays the win audio,
 * and Quit frees pooled objects and returns home.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31.StateKit;
using UnityEngine;

public class InGameAppleState : SKState<InGame>
{
    public override void begin()
    {
        // The word only decides which hexagons get marked; a word no item belongs to gives empty
        // item and show lists, and the animation then receives no shows.
        string word = _context.Model.RandomGetNotCompletedWord();

        Debug.Log("randome get word " + word);
        List<SexangleItem> mergeItems = SexangleHelper.FindCombineWordItems(_context.Model.SexangleItems, word);
        List<SexangleShow> mergeShows = _context.SexangleContainer.GetShowsByItems(mergeItems);

        // The switch back to Playing happens only inside the completion callback, so the game
        // stays in this state until PlayMarkAnim invokes it.
        _context.GetView<InGameAnim>().PlayMarkAnim(
            mergeShows,
            ()=> 
            {
                _context.StateModel.CurrentState = InGameState.Playing;
            },
            PowerupType.Apple);

        _context.GetView<InGameAudio>().PlayUsingBiscuit();
    }

    public override void end()
    {

    }
}

public class InGameEndState : SKState<InGame>
{
    public override void begin()
    {
        // The updater and stage are switched off before the end UI opens, reversing what
        // InGamePlayingState.begin turned on.
        _context.GetController<InGameStateUpdater>().Deactivate();
        _context.GetController<GameStage>().Deactivate();
        _context.GetView<InGameEndUI>().Activate();

        HandlePassLevel();
        _context.GetView<InGameAudio>().PlayWinLevelAudio();
    }

    private void HandlePassLevel()
    {
        // The pass flag is written for the ID after the current level: finishing level ID 3 sets
        // the flag for ID 4.
        PlayerDataStorage.SetLevelIsPassKey(_context.Model.CurrentLevelData.ID+1, true);
    }

    public override void end()
    {

    }
}

public class InGameIceCreamState : SKState<InGame>
{
    public override void begin()
    {
        string word = _context.Model.RandomGetNotCompletedWord();

        Debug.Log("randome get word " + word);
        List<SexangleItem> mergeItems = SexangleHelper.FindCombineWordItems(_context.Model.SexangleItems, word);
        List<SexangleShow> mergeShows = _context.SexangleContainer.GetShowsByItems(mergeItems);

        // This state moves the word's hexagons back to their origins instead of marking them, and
        // it leaves only through PlayAnimCompelted.
        _context.GetView<InGameAnim>().PlayMoveToOriginAnim(mergeShows, PlayAnimCompelted);
    }

    private void PlayAnimCompelted()
    {
        // Pipe connections are recomputed after the move because the hexagons' positions have
        // changed.
        _context.SexangleContainer.RefreshPipAngleIsConnectState();

        // Queues every word the model says needs displaying, then hands over to Slide, whose begin
        // resets the slide sub-state to SelectWord.
        _context.WordModel.NeedDisplayWordList.AddRange(_context.Model.GetAllNeedDisplayWord());
        _context.StateModel.CurrentState = InGameState.Slide;
    }

    public override void end()
    {

    }
}

public class InGameLeafState : SKState<InGame>
{
    public override void begin()
    {
        string word = _context.Model.RandomGetNotCompletedWord();

        Debug.Log("randome get word " + word);
        // Unlike the apple state, shows are found by the items' solved stage positions, not by
        // item ID. So whichever shows currently sit within half a radius of those spots get
        // marked.
        List<Vector2> origins = SexangleHelper.FindCombineWordItems(_context.Model.SexangleItems, word)
            .Select(a => a.Data.PlayStageOriginPosition)
            .ToList();
        List<SexangleShow> mergeShows = _context.SexangleContainer.GetShowsByPositions(origins);

        _context.GetView<InGameAnim>().PlayMarkAnim(mergeShows,
            ()=> 
            {
                _context.StateModel.CurrentState = InGameState.Playing;
            },
            PowerupType.Leaf);

        _context.GetView<InGameAudio>().PlayUsingCandy();
    }

    public override void end()
    {

    }
}

public class InGamePlayingState : SKState<InGame>
{
    public override void begin()
    {
        _context.GetView<InGamePlayingUI>().Activate();

        _context.GetController<GameStage>().Activate();
        _context.GetController<InGameStateUpdater>().Activate();
        _context.GetController<InGamePowerupController>().Activate();
        _context.GetView<InGameAnim>().Activate();

        // The win check runs on every entry to Playing, including returns from the powerup states,
        // not only when a level starts.
        _context.GetController<InGameStateUpdater>().CheckGameWin();

        // Level tutorials open only when Playing is entered straight from Standby, so coming back
        // from a powerup state does not reopen them. The UI that opens depends on the tutorial
        // type EnterTutorial selected.
        if (_context.StateModel.PreviousState == InGameState.Standby
            && App.Instance.TutorialSystem.NeedEnterLevelTutorial(_context.Model.CurrentLevelData.ID))
        {
            App.Instance.TutorialSystem.EnterTutorial(_context.Model.CurrentLevelData.ID);

            if (App.Instance.TutorialSystem.CurrentTutorialType == TutorialStepType.Control)
            {
                _context.GetView<InGameControlTutorialUI>().OpenControlTutorial();
                Debug.Log("Tutorial contol start");
            }
            else if(App.Instance.TutorialSystem.CurrentTutorialType == TutorialStepType.PowerupBiscuit)
            {
                _context.GetView<InGamePowerupTutorialUI>().OpenAppleTutorial();
            }
            else if (App.Instance.TutorialSystem.CurrentTutorialType == TutorialStepType.PowerupCandy)
            {
                _context.GetView<InGamePowerupTutorialUI>().OpenLeafTutorial();
            }
        }
    }

    public override void end()
    {
        // Only the stage is switched off here; the updater and powerup controller stay on unless
        // the next state turns them off, as End and Slide do for the updater.
        _context.GetController<GameStage>().Deactivate();
    }
}

public class InGameQuitState : SKState<InGame>
{
    public override void begin()
    {
        // Pooled objects are released before going home, then any running tutorial is exited.
        MonoSingleton<PoolManager>.Instance.FreeAll();
        App.Instance.EnterHome();
        App.Instance.TutorialSystem.ExitTutorial();
    }

    public override void end()
    {

    }
}

public class InGameSlideState : SKState<InGame>
{
    public override void begin()
    {
        // Slide keeps the playing UI but turns off the stage and updater and hands input to the
        // slide controller; the sub-state always starts at SelectWord.
        _context.GetView<InGamePlayingUI>().Activate();
        _context.GetController<GameStage>().Deactivate();
        _context.GetController<InGameStateUpdater>().Deactivate();
        _context.GetController<InGameSlideController>().Activate();
        _context.GetView<InGameSlideUI>().Activate();

        _context.WordModel.SlideSubState = SlideSubState.SelectWord;
    }

    public override void end()
    {
        // Only the slide UI is closed on exit; the slide controller is not deactivated here.
        _context.GetView<InGameSlideUI>().Deactivate();
    }
}
