/*
 * Drives the letter animator: DoTouch fires a touch trigger, and the IsFloating flag is copied to
 * the animator every frame.
 */
using UnityEngine;

public class SexangleShowAnim : MonoBehaviour {
    [SerializeField]
    private Animator _letterAniamtor;

    public bool IsFloating { get; set; }

    public void DoTouch() {
        AnimatorHelper.SetTrigger(_letterAniamtor, "TriggerTouch");
    }

    /// <summary>
    /// Because this runs every frame, setting IsFloating is enough and no other call is needed.
    /// </summary>
    void Update() {
        AnimatorHelper.SetParameter(_letterAniamtor,"IsFloating",IsFloating);
    }
}
