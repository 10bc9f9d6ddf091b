using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 配置文件的抽象基类
/// </summary>
[CreateAssetMenu(menuName = "Create MyWordData", fileName = "WordProfileConfig")]
public class WordProfileConfig : ScriptableSingleton<WordProfileConfig>, IObjectInspectable
{
    [FormerlySerializedAs("_wordDatas")] [SerializeField]
    public List<WordData> WordDatas = new List<WordData>();

    /// <summary>
    /// Word text to word data, rebuilt from WordDatas on enable.
    /// </summary>
    private readonly Dictionary<string, WordData> _examWord = new Dictionary<string, WordData>();

    public WordData GetWordData(string word)
    {
        // An unknown word returns null.
        if (!_examWord.ContainsKey(word))
        {
            return default;
        }

        return _examWord[word];
    }

    private void OnEnable()
    {
        ExamWordInit();
    }

    private void ExamWordInit()
    {
        // Cleared first because OnEnable can run more than once for the same asset. A duplicate
        // Word in WordDatas keeps its last entry.
        _examWord.Clear();
        for (int i = 0; i < WordDatas.Count; i++)
        {
            _examWord[WordDatas[i].Word] = WordDatas[i];
        }
    }
}
