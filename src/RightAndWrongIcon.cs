/*
 * Answer slot icon whose Image ExamViews switches between the right, wrong and normal sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightAndWrongIcon : MonoBehaviour
{
    [SerializeField] public Image Image;

    public void RestoreColorOfRightAndWrongMarks(Sprite imageNormal)
    {
        Image.sprite = imageNormal;
    }
}
