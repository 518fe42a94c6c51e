// Stands in for the Android platform here: activities with layouts inflated from the app's resource
// files, and the Instrumentation through which the host drives their life cycle.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";
        readonly ViewGroup _content = new ViewGroup { Id = global::Android.Resource.Id.Content };

        /// <summary>
        /// SetContentView here appends the inflated layout to the content group, so a second call
        /// adds a second layout; Android instead replaces whatever the content view already held.
        /// </summary>
        public void SetContentView(int layoutResID) => _content.AddView(Inflate(XElement.Load(ResourceIdManager.FileOf("layout", "Layout", layoutResID))));

        /// <summary>
        /// Element names are widget classes; android:id and android:text take @+id/ and @string/ names.
        /// </summary>
        static View Inflate(XElement element)
        {
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName, true));
            var id = (string)element.Attribute(AndroidXml + "id");
            if (id != null)
            {
                view.Id = ResourceIdManager.IdOf("Id", id.Substring(id.IndexOf('/') + 1));
            }
            var text = (string)element.Attribute(AndroidXml + "text");
            if (text != null)
            {
                ((TextView)view).Text = text.StartsWith("@string/") ? ResourceIdManager.StringNamed(text.Substring(8)) : text;
            }
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).AddView(Inflate(child));
            }
            return view;
        }

        public T FindViewById<T>(int id) where T : View => _content.Tree().FirstOrDefault(view => view.Id == id) as T;

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        protected internal virtual void OnDestroy() { }

        /// <summary>
        /// Keeps the checked state of each compound button that has an id.
        /// </summary>
        protected internal virtual void OnSaveInstanceState(Bundle outState)
        {
            // Only the checked state of compound buttons with an id is saved, whereas Android
            // saves the state of every view that keeps its own, such as scroll positions and
            // focus.
            foreach (var button in _content.Tree().OfType<CompoundButton>().Where(b => b.Id != 0))
            {
                outState.PutBoolean(CheckedKey(button), button.Checked);
            }
        }

        protected internal virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            foreach (var button in _content.Tree().OfType<CompoundButton>().Where(b => savedInstanceState.ContainsKey(CheckedKey(b))))
            {
                button.Checked = savedInstanceState.GetBoolean(CheckedKey(button));
            }
        }

        static string CheckedKey(View view) => "android:checked:" + view.Id;
    }

    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);

        public void CallActivityOnDestroy(Activity activity) => activity.OnDestroy();

        public void CallActivityOnSaveInstanceState(Activity activity, Bundle outState) => activity.OnSaveInstanceState(outState);

        public void CallActivityOnRestoreInstanceState(Activity activity, Bundle savedInstanceState) => activity.OnRestoreInstanceState(savedInstanceState);
    }
}
