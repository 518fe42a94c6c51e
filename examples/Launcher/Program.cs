// The host's part: starts the app's MainLauncher activity on a device that is on its charger, then
// hands it the device events typed one a line on standard input, and prints the screen after each.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;

var app = Assembly.Load("AntitheftAlarmAndroid");
// Picks the first type whose ActivityAttribute has MainLauncher set; First throws if the app
// assembly has none, so startup fails before any screen is printed.
var activityType = app.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
// The generated Resource class nests its Id class, and reflection names nested types with a plus
// sign, hence the ".Resource+Id" suffix; "tap" looks up its view names on this type.
var ids = app.GetTypes().First(type => type.FullName.EndsWith(".Resource+Id"));
var instrumentation = new Instrumentation();
var activity = (Activity)Activator.CreateInstance(activityType);
// Sent before OnCreate so that a RegisterReceiver call made during creation gets this charging
// intent back as the last sticky battery intent.
activity.SendStickyBroadcast(new Intent(Intent.ActionBatteryChanged).PutExtra("status", (int)BatteryStatus.Charging));
instrumentation.CallActivityOnCreate(activity, null);
PrintScreen();

string line;
// Reading stops at end of input, where ReadLine gives null, or at "quit"; blank lines fall through
// to the help text.
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "unplug":
            ChangePower(BatteryStatus.Discharging, "android.intent.action.ACTION_POWER_DISCONNECTED");
            break;
        case "plug":
            ChangePower(BatteryStatus.Charging, "android.intent.action.ACTION_POWER_CONNECTED");
            break;
        // A "tap" with no name or with extra words fails this guard and falls to the help text.
        case "tap" when words.Length == 2:
            // An unknown name has no field, so view is null; a known id whose view is not in the
            // current layout also gives null.
            var view = ids.GetField(words[1]) is FieldInfo id ? activity.FindViewById<View>((int)id.GetValue(null)) : null;
            if (view == null || !view.IsShown)
            {
                Console.WriteLine($"{words[1]} is not shown");
                // Continue skips the PrintScreen at the bottom, so a failed tap reprints nothing.
                continue;
            }
            view.PerformClick();
            break;
        // Mimics a configuration change: state is saved from the old instance, and
        // RestoreInstanceState runs only after OnCreate, because the views it sets exist only once
        // the new activity has built its layout.
        case "rotate":
            var state = new Bundle();
            instrumentation.CallActivityOnSaveInstanceState(activity, state);
            instrumentation.CallActivityOnDestroy(activity);
            activity = (Activity)Activator.CreateInstance(activityType);
            instrumentation.CallActivityOnCreate(activity, state);
            instrumentation.CallActivityOnRestoreInstanceState(activity, state);
            break;
        default:
            Console.WriteLine("events: unplug, plug, tap ID (tap IsArmedCheckbox, tap DisarmButton), rotate, quit");
            continue;
    }
    PrintScreen();
}
instrumentation.CallActivityOnDestroy(activity);

void ChangePower(BatteryStatus status, string action)
{
    activity.SendStickyBroadcast(new Intent(Intent.ActionBatteryChanged).PutExtra("status", (int)status));
    activity.SendBroadcast(new Intent(action));
    // Runs every action posted with a delay, sleeping until each is due, so the screen printed
    // next already shows what those actions changed.
    Looper.Loop();
}

void PrintScreen()
{
    Console.WriteLine($"--- {activityType.GetCustomAttribute<ActivityAttribute>().Label} ---");
    PrintView(activity.FindViewById<View>(Android.Resource.Id.Content));
    var audio = (AudioManager)activity.GetSystemService(Context.AudioService);
    Console.WriteLine($"sound: {(audio.IsMusicActive ? "music playing" : "silent")}, music volume {audio.GetStreamVolume(Stream.Music)} of {audio.GetStreamMaxVolume(Stream.Music)}");
}

void PrintView(View view)
{
    // IsShown also checks the parents, so a hidden group drops its whole subtree.
    if (!view.IsShown)
    {
        return;
    }
    switch (view)
    {
        // Case order matters: CompoundButton derives from Button and Button from TextView, so
        // checking TextView first would print checkboxes as plain text. Views of any other type
        // print nothing.
        case CompoundButton box:
            Console.WriteLine($"[{(box.Checked ? "x" : " ")}] {box.Text}");
            break;
        case Button button:
            Console.WriteLine($"[ {button.Text} ]");
            break;
        case TextView text:
            Console.WriteLine(text.Text);
            break;
        case ViewGroup group:
            for (var i = 0; i < group.ChildCount; i++)
            {
                PrintView(group.GetChildAt(i));
            }
            break;
    }
}
