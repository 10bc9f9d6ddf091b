/// <summary>
/// Runtime wrapper of one PipangleData, adding a settable IsConnect flag.
/// </summary>
public class PipangleItem
{
    public PipangleData Data { get; private set; }
    public bool IsExist => Data.IsExist;
    public bool IsConnect { get; set; }

    public PipangleItem(PipangleData data)
    {
        Data = data;
    }
}
