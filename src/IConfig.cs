/// <summary>
/// Config entry identified by an integer ID.
/// </summary>
public interface IConfig
{
    int ID { get; }
}
