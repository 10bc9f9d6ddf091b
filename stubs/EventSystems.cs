// Stand-in for Unity's event system (UnityEngine.EventSystems): selection and a point test over UI Images and Texts.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem _current;

        public static EventSystem current
        {
            get
            {
                if (_current == null)
                {
                    var go = new GameObject("EventSystem");
                    DontDestroyOnLoad(go);
                    _current = go.AddComponent<EventSystem>();
                }
                return _current;
            }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var graphic in FindObjectsOfType<Graphic>())
            {
                if (!(graphic is Image || graphic is Text) || !graphic.enabled || !graphic.gameObject.activeInHierarchy) continue;
                var rect = graphic.transform as RectTransform;
                Vector2 half = rect != null ? rect.sizeDelta / 2f : Vector2.zero;
                Vector2 centre = graphic.transform.position;
                Vector2 d = eventData.position - centre;
                if (System.Math.Abs(d.x) <= System.Math.Abs(half.x) && System.Math.Abs(d.y) <= System.Math.Abs(half.y))
                    raycastResults.Add(new RaycastResult { gameObject = graphic.gameObject });
            }
        }

        private void OnEnable()
        {
            if (_current == null) _current = this;
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
