/*
 * Draws one button that toggles the scene's DebugConsole behaviour on and off.
 */
using UnityEngine;

public class DebugConsoleControl : MonoBehaviour
{
    private void OnGUI()
    {
        if (GUILayout.Button("Debug Console"))
        {
            DebugConsole console = FindObjectOfType<DebugConsole>();
            console.enabled = !console.enabled;
        }
    }
}
