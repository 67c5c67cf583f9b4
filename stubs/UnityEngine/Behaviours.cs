// Stand-in for the Unity engine: Behaviour, MonoBehaviour, coroutines and the yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObject) Engine.Refresh(gameObject);
            }
        }
    }

    /// <summary>Scripts. Awake, OnEnable, OnDisable, Start, Update (and OnDestroy) are found by reflection,
    /// public or private, and called by the engine as Unity does.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnableCalled, started;

        /// <summary>Runs the routine now up to its first yield; the engine resumes it frame by frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal int yieldedInFrame;
        internal bool done;

        internal bool Ready()
        {
            if (Engine.frameCount <= yieldedInFrame) return false;
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.time >= resumeAt - 1e-4f;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        /// <summary>Advances to the next yield (through nested routines); ends on completion or exception.</summary>
        internal void Step()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (System.Exception e) { done = true; Engine.Report(e); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                var yielded = top.Current;
                if (yielded is IEnumerator nested) { stack.Push(nested); continue; }
                waitingFor = yielded;
                yieldedInFrame = Engine.frameCount;
                if (yielded is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
                return;
            }
        }
    }
}
