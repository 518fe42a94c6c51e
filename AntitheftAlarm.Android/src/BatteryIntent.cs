/*
 * Reads the charging state from the status extra of a battery broadcast intent, and counts both
 * charging and full as charging.
 */
using Android.Content;
using Android.OS;

namespace AntitheftAlarm.Android
{
    public class BatteryIntent
    {
        private readonly Intent _internalIntent;
        /// <summary>
        /// Used when the status extra is absent; -1 matches neither Charging nor Full, so
        /// IsCharging is false.
        /// </summary>
        private const int DefaultBatteryStatus = -1;

        public BatteryIntent(Intent batteryIntent)
        {
            _internalIntent = batteryIntent;
            
        }
        public BatteryStatus BatteryStatus
        {
            get
            {
                return (BatteryStatus)_internalIntent.GetIntExtra("status", DefaultBatteryStatus);
            }
        }

        public bool IsCharging
        {

            get
            {
                return BatteryStatus == BatteryStatus.Charging ||
                       BatteryStatus == BatteryStatus.Full;
            }
        }
    }
}
