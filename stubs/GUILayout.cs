// Stand-in for the Unity engine's immediate-mode GUI (GUILayout): buttons and text fields answer the host's queued input.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text) => EngineHost.GuiClicks.Remove(text);

        public static string TextField(string text)
        {
            if (EngineHost.GuiTexts.Count == 0) return text;
            var queued = EngineHost.GuiTexts[0];
            EngineHost.GuiTexts.RemoveAt(0);
            return queued;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}
