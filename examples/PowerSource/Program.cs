// The portable library's power source: a FakeDevicePowerInfo flips its charging state every ten
// seconds; this prints each new state for two flips, then stops it.
using System;
using System.Threading;
using AntitheftAlarm.Portable;

using var twoFlips = new CountdownEvent(2);
IDevicePowerInfo powerInfo = new FakeDevicePowerInfo();
Console.WriteLine($"charging: {powerInfo.IsCharging}");
powerInfo.IsChargingChanged = isCharging =>
{
    Console.WriteLine($"charging: {isCharging}");
    twoFlips.Signal();
};
twoFlips.Wait();
powerInfo.Stop();
Console.WriteLine("stopped");
