/*
 * Base for behaviours tied to a scene element. InitContext stores the element before calling
 * OnInit, so overrides can use Context. Activate and Deactivate toggle the component's enabled
 * flag.
 */
using UnityEngine;

public abstract class ElementBehavior<TElement> : MonoBehaviour
{
    public TElement Context
    {
        get;
        private set;
    }

    public virtual void Activate()
    {
        enabled = true;
    }

    public virtual void Deactivate()
    {
        enabled = false;
    }

    internal void InitContext(TElement context)
    {
        Context = context;
        OnInit();
    }

    protected virtual void OnInit()
    {
    }
}
