// Stand-in for the Infragistics library, written from the callers' needs.
using System.Collections.Generic;

namespace Infragistics.Shared
{
    /// <summary>An object in a keyed collection.</summary>
    public interface IKeyedSubObject
    {
        string Key { get; set; }
    }

    /// <summary>Holds replacement texts for the library's own UI strings.</summary>
    public class ResourceCustomizer
    {
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public void SetCustomizedString(string name, string customizedText) { strings[name] = customizedText; }

        public string GetCustomizedString(string name)
        {
            string s;
            return strings.TryGetValue(name, out s) ? s : null;
        }
    }
}
