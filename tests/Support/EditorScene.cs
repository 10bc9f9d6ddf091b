/*
 * Builds a LevelEditStage for the given LevelData inside EngineHost.Build. It first makes the word
 * controller with its list, its two buttons and a text prefab, then makes the stage and wires it
 * to that controller, to a Shows node and to a show prefab built by Show. Private fields are
 * filled by name through Set, so each name must match the field the component reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

// The level editor scene as the tests need it: LevelEditStage with its show prefab, the shows' parent at the
// origin (a tile stands at its EditorOriginPosition on screen) and the word controller, its list kept aside.
public static class EditorScene
{
    public static LevelEditStage Build(LevelData level)
    {
        return EngineHost.Build(() =>
        {
            LevelEditWordController words = Add<LevelEditWordController>(null, "WordController");
            RectTransform list = Node(words, "Words").GetComponent<RectTransform>();
            list.position = new Vector2(-5000, 0);
            words.Set("_wordParent", list).Set("_btnSaveWord", Add<Button>(words, "SaveWord"))
                .Set("_btnClearWord", Add<Button>(words, "ClearWord"))
                .Set("_wordTextPrefab", EngineHost.Prefab(() => Add<Text>(null, "Word").gameObject));
            LevelEditStage stage = Add<LevelEditStage>(null, "LevelEditStage");
            return stage.Set("_levelData", level).Set("_wordController", words)
                .Set("_showParent", Node(stage, "Shows").GetComponent<RectTransform>())
                .Set("_showPrefab", EngineHost.Prefab(Show).GetComponent<EditorSexangleShow>());
        });
    }

    private static GameObject Show()
    {
        EditorSexangleShow show = Add<EditorSexangleShow>(null, "Show");
        var pipes = new List<EditorPipleangle>();
        // Six pipes are made, one for each GameDirection value cast from 0 to 5, and each gets an
        // Image and a Button so it can be clicked.
        for (int i = 0; i < 6; i++)
        {
            EditorPipleangle pipe = Add<EditorPipleangle>(show, "Pipe" + i);
            pipe.Direction = (GameDirection)i;
            pipe.gameObject.AddComponent<Image>();
            pipe.gameObject.AddComponent<Button>();
            pipes.Add(pipe);
        }
        Image background = Add<Image>(show, "Background");
        // The 200 by 200 background gives every show the same fixed size.
        background.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        return show.Set("_pipleangleList", pipes).Set("_background", background)
            .Set("_inputField", Add<InputField>(show, "Input")).Set("_selectBg", Add<Image>(show, "Selected", false)).gameObject;
    }
}
