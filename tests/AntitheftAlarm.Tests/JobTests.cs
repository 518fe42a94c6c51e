using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using AntitheftAlarm.Android;
using Xunit;

/// <summary>
/// Drives MainActivity through the platform stand-in as the launcher does. The stand-in's device
/// state is shared, so these run one at a time in the Device collection.
/// </summary>
[Collection("Device")]
public class JobTests : IDisposable
{
    readonly Instrumentation _instrumentation = new Instrumentation();
    readonly List<MainActivity> _running = new List<MainActivity>();
    readonly AudioManager _audio = (AudioManager)new Activity().GetSystemService(Context.AudioService);

    /// <summary>
    /// Resets music to volume 5 before each test, because the siren test raises it to the maximum
    /// and the audio state outlives the test.
    /// </summary>
    public JobTests() => _audio.SetStreamVolume(Stream.Music, 5, VolumeNotificationFlags.Vibrate);

    /// <summary>
    /// Destroys only the activities still on the list; Rotate takes each one it destroys off the
    /// list, so none is destroyed twice.
    /// </summary>
    public void Dispose() => _running.ForEach(_instrumentation.CallActivityOnDestroy);

    MainActivity Start(BatteryStatus status)
    {
        var activity = new MainActivity();
        // The sticky status must be set before OnCreate, so the activity starts in that power
        // state.
        activity.SendStickyBroadcast(new Intent(Intent.ActionBatteryChanged).PutExtra("status", (int)status));
        _instrumentation.CallActivityOnCreate(activity, null);
        _running.Add(activity);
        return activity;
    }

    MainActivity Rotate(MainActivity activity)
    {
        var state = new Bundle();
        _instrumentation.CallActivityOnSaveInstanceState(activity, state);
        _instrumentation.CallActivityOnDestroy(activity);
        // Takes the old instance off the list, so that later unplugs are checked against the
        // recreated activity.
        _running.Remove(activity);
        var recreated = new MainActivity();
        _instrumentation.CallActivityOnCreate(recreated, state);
        _instrumentation.CallActivityOnRestoreInstanceState(recreated, state);
        _running.Add(recreated);
        return recreated;
    }

    static void Power(Context context, BatteryStatus status, string action)
    {
        context.SendStickyBroadcast(new Intent(Intent.ActionBatteryChanged).PutExtra("status", (int)status));
        context.SendBroadcast(new Intent(action));
        // Without this loop, any work that MainActivity posts with a delay would still be queued
        // when the asserts run.
        Looper.Loop();
    }

    static void Unplug(Context context) => Power(context, BatteryStatus.Discharging, "android.intent.action.ACTION_POWER_DISCONNECTED");

    static void Plug(Context context) => Power(context, BatteryStatus.Charging, "android.intent.action.ACTION_POWER_CONNECTED");

    [Fact]
    public void StartShowsTheLayoutOfThePowerState()
    {
        var charging = Start(BatteryStatus.Charging);
        // Starting on the charger shows the how-to-arm text and hides the disarm button.
        Assert.True(charging.IsChargingCheckbox.Checked);
        Assert.True(charging.HowToArmTextView.IsShown);
        Assert.False(charging.NotChargingLayout.IsShown);
        Assert.False(charging.DisarmButton.IsShown);

        // The second activity's unplugged state comes from its own sticky status. It is set after
        // the first activity started, so this status is the last sticky battery intent.
        var unplugged = Start(BatteryStatus.Discharging);
        Assert.False(unplugged.IsChargingCheckbox.Checked);
        Assert.True(unplugged.NotChargingLayout.IsShown);
        Assert.False(unplugged.IsArmedCheckBox.IsShown);
    }

    [Fact]
    public void ArmingThenUnpluggingSoundsTheSirenAtFullVolume()
    {
        var activity = Start(BatteryStatus.Charging);
        activity.IsArmedCheckBox.PerformClick();
        Assert.True(activity.ArmedMessageTextView.IsShown);
        Assert.False(activity.HowToArmTextView.IsShown);

        Unplug(activity);
        Assert.True(_audio.IsMusicActive);
        Assert.Equal(_audio.GetStreamMaxVolume(Stream.Music), _audio.GetStreamVolume(Stream.Music));
        Assert.True(activity.DisarmButton.IsShown);
        Assert.False(activity.AlarmNotSoundingLayout.IsShown);
        // Sounding the alarm clears the armed checkbox.
        Assert.False(activity.IsArmedCheckBox.Checked);
    }

    [Fact]
    public void UnpluggingWhileNotArmedSoundsNothing()
    {
        var activity = Start(BatteryStatus.Charging);
        Unplug(activity);
        Assert.False(_audio.IsMusicActive);
        Assert.False(activity.DisarmButton.IsShown);
        Assert.True(activity.NotChargingLayout.IsShown);
        Assert.False(activity.IsChargingCheckbox.Checked);

        Plug(activity);
        Assert.True(activity.IsChargingLayout.IsShown);
        Assert.True(activity.IsChargingCheckbox.Checked);
    }

    [Fact]
    public void DisarmStopsTheSirenAndALaterAlarmSoundsAgain()
    {
        var activity = Start(BatteryStatus.Charging);
        activity.IsArmedCheckBox.PerformClick();
        Unplug(activity);
        activity.DisarmButton.PerformClick();
        Assert.False(_audio.IsMusicActive);
        Assert.False(activity.DisarmButton.IsShown);
        Assert.True(activity.NotChargingLayout.IsShown);

        Plug(activity);
        activity.IsArmedCheckBox.PerformClick();
        Unplug(activity);
        Assert.True(_audio.IsMusicActive);
        Assert.True(activity.DisarmButton.IsShown);
    }

    [Fact]
    public void RotationKeepsTheArmedAndSoundingState()
    {
        var first = Start(BatteryStatus.Charging);
        first.IsArmedCheckBox.PerformClick();
        // The count of players held before rotation, so the next assert can check that recreating
        // the activity leaves no extra unreleased player.
        var players = MediaPlayer.Unreleased;
        var armed = Rotate(first);
        Assert.Equal(players, MediaPlayer.Unreleased);
        Assert.True(armed.IsArmedCheckBox.Checked);
        Assert.True(armed.ArmedMessageTextView.IsShown);

        Unplug(armed);
        // The destroyed first instance must not show the disarm button after the unplug.
        Assert.False(first.DisarmButton.IsShown);
        var sounding = Rotate(armed);
        // The sounding state must survive a second rotation while the siren plays.
        Assert.True(sounding.DisarmButton.IsShown);
        Assert.True(_audio.IsMusicActive);

        sounding.DisarmButton.PerformClick();
        Assert.False(_audio.IsMusicActive);
        Assert.True(sounding.NotChargingLayout.IsShown);
    }
}
