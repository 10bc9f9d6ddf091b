// Stand-in for Prime31's inspector helpers and StateKit (Prime31, Prime31.StateKit).
using System;

namespace Prime31
{
    /// <summary>
    /// Empty inspector markers plus a minimal StateKit state.
    /// </summary>
    public interface IObjectInspectable { }

    [AttributeUsage(AttributeTargets.Method)]
    public class MakeButtonAttribute : Attribute { }
}

namespace Prime31.StateKit
{
    public abstract class SKState<T>
    {
        protected T _context;

        public void setContext(T context) => _context = context;
        public virtual void begin() { }
        public virtual void end() { }
    }
}
