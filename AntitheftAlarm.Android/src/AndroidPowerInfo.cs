/*
 * Tracks whether the device is on power and reports changes through a single callback. The
 * constructor reads the current status from the battery sticky broadcast, then registers this
 * object for power connected and disconnected broadcasts. Each such broadcast schedules a fresh
 * read 500 ms later, which updates IsCharging and then invokes IsChargingChanged. Stop unregisters
 * the receiver that the constructor registered.
 */
using System;
using Android.Content;
using Android.OS;
using AntitheftAlarm.Portable;

namespace AntitheftAlarm.Android
{
    public class AndroidPowerInfo : BroadcastReceiver, IDevicePowerInfo
    {
        private const int DelayTime = 500;
        private readonly Context _context;

        public AndroidPowerInfo(Context context)
        {
            _context = context;
            IsCharging = GetCurrentBatteryChargingStatus(_context);
            SetupNotificationReceiver(_context);
        }

        void SetupNotificationReceiver(Context context)
        {
            var filter = new IntentFilter();
            filter.AddAction("android.intent.action.ACTION_POWER_CONNECTED");
            filter.AddAction("android.intent.action.ACTION_POWER_DISCONNECTED");
            context.RegisterReceiver(this, filter);
        }


        bool GetCurrentBatteryChargingStatus(Context context)
        {
            Logger.Info("Retrieving Current Battery Status");
            Logger.Info("Creating new Intent Filter");
            var filter = new IntentFilter(Intent.ActionBatteryChanged);
            Logger.Info("Registering receiver");
            // A null receiver registers nothing and returns the last sticky battery broadcast.
            var batteryIntent = context.RegisterReceiver(null, filter);
            Logger.Info("Creating Battery Intent");
            var batteryIntentInfo = new BatteryIntent(batteryIntent);
            Logger.Info("Returning Value: {0}",batteryIntentInfo.IsCharging);
            return batteryIntentInfo.IsCharging;
        }
        public bool IsCharging { get; private set; }

        public Action<bool> IsChargingChanged
        { get; set; }
 
        public void Stop()
        {
            _context.UnregisterReceiver(this);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            Logger.Info("Reveiving new notification");
            // With no callback set, the broadcast is ignored and IsCharging keeps its last value.
            if (IsChargingChanged != null)
            {
                Logger.Info("Delegate is available");
                // The handler posts to the looper of the thread running OnReceive, so the delayed
                // read and the callback run on that thread.
                var handler = new Handler();

                handler.PostDelayed(() =>
                                  {
                                      IsCharging = GetCurrentBatteryChargingStatus(context);
                                      Logger.Info("Setting Charging Value: {0}", IsCharging);
                                      IsChargingChanged(IsCharging);
                                  }, DelayTime);


            }
        }
    }
}
