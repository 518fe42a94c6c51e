// Stands in for the Android platform here: bundles, the battery status values and the main looper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, bool> _values = new();

        public void PutBoolean(string key, bool value) => _values[key] = value;

        public bool GetBoolean(string key) => _values.TryGetValue(key, out var value) && value;

        public bool ContainsKey(string key) => _values.ContainsKey(key);
    }

    public enum BatteryStatus { Unknown = 1, Charging = 2, Discharging = 3, NotCharging = 4, Full = 5 }

    public class Handler
    {
        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.Queue.Add((DateTime.UtcNow.AddMilliseconds(delayMillis), action));
            return true;
        }
    }

    public static class Looper
    {
        internal static readonly List<(DateTime Due, Action Action)> Queue = new();

        /// <summary>
        /// Host side: runs the posted actions in order, each once its delay has passed, and returns
        /// when none is left.
        /// </summary>
        public static void Loop()
        {
            while (Queue.Count > 0)
            {
                var next = Queue.OrderBy(posted => posted.Due).First();
                Queue.Remove(next);
                var wait = next.Due - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
                next.Action();
            }
        }
    }
}
