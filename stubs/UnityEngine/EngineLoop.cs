// Stand-in for Unity's player loop (not the engine): the start calls Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static double now;
        static double fixedAccumulator;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object target, double at)> pendingDestroys = new List<(Object, double)>();

        /// <summary>
        /// The plug-ins' per-frame work (tweens, timers, delayed despawns), after Update.
        /// </summary>
        public static event Action Tick;

        /// <summary>
        /// Raised by Reset so the plug-ins drop their tweens, timers and pools.
        /// </summary>
        public static event Action Resetting;

        public static void Frame(float deltaTime)
        {
            now += deltaTime;
            Time.time = (float)now;
            Time.deltaTime = deltaTime;
            // Both are set to the same value, so no time scale is applied here, unlike Unity.
            Time.unscaledDeltaTime = deltaTime;

            Run("Start", true);
            fixedAccumulator += deltaTime;
            // There is no per-frame cap on fixed steps as Unity's Time.maximumDeltaTime gives. For
            // example, Frame(1f) with a fixedDeltaTime of 0.02 runs FixedUpdate and both
            // simulations 50 times in a single frame.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Run("FixedUpdate", false);
                Physics2D.Simulate(Time.fixedDeltaTime);
                Rigidbody.Integrate(Time.fixedDeltaTime);
                Time.deltaTime = deltaTime;
            }
            Run("Start", true);
            Run("Update", false);
            Tick?.Invoke();
            RunCoroutines(false);
            RunInvokes();
            Run("LateUpdate", false);

            RunCoroutines(true);
            RunDestroys();
            Input.ClearTouches();
            Time.frameCount++;
        }

        /// <summary>
        /// Destroys every scene object at once and clears time, input and pending work.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in GameObject.scene.ToArray())
            {
                if (go.transform.parent == null)
                {
                    GameObject.DestroyNow(go);
                }
            }
            foreach (var go in GameObject.scene)
            {
                go.destroyed = true;
                go.inScene = false;
            }
            GameObject.scene.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            Resources.ClearCache();
            now = 0;
            fixedAccumulator = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Input.ClearTouches();
            Resetting?.Invoke();
        }

        // Start runs once, before a behaviour's first FixedUpdate or Update; the other messages
        // only reach behaviours that have started.
        static void Run(string message, bool start)
        {
            foreach (var go in GameObject.scene.ToArray())
            {
                if (!go.inScene || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (var c in go.components.ToArray())
                {
                    if (c is Behaviour b && !b.destroyed && b.isActiveAndEnabled && b.started != start)
                    {
                        b.started = true;
                        MonoBehaviour.Send(b, message);
                    }
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (var c in coroutines)
            {
                if (c.owner == (object)owner)
                {
                    c.done = true;
                }
            }
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                foreach (var waiting in coroutines.ToArray())
                {
                    if (waiting.waitingFor == c && !waiting.done)
                    {
                        Step(waiting);
                    }
                }
                return;
            }
            c.waitingFor = c.routine.Current;
            if (c.waitingFor is WaitForSeconds w)
            {
                c.resumeAt = now + w.seconds;
            }
            else if (c.waitingFor is IEnumerator nested)
            {
                c.waitingFor = StartCoroutine(c.owner, nested);
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
                {
                    c.done = true;
                }
                if (c.done || (c.waitingFor is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                bool ready = c.waitingFor switch
                {
                    WaitForEndOfFrame _ => true,
                    WaitForSeconds _ => now >= c.resumeAt - 1e-6,
                    Coroutine nested => nested.done,
                    _ => c.lastFrame < Time.frameCount,
                };
                if (ready)
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.target.destroyed)
                {
                    invokes.Remove(i);
                }
                else if (now >= i.at - 1e-6)
                {
                    invokes.Remove(i);
                    MonoBehaviour.Send(i.target, i.method);
                }
            }
        }

        static void RunDestroys()
        {
            while (true)
            {
                int i = pendingDestroys.FindIndex(p => now >= p.at - 1e-6);
                if (i < 0)
                {
                    return;
                }
                var target = pendingDestroys[i].target;
                pendingDestroys.RemoveAt(i);
                Object.DestroyImmediate(target);
            }
        }
    }
}
