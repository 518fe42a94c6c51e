/*
 * Writes info lines to the Android log under one fixed tag; the format overload runs string.Format
 * first.
 */
namespace AntitheftAlarm.Android
{
    public static class Logger
    {
        const string Antitheftalarm = "AntitheftAlarm";

        public static void Info(string info)
        {
            global::Android.Util.Log.Info(Antitheftalarm, info);
        }

        public static void Info(string format, params object[] args)
        {
            Info(string.Format(format, args));
        }
    }
}
