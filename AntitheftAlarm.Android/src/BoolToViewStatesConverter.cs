/*
 * Maps true to Visible and false to Gone, which takes no layout space.
 */
using Android.Views;

namespace AntitheftAlarm.Android
{
    public class BoolToViewStatesConverter
    {
        public ViewStates FromBool(bool value)
        {
            return value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
