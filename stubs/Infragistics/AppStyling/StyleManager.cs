// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.IO;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// Loads an application style library (.isl). The stand-in controls draw with the plain
    /// WinForms look, so the library's text is only read and kept.
    /// </summary>
    public static class StyleManager
    {
        static string library;

        /// <summary>Reads the style library; a missing file throws FileNotFoundException.</summary>
        public static void Load(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");
            if (!File.Exists(fileName)) throw new FileNotFoundException("Style library not found: " + fileName, fileName);
            library = File.ReadAllText(fileName);
        }
    }
}
