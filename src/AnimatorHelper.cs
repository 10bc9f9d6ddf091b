using UnityEngine;

public static class AnimatorHelper
{
    public static void SetTrigger(Animator animator, string name)
    {
        if (CanSet(animator))
        {
            animator.SetTrigger(name);
        }
    }

    public static void SetParameter(Animator animator, string name, bool value)
    {
        if (CanSet(animator))
        {
            animator.SetBool(name, value);
        }
    }

    // An animator without a controller has no parameters and would log a warning on each call.
    private static bool CanSet(Animator animator)
    {
        return animator != null && animator.runtimeAnimatorController != null;
    }
}
