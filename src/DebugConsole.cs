/*
 * In each OnGUI call, draws a row of tab buttons, one per debug page, then the selected page below
 * it. Nothing is drawn below the row until a tab is picked.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugConsole : MonoBehaviour
{
    private readonly List<IDebugPage> _pages = new List<IDebugPage>
    {
        new DebugGoldenKey(),
        new DebugLevel(),
        new DebugAd()
    };

    private IDebugPage _currentPage;

    private void OnGUI()
    {
        GUILayout.BeginHorizontal();
        for (int i = 0; i < _pages.Count; i++)
        {
            if (GUILayout.Button(_pages[i].Title))
            {
                _currentPage = _pages[i];
            }
        }
        GUILayout.EndHorizontal();

        if (_currentPage != null)
        {
            _currentPage.Draw();
        }
    }
}
