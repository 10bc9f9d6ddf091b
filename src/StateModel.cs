/*
 * State machine whose keys map to SKState objects; assigning CurrentState ends the current state
 * and begins the next one. Transitions are limited per state type: once a type has registered
 * targets, moves to any other type are refused with a warning, while a type with no registered
 * transitions may go anywhere. Keys must be added with AddState before they are assigned.
 */
using System;
using System.Collections.Generic;
using Prime31.StateKit;
using UnityEngine;

namespace Garlalor
{
    public class StateModel<TElement, TState>
    {
        private readonly Dictionary<TState, SKState<TElement>> _states = new Dictionary<TState, SKState<TElement>>();
        private readonly Dictionary<Type, HashSet<Type>> _transitions = new Dictionary<Type, HashSet<Type>>();
        private TState _currentState;
        // The enum's default value is a real state too, so "no state yet" is kept apart.
        private bool _hasState;

        public TState PreviousState
        {
            get;
            private set;
        }

        public TState CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                // Reassigning the same state does nothing, but the first assignment always runs,
                // even when it equals the type's default value.
                if (_hasState && EqualityComparer<TState>.Default.Equals(_currentState, value))
                {
                    return;
                }

                // An unregistered key throws from the dictionary before any state is ended.
                SKState<TElement> next = _states[value];

                SKState<TElement> current = _hasState ? _states[_currentState] : null;
                if (current != null
                    && _transitions.TryGetValue(current.GetType(), out HashSet<Type> targets)
                    && !targets.Contains(next.GetType()))
                {
                    Debug.LogWarning(string.Format("{0}: no transition from {1} to {2}.", typeof(TElement).Name, _currentState, value));
                    return;
                }

                if (current != null)
                {
                    current.end();
                }
                // On the first assignment, PreviousState becomes the type's default value.
                PreviousState = _currentState;
                _currentState = value;
                _hasState = true;
                // begin runs after the fields update, so code inside it already sees the new
                // CurrentState.
                next.begin();
            }
        }

        internal void AddState(SKState<TElement> state, TState key)
        {
            _states[key] = state;
        }

        internal void AddTransition(Type from, Type to)
        {
            if (!_transitions.TryGetValue(from, out HashSet<Type> targets))
            {
                targets = new HashSet<Type>();
                _transitions.Add(from, targets);
            }
            targets.Add(to);
        }
    }
}
