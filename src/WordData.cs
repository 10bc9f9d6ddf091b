/*
 * Serialized word entry: text, picture and explanation.
 */
using System;
using UnityEngine;

[Serializable]
public class WordData
{
    public string Word;
    public Sprite WordPhotoSprite;
    public string WordsToExplain;
}
