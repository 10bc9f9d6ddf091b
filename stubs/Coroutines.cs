// Stand-in for the Unity engine's coroutines: a runner stepped once per frame by EngineHost.Step.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int frame;
        double until;
        object waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        internal void Tick()
        {
            if (done) return;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) { Stop(); return; }
            if (Time.frameCount < frame || Time.now < until - 1e-5) return;
            if (waitFor is AsyncOperation op && !op.isDone) return;
            if (waitFor is Coroutine routine && !routine.done) return;
            Advance();
        }

        internal void Advance()
        {
            waitFor = null;
            until = 0;
            frame = Time.frameCount + 1;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch { Stop(); throw; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                if (done) return;
                // Any other yielded value, WaitForEndOfFrame included, resumes on the next frame
                // in this stub; Unity resumes WaitForEndOfFrame at the end of the current frame.
                switch (top.Current)
                {
                    case IEnumerator nested: stack.Push(nested); continue;
                    case WaitForSeconds w: until = Time.now + w.seconds; break;
                    case AsyncOperation op: waitFor = op; break;
                    case Coroutine routine: waitFor = routine; break;
                }
                return;
            }
        }
    }
}
