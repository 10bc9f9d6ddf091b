/*
 * Handles the OK button of the end screen, sending the player home to the fitting level select
 * screen.
 */
using Velletec;
using UnityEngine;
using UnityEngine.UI;

public class InGameEndUI : ElementUI<InGame> {
    [SerializeField]
    private Button _btnOk;    
    private void OnEnable() {
        _btnOk.onClick.AddListener(ExitInGame);
    }
    private void OnDisable() {
        _btnOk.onClick.RemoveListener(ExitInGame);
    }
    private void ExitInGame() {
        // Every third level ID uses the time-limit select screen: ID 6 gives TimeLimitLevelSelect
        // and ID 7 gives LevelSelect.
        Util.Model.HomeEnterAction = Util.Model.CurrentLevelData.ID % 3==0 ? HomeEnterAction.TimeLimitLevelSelect: HomeEnterAction.LevelSelect;   
        Context.ReturnHome();
        // Integer division, so IDs 6, 7 and 8 all give exam level 1, and IDs 0 to 2 give -1.
        Util.Model.CurrentExamLevel = Util.Model.CurrentLevelData.ID / 3 - 1;
        Debug.Log("Exit Game");
    }
}
