/*
 * Defines a charging-state source with a current value, a settable bool callback and Stop.
 */
using System;

namespace AntitheftAlarm.Portable
{
    public interface IDevicePowerInfo
    {
        bool IsCharging { get; }
        Action<bool> IsChargingChanged { get; set; }
        void Stop();
    }
}
