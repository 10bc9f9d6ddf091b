/*
 * Base for scene elements that own views, controllers and a state model. Init runs the subclass's
 * OnInit, which fills the lists and registers states. Only then does it give every non-null view
 * and controller this element as context, so their own OnInit runs with Context already set.
 * GetView and GetController return the first list entry of the asked type, subclasses included, or
 * null.
 */
using System.Collections.Generic;
using Prime31.StateKit;

namespace Garlalor
{
    public abstract class GenericSceneElement<TElement, TState> : SceneElement
        where TElement : GenericSceneElement<TElement, TState>
    {
        public List<ElementBehavior<TElement>> Views = new List<ElementBehavior<TElement>>();
        public List<ElementBehavior<TElement>> Controllers = new List<ElementBehavior<TElement>>();
        public StateModel<TElement, TState> StateModel = new StateModel<TElement, TState>();

        internal override void Init(object data)
        {
            OnInit(data);
            HandContext(Views);
            HandContext(Controllers);
        }

        public T GetView<T>() where T : ElementBehavior<TElement>
        {
            return Find<T>(Views);
        }

        public T GetController<T>() where T : ElementBehavior<TElement>
        {
            return Find<T>(Controllers);
        }

        protected abstract void OnInit(object data);

        /// <summary>
        /// Each state gets this element as its context before it is registered under its key.
        /// </summary>
        protected void AddState(SKState<TElement> state, TState key)
        {
            state.setContext((TElement)this);
            StateModel.AddState(state, key);
        }

        protected void AddStateTransition<TFrom, TTo>()
            where TFrom : SKState<TElement>
            where TTo : SKState<TElement>
        {
            // Transitions are stored by state type, not by instance.
            StateModel.AddTransition(typeof(TFrom), typeof(TTo));
        }

        private void HandContext(List<ElementBehavior<TElement>> behaviors)
        {
            foreach (ElementBehavior<TElement> behavior in behaviors)
            {
                if (behavior != null)
                {
                    behavior.InitContext((TElement)this);
                }
            }
        }

        private static T Find<T>(List<ElementBehavior<TElement>> behaviors) where T : ElementBehavior<TElement>
        {
            foreach (ElementBehavior<TElement> behavior in behaviors)
            {
                if (behavior is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
