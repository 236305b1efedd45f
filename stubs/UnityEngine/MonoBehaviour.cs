// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with Invoke timers and coroutines on scaled time.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Time.exactTime + time, repeat = -1f });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(t => t.owner == this && t.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine);
        }

        Coroutine Begin(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A running coroutine: resumed by the frame loop after Update once its wait is over.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        double waitUntil;
        int waitFrame;
        Coroutine waitFor;

        internal bool Ready
        {
            get { return waitFor != null ? waitFor.done : Time.frameCount >= waitFrame && Time.exactTime >= waitUntil - 1e-6; }
        }

        internal void Step()
        {
            waitFor = null;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Engine.Report(e, owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more)
            {
                done = true;
                Engine.coroutines.Remove(this);
                return;
            }
            waitFrame = Time.frameCount + 1;
            object y = routine.Current;
            if (y is WaitForSeconds w)
            {
                waitUntil = Time.exactTime + w.seconds;
            }
            else if (y is Coroutine sub)
            {
                waitFor = sub;
            }
            else if (y is IEnumerator e)
            {
                waitFor = owner.StartCoroutine(e);
            }
        }
    }
}
