/// <summary>
/// Element view shown and hidden by switching its whole GameObject active rather than the
/// component's enabled flag.
/// </summary>
public abstract class ElementUI<TElement> : ElementBehavior<TElement>
{
    protected TElement _context => Context;

    public override void Activate()
    {
        gameObject.SetActive(true);
    }

    public override void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
