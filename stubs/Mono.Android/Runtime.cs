// Stands in for the Android platform here: logcat on standard error, and the app's resources read
// from the Resources folder copied beside the built assemblies, found by the names in its Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Util
{
    public static class Log
    {
        public static int Info(string tag, string msg)
        {
            Console.Error.WriteLine($"I/{tag}: {msg}");
            return 0;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Ids never move here, so there is nothing to update.
        /// </summary>
        public static void UpdateIdValues() { }

        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        static IEnumerable<FieldInfo> Fields(string kind) => AppDomain.CurrentDomain.GetAssemblies()
            .Where(assembly => assembly.GetReferencedAssemblies().Any(name => name.Name == "Mono.Android"))
            .SelectMany(assembly => assembly.GetTypes())
            .Where(type => type.FullName.EndsWith(".Resource+" + kind))
            .SelectMany(type => type.GetFields());

        internal static int IdOf(string kind, string name) => (int)Fields(kind).First(field => field.Name == name).GetValue(null);

        /// <summary>
        /// The file in the given resource folder named as the app's Resource class names the id, or null.
        /// </summary>
        internal static string FileOf(string folder, string kind, int id)
        {
            var name = Fields(kind).FirstOrDefault(field => (int)field.GetValue(null) == id)?.Name;
            var directory = Path.Combine(Folder, folder);
            return name == null || !Directory.Exists(directory) ? null : Directory.GetFiles(directory, name + ".*").FirstOrDefault();
        }

        internal static string StringNamed(string name) => Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml")
            .SelectMany(file => XElement.Load(file).Elements("string"))
            .First(element => (string)element.Attribute("name") == name).Value;
    }
}
