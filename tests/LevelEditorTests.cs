/*
 * Tests for the level editor built from the LevelDatas/1 asset. The constructor builds a fresh
 * edit stage and steps one frame, so each fact starts from a drawn stage. Facts click pipes, press
 * tiles with pointer down/up pairs and click word-controller buttons. They then call Save and read
 * the results back from the same LevelData object, since Save writes into it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameDirection;

public class LevelEditorTests : GameTest
{
    /// <summary>
    /// Save mutates this loaded object, so asserts made after Save read the edited data.
    /// </summary>
    private readonly LevelData _level = Resources.Load<LevelData>("LevelDatas/1");
    private readonly LevelEditStage _stage;

    public LevelEditorTests()
    {
        _stage = EditorScene.Build(_level);
        EngineHost.Step();
    }

    // Level 1's tiles: 0 c, 1 a, 2 t down the left column (cat), 3 d, 4 o, 5 g in the middle one (dog).
    private EditorSexangleShow Tile(int index) => HomeScene.Find(_stage, "Shows").transform.GetChild(index).GetComponent<EditorSexangleShow>();

    /// <summary>
    /// Pipe children are named "Pipe" followed by the numeric GameDirection value.
    /// </summary>
    private EditorPipleangle Pipe(int tile, GameDirection direction) => HomeScene.Find(Tile(tile), "Pipe" + (int)direction).GetComponent<EditorPipleangle>();

    /// <summary>
    /// A press is pointer down, a frame, pointer up, then another frame, so each edge is handled in
    /// its own update.
    /// </summary>
    private void Press(Vector2 point)
    {
        EngineHost.PointerDown(point);
        EngineHost.Step();
        EngineHost.PointerUp();
        EngineHost.Step();
    }

    /// <summary>
    /// Presses at the tile's stored editor origin position.
    /// </summary>
    private void PressTile(int tile) => Press(_level.SexangleDatas[tile].EditorOriginPosition);

    [Fact]
    public void EditorShowsTheTilesAndAPipeClickChangesTheNeighboursFacingPipe()
    {
        Assert.Equal("c", View<InputField>(Tile(0)).text);
        Assert.Equal(FirePlaneSpriteType.ColorRed, Pipe(0, Bottom).SpriteType);

        // Clicking a pipe changes its colour and gives the neighbour's facing pipe the same
        // colour. Tile 0's Bottom faces tile 1's Top, and its BottomRight faces tile 3's TopLeft.
        // A click that reaches Empty also hides the pipe's image. The level data still says red
        // until Save.
        Click(Pipe(0, Bottom).GetComponent<Button>());
        Assert.Equal(FirePlaneSpriteType.ColorYellow, Pipe(0, Bottom).SpriteType);
        Assert.Equal(FirePlaneSpriteType.ColorYellow, Pipe(1, Top).SpriteType);
        Click(Pipe(0, BottomRight).GetComponent<Button>());
        Assert.Equal(FirePlaneSpriteType.ColorRed, Pipe(3, TopLeft).SpriteType);
        Click(Pipe(0, Top).GetComponent<Button>());
        Assert.Equal(FirePlaneSpriteType.Empty, Pipe(0, Top).SpriteType);
        Assert.False(Pipe(0, Top).GetComponent<Image>().enabled);
        Assert.Equal(FirePlaneSpriteType.ColorRed, _level.SexangleDatas[0].GetPipangleDataByDirection(Bottom).SpriteType);
    }

    [Fact]
    public void SelectedTilesMakeAWordAndSaveWritesLettersPipesAndWordsBack()
    {
        // The sequence is tile 0, a press in empty space at (3000, 3000), then tiles 1, 0, 1, 2,
        // then SaveWord. The asserts show the saved word is act, with tile 0 at sorting index 1
        // and tile 2 at index 2.
        PressTile(0);
        Press(new Vector2(3000, 3000));
        PressTile(1);
        PressTile(0);
        PressTile(1);
        PressTile(2);
        Click(Find<LevelEditWordController>(), "SaveWord");
        // A letter typed in upper case is saved in lower case, so E is written as e.
        View<InputField>(Tile(4)).text = "E";
        Click(Pipe(0, Bottom).GetComponent<Button>());

        _stage.Save();
        Assert.Equal(new[] { "cat", "act", "dog", "sun" }, _level.ContainWordList);
        Assert.Equal(1, _level.SexangleDatas[0].BelongWordList.Get("act").SortingIndex);
        Assert.Equal(2, _level.SexangleDatas[2].BelongWordList.Get("act").SortingIndex);
        Assert.Equal("e", _level.SexangleDatas[4].Letter);
        Assert.Equal(FirePlaneSpriteType.ColorYellow, _level.SexangleDatas[1].GetPipangleDataByDirection(Top).SpriteType);
    }

    [Fact]
    public void ClearWordEmptiesTheWordListAndSaveWritesNoWords()
    {
        Transform words = HomeScene.Find(Find<LevelEditWordController>(), "Words").transform;
        Assert.Equal(3, words.childCount);

        // ClearWord removes all three word rows. Save then writes an empty word list and empty
        // per-tile word lists.
        Click(Find<LevelEditWordController>(), "ClearWord");
        Assert.Equal(0, words.childCount);
        _stage.Save();
        Assert.Empty(_level.ContainWordList);
        Assert.Empty(_level.SexangleDatas[0].BelongWordList);
    }
}
