using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's world is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test starts on an empty world and records the log.</summary>
    public abstract class World : IDisposable
    {
        /// <summary>
        /// Error and Exception messages go to Errors and all others go to Log.
        /// </summary>
        protected readonly List<string> Log = new List<string>();
        protected readonly List<string> Errors = new List<string>();

        protected World()
        {
            // The static world is reset so each test starts empty.
            Simulation.Reset();
            Application.logMessageReceived += Record;
        }

        /// <summary>
        /// Without this, handlers from earlier tests would keep filling their own lists.
        /// </summary>
        public void Dispose() => Application.logMessageReceived -= Record;

        /// <summary>A behaviour to run a wrapper's coroutine on, as a scene logic does.</summary>
        protected static MonoBehaviour Runner() => new GameObject("Runner", typeof(Camera)).AddComponent<Runner>();

        /// <summary>
        /// GetComponentsInChildren without includeInactive returns only components on active
        /// objects.
        /// </summary>
        protected static T[] Active<T>(Component root) where T : Component => root.GetComponentsInChildren<T>().ToArray();

        private void Record(string message, string stackTrace, LogType type) =>
            (type == LogType.Error || type == LogType.Exception ? Errors : Log).Add(message);
    }

    /// <summary>
    /// An empty behaviour on the runner object. It carries the Camera added alongside it.
    /// </summary>
    public class Runner : MonoBehaviour
    {
    }
}
