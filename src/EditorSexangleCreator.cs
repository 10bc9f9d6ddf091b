/*
 * Positions a hexagon marker in local space and shifts its render layers. SnapTo places this
 * object beside another one, either straight up or down by the snap distance or on one of four
 * diagonals. The diagonals sit 30 degrees from horizontal at the same distance, and the other
 * object's z is kept. The selection highlight and the sort-order shifts act on the icon and
 * highlight renderers together, so the two stay in step.
 */
using UnityEngine;

public class EditorSexangleCreator : MonoBehaviour
{
    [SerializeField] public int SexangleID = default;
    [SerializeField] private SpriteRenderer _icon = default;
    [SerializeField] private SpriteRenderer _selectedObj = default;

    public void SetSelectState(bool isSelected)
    {
        _selectedObj.gameObject.SetActive(isSelected);
    }

    /// <summary>
    /// Raising and then lowering by the same amount restores the original order; both renderers
    /// move together so the highlight keeps its place relative to the icon.
    /// </summary>
    public void AddLayerHigh(int add = 4)
    {
        _icon.sortingOrder += add;
        _selectedObj.sortingOrder += add;
    }

    public void CutLayerLow(int cut = 4)
    {
        _icon.sortingOrder -= cut;
        _selectedObj.sortingOrder -= cut;
    }

    public void SnapTo(EditorSexangleCreator other, GameDirection direction)
    {
        const float snapDistance = 1.446f;
        Vector3 pos = other.transform.localPosition;
        switch (direction)
        {
            case GameDirection.Top:
                pos.Set(other.transform.localPosition.x, other.transform.localPosition.y + snapDistance, other.transform.localPosition.z);
                break;
            case GameDirection.Bottom:
                pos.Set(other.transform.localPosition.x, other.transform.localPosition.y - snapDistance, other.transform.localPosition.z);
                break;

            // Diagonal offsets are (±d·√3/2, ±d/2), which keeps the distance at d; with d = 1.446
            // that is about (1.252, 0.723).
            case GameDirection.TopRight:
                pos.Set(other.transform.localPosition.x + snapDistance * Mathf.Sqrt(3) / 2, other.transform.localPosition.y + snapDistance / 2, other.transform.localPosition.z);

                break;
            case GameDirection.TopLeft:
                pos.Set(other.transform.localPosition.x - snapDistance * Mathf.Sqrt(3) / 2, other.transform.localPosition.y + snapDistance / 2, other.transform.localPosition.z);

                break;
            case GameDirection.BottomRight:
                pos.Set(other.transform.localPosition.x + snapDistance * Mathf.Sqrt(3) / 2, other.transform.localPosition.y - snapDistance / 2, other.transform.localPosition.z);

                break;
            case GameDirection.BottomLeft:
                pos.Set(other.transform.localPosition.x - snapDistance * Mathf.Sqrt(3) / 2, other.transform.localPosition.y - snapDistance / 2, other.transform.localPosition.z);

                break;
        }
        transform.localPosition = pos;
    }
}
