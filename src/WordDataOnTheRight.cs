/*
 * Stores a word's data for the right column and shows that word's text in Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordDataOnTheRight : ElementUI<Home>
{
    [SerializeField] public Text Text;
    public WordData RightWordData;

    public void SetWordDataOfRight(WordData rightWordData)
    {
        RightWordData = rightWordData;
        Text.text = RightWordData.Word;
    }
}
