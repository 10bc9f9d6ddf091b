/*
 * Prepares a new round: it resets the model, randomizes the location, loads the level and sets
 * which views and controllers are active. The state then moves to Playing one frame later through
 * a Job.
 */
using Prime31.StateKit;
using System.Collections;

public class InGameStandbyState : SKState<InGame> {
    public override void begin() {
        _context.Model.Reset();
        _context.Model.RandomLocation();

        _context.GetView<InGamePlayingUI>().Activate();
        _context.GetView<InGameEndUI>().Deactivate();
        _context.GetView<InGameAnim>().Deactivate();        
        _context.GetView<InGameAudio>().Activate();

        _context.GetController<InGameStateUpdater>().Deactivate();
        _context.GetController<InGameLevelLoader>().LoadLevel();
        _context.GetController<InGamePowerupController>().Deactivate();

        // Playing is set only after an end-of-frame wait, so the change happens after begin and
        // the level load have returned.
        Job.Make(DelayChange(), null);
    }
    private IEnumerator DelayChange() {
        yield return Yielders.EndOfFrame;

        _context.StateModel.CurrentState = InGameState.Playing;
    }
    public override void end() {

    }
}
