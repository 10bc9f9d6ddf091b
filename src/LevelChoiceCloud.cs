/*
 * Hides a chapter cloud once its index is at or below the stored displayed chapter number.
 */
using UnityEngine;

public class LevelChoiceCloud : MonoBehaviour
{
    public void Init(int index)
    {
        if (index <= PlayerDataStorage.GetDisplayChapterNumber())
        {
            gameObject.SetActive(false);
        }
    }
}
