using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.EngineHost;

// The pointer on the GameStage tiles: drag a tile, put a word's tiles home, swipe over tiles, play words.
public static class Tiles
{
    public static Vector2 Home(SexangleShow show) => show.Item.Data.PlayStageOriginPosition;

    public static SexangleShow[] Word(InGame game, string word) => game.SexangleContainer.GetShowsByWord(word).ToArray();

    // Press at from, move to each point in turn, let go; one frame each.
    public static void Swipe(params Vector2[] points)
    {
        PointerDown(points[0]);
        Step();
        foreach (Vector2 point in points.Skip(1))
        {
            PointerMove(point);
            Step();
        }
        PointerUp();
        Step();
    }

    public static void Swipe(SexangleShow[] shows) => Swipe(shows.Select(s => (Vector2)s.transform.position).ToArray());

    public static void Drag(SexangleShow show, Vector2 to) => Swipe(show.transform.position, to);

    public static void PutHome(InGame game, string word)
    {
        foreach (SexangleShow show in Word(game, word).Where(s => !s.Item.IsPositionRight))
        {
            Drag(show, Home(show));
        }
    }

    // In Slide: slide the selected word, close its card, gather its coins.
    public static void PlayWord(InGame game)
    {
        SexangleShow[] shows = Word(game, game.WordModel.CurrentSelectWord);
        Swipe(shows);
        Button close = HomeScene.Find(game, "Close").GetComponent<Button>();
        StepUntil(() => close.interactable, 5f);
        Click(close);
        Step();
        Swipe(shows);
        StepSeconds(1f);
    }

    public static void PlayLevel(InGame game)
    {
        for (int i = 0; i < 12 && game.StateModel.CurrentState != InGameState.End; i++)
        {
            if (game.StateModel.CurrentState == InGameState.Slide)
            {
                PlayWord(game);
            }
            else
            {
                PutHome(game, game.Model.RandomGetNotCompletedWord());
            }
        }
    }
}
