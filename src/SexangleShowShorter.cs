/*
 * Orders tiles by their position in one given word, using the SortingIndex stored for that word in
 * each tile's data.
 */
using System.Collections.Generic;

public class SexangleShowShorter : IComparer<SexangleShow> {
    string _word;
    public SexangleShowShorter(string word) {
        _word = word;
    }
    /// <summary>
    /// Sorts ascending: indexes 2 and 5 give -1, so x comes first, and equal indexes give 0.
    /// </summary>
    public int Compare(SexangleShow x, SexangleShow y) {
        SexangleWordData xData = x.Item.Data.BelongWordList.Get(_word);
        SexangleWordData yData = y.Item.Data.BelongWordList.Get(_word);
        if (xData.SortingIndex == yData.SortingIndex) {
            return 0;
        } else if (xData.SortingIndex >= yData.SortingIndex) {
            return 1;
        } else {
            return -1;
        }
    }
}
