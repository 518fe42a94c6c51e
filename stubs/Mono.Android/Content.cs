// Stands in for the Android platform here: the device's broadcasts and system services, held in memory.
using System.Collections.Generic;
using System.Linq;
using Android.Media;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
        public const string AudioService = "audio";
        static readonly Context Application = new Context();
        static readonly AudioManager Audio = new AudioManager();
        static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> Receivers = new();
        static readonly List<Intent> Sticky = new() { new Intent(Intent.ActionBatteryChanged).PutExtra("status", (int)BatteryStatus.Discharging) };

        public Context ApplicationContext => Application;

        /// <summary>
        /// Any name but "audio" gives null here, while Android has a service for each of its
        /// documented names.
        /// </summary>
        public object GetSystemService(string name) => name == AudioService ? Audio : null;

        /// <summary>
        /// Registers a non-null receiver, and returns the last sticky intent that the filter matches.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (receiver != null)
            {
                Receivers.Add((receiver, filter, this));
            }
            return Sticky.LastOrDefault(intent => filter.HasAction(intent.Action));
        }

        public void UnregisterReceiver(BroadcastReceiver receiver) => Receivers.RemoveAll(r => r.Receiver == receiver);

        /// <summary>
        /// Receivers run right away on the caller's thread, before SendBroadcast returns; Android
        /// queues the broadcast and calls OnReceive later on the main thread.
        /// </summary>
        public void SendBroadcast(Intent intent)
        {
            foreach (var r in Receivers.Where(r => r.Filter.HasAction(intent.Action)).ToList())
            {
                r.Receiver.OnReceive(r.Context, intent);
            }
        }

        public void SendStickyBroadcast(Intent intent)
        {
            Sticky.RemoveAll(i => i.Action == intent.Action);
            Sticky.Add(intent);
            SendBroadcast(intent);
        }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class Intent
    {
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        readonly Dictionary<string, int> _extras = new();

        public Intent(string action) { Action = action; }

        public string Action { get; }

        public Intent PutExtra(string name, int value)
        {
            _extras[name] = value;
            return this;
        }

        public int GetIntExtra(string name, int defaultValue) => _extras.TryGetValue(name, out var value) ? value : defaultValue;
    }

    public class IntentFilter
    {
        readonly List<string> _actions = new();

        public IntentFilter() { }

        public IntentFilter(string action) { AddAction(action); }

        public void AddAction(string action) => _actions.Add(action);

        public bool HasAction(string action) => _actions.Contains(action);
    }
}
