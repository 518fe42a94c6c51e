/*
 * Unit checks of the alarm's rules outside any activity: how a battery intent's status maps to
 * charging, saving and restoring the armed flag through a Bundle, and when CheckAlarm fires. A
 * separate class checks the fake power source, which flips on its own timer thread.
 */
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using AntitheftAlarm.Android;
using AntitheftAlarm.Portable;
using Xunit;
using Alarm = AntitheftAlarm.Android.AntitheftAlarm;

[Collection("Device")]
public class AlarmRuleTests
{
    [Theory]
    [InlineData(BatteryStatus.Full, true)]
    [InlineData(null, false)]
    public void BatteryIntentCountsFullAsChargingAndAMissingStatusAsNot(BatteryStatus? status, bool isCharging)
    {
        var intent = new Intent(Intent.ActionBatteryChanged);
        if (status != null)
        {
            intent.PutExtra("status", (int)status);
        }
        Assert.Equal(isCharging, new BatteryIntent(intent).IsCharging);
    }

    [Fact]
    public void DeserializeIgnoresANullBundleAndMissingKeys()
    {
        // Serializing to or deserializing from null must not throw. An empty Bundle must leave
        // IsArmed as it was.
        var alarm = new Alarm(new Activity()) { IsArmed = true };
        alarm.Serialize(null);
        alarm.Deserialize(null);
        alarm.Deserialize(new Bundle());
        Assert.True(alarm.IsArmed);

        var saved = new Bundle();
        alarm.Serialize(saved);
        var restored = new Alarm(new Activity());
        restored.Deserialize(saved);
        Assert.True(restored.IsArmed);
        // Only the armed flag is expected to come back; the restored alarm starts silent.
        Assert.False(restored.IsAlarmSounding);
    }

    [Fact]
    public void CheckAlarmFiresOnlyWhenNotChargingWhileArmedAndOnlyOnce()
    {
        var alarm = new Alarm(new Activity()) { IsArmed = true };
        // An argument of true means charging, so no alarm fires while the device is still plugged
        // in.
        Assert.False(alarm.CheckAlarm(true));
        Assert.True(alarm.CheckAlarm(false));
        Assert.True(alarm.IsAlarmSounding);
        Assert.False(alarm.IsArmed);
        // The first firing cleared IsArmed, so a second unplugged check returns false.
        Assert.False(alarm.CheckAlarm(false));
        // Ends the sounding state before other tests in the collection use the shared audio.
        alarm.Disarm();
    }
}

public class FakeDevicePowerInfoTests
{
    [Fact]
    public void StartsChargingFlipsAfterItsIntervalAndStopEndsTheFlips()
    {
        var powerInfo = new FakeDevicePowerInfo();
        var changes = 0;
        bool? raised = null;
        using var flipped = new ManualResetEventSlim();
        // Asserted on the test's thread: a failure on the timer's thread would abort the whole run.
        powerInfo.IsChargingChanged = isCharging =>
        {
            raised = isCharging;
            Interlocked.Increment(ref changes);
            flipped.Set();
        };
        Assert.True(powerInfo.IsCharging);

        // The 15-second wait leaves room beyond the flip interval for the first change to arrive.
        Assert.True(flipped.Wait(15000));
        Assert.False(raised);
        Assert.False(powerInfo.IsCharging);
        powerInfo.Stop();
        // With flips ten seconds apart, the first lands near 10 s. Sleeping 11 s more passes the
        // 20 s mark where a second flip would come, so a count still at 1 shows that Stop ended
        // the flips.
        Thread.Sleep(11000);
        Assert.Equal(1, changes);
    }
}
