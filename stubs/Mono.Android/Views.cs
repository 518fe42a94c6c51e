// Stands in for the Android platform here: views held in memory, with no drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View
    {
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public ViewGroup Parent { get; private set; }
        public event EventHandler Click;

        /// <summary>
        /// True when this view and all its parents are visible.
        /// </summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown);

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        internal virtual IEnumerable<View> Tree() { yield return this; }

        internal void SetParent(ViewGroup parent) => Parent = parent;
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new();

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => _children[index];

        public void AddView(View child)
        {
            child.SetParent(this);
            _children.Add(child);
        }

        internal override IEnumerable<View> Tree() => base.Tree().Concat(_children.SelectMany(child => child.Tree()));
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            /// <summary>The view that holds an activity's content.</summary>
            public const int Content = 16908290;
        }
    }
}
