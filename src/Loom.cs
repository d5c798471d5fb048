using System;
using System.Collections.Generic;
using UnityEngine;

namespace LoomManager
{
    /// <summary>
    /// Runs actions queued from any thread on the main thread, in the next frame's Update. The
    /// "Loom" object is made on first use and kept across scene loads.
    /// </summary>
    public class Loom : MonoBehaviour
    {
        private static Loom _current;
        private static readonly List<Action> _actions = new List<Action>();
        private readonly List<Action> _running = new List<Action>();

        public static void QueueOnMainThread(Action action)
        {
            lock (_actions)
            {
                _actions.Add(action);
                if (_current == null)
                {
                    GameObject go = new GameObject("Loom");
                    DontDestroyOnLoad(go);
                    _current = go.AddComponent<Loom>();
                }
            }
        }

        void Update()
        {
            lock (_actions)
            {
                _running.AddRange(_actions);
                _actions.Clear();
            }
            for (int i = 0; i < _running.Count; i++)
            {
                _running[i]();
            }
            _running.Clear();
        }
    }
}
