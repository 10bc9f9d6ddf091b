/// <summary>
/// Chapter numbers starting at One = 1, so Nine is 9.
/// </summary>
public enum ChapterNumbers
{
    One = 1,
    Two,
    Three,
    Four,
    Five,
    Six,
    Seven,
    Eight,
    Nine
}
