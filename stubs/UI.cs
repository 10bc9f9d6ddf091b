// Stand-in for Unity's UI library (UnityEngine.UI): state only, no drawing; EngineHost.Click presses a Button.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Components are plain field holders; ButtonClickedEvent keeps a bare Action list.
    /// </summary>
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float alphaHitTestMinimumThreshold;

        public void SetNativeSize()
        {
            var rect = transform as RectTransform;
            if (sprite != null && rect != null) rect.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition { None, ColorTint }

        public bool interactable = true;
        public Transition transition = Transition.ColorTint;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent
        {
            [NonSerialized] private List<Action> _calls;

            private List<Action> Calls => _calls ??= new List<Action>();
            public void AddListener(Action call) => Calls.Add(call);
            public void RemoveListener(Action call) => Calls.Remove(call);

            public void Invoke()
            {
                // Iterating a copy lets a listener change the list mid-call.
                foreach (var call in Calls.ToArray()) call();
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public bool horizontal = true;
        public bool vertical = true;
    }

    public class ContentSizeFitter : MonoBehaviour { }
}

namespace UnityEngine
{
    public class CanvasGroup : MonoBehaviour
    {
        public float alpha = 1f;
    }

    public static partial class EngineHost
    {
        public static void Click(UI.Button button)
        {
            EventSystems.EventSystem.current.SetSelectedGameObject(button.gameObject);
            // Presses are skipped for hidden, disabled or non-interactable buttons, though
            // selection still moves.
            if (button.gameObject.activeInHierarchy && button.enabled && button.interactable) button.onClick.Invoke();
        }
    }
}
