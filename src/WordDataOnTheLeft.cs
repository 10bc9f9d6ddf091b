/*
 * Stores a word's data for the left column and shows that word's picture sprite in Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordDataOnTheLeft : ElementUI<Home>
{
    [SerializeField] public Image Image;
    public WordData LeftWordData;

    public void SetWordDataOnTheLeft(WordData leftWordData)
    {
        LeftWordData = leftWordData;
        Image.sprite = LeftWordData.WordPhotoSprite;
    }
}
