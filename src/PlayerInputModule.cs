/*
 * Turns the left mouse button state into three events checked every frame.
 */
using MiviRex.MonoSingletonTemplate;
using System;
using UnityEngine;

public class PlayerInputModule : MonoSingleton<PlayerInputModule>
{   
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnTap();
        }

        // GetMouseButton is also true on the press frame, so a press fires OnTap then OnHold in
        // the same frame.
        if (Input.GetMouseButton(0))
        {
            OnHold();
        }

        if (Input.GetMouseButtonUp(0))
        {
            OnUp();
        }
    }

    /// <summary>
    /// No-op defaults let Update invoke them when nothing has subscribed.
    /// </summary>
    public Action OnTap = () => { };
    public Action OnHold = () => { };
    public Action OnUp = () => { };
}
