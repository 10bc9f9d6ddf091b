/*
 * Thin static wrappers that set a trigger or a bool parameter on the given Animator by name.
 */
using UnityEngine;

public static class AnimatorHelper
{
    public static void SetTrigger(Animator animator, string name)
    {
        animator.SetTrigger(name);
    }

    public static void SetParameter(Animator animator, string name, bool value)
    {
        animator.SetBool(name, value);
    }
}
