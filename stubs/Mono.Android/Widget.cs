// Stands in for the Android platform here: the widgets that the app's layout uses, held in memory.
using System;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup { }

    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class Button : TextView { }

    public class CompoundButton : Button
    {
        bool _checked;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>
        /// Raises CheckedChange only when the value changes.
        /// </summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton { }
}
