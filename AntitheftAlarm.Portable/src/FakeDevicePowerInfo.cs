/*
 * Simulates device power by flipping a charging flag every ten seconds on a timer thread and
 * passing each new value to the callback. Stop or CleanUp disposes the timer, which ends the
 * flips.
 */
using System;
using System.Threading;

namespace AntitheftAlarm.Portable
{
    public class FakeDevicePowerInfo : IDevicePowerInfo
    {
        public FakeDevicePowerInfo()
        {
            // Starts as charging, so the first tick, ten seconds after construction, reports
            // false.
            IsCharging = true;
            TimeSpan interval = new TimeSpan(0, 0, IntervalInSeconds);
            _timer = new Timer(TimerOnTick, new AutoResetEvent(false), interval, interval);
        }

        private const int IntervalInSeconds = 10;
        private readonly Timer _timer;

        public void CleanUp()
        {
            _timer.Dispose();
        }

        private bool _isInTick;

        private void TimerOnTick(object stateInfo)
        {
            // Skips a tick that arrives while an earlier one is still running the callback.
            if (_isInTick)
            {
                return;
            }
            _isInTick = true;
            lock (_timer)
            {
                IsCharging = !IsCharging;
                if (IsChargingChanged != null) IsChargingChanged(IsCharging);
            }
            _isInTick = false;
        }

        public bool IsCharging { get; private set; }

        public Action<bool> IsChargingChanged { get; set; }

        public void Stop() { CleanUp(); }
    }
}
