// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.IO;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// Loads an application style library (.isl). The stand-in controls draw with the plain
    /// WinForms look, so the library is only checked to be there.
    /// </summary>
    public static class StyleManager
    {
        /// <summary>A missing style library throws FileNotFoundException.</summary>
        public static void Load(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");
            if (!File.Exists(fileName)) throw new FileNotFoundException("Style library not found: " + fileName, fileName);
        }
    }
}
