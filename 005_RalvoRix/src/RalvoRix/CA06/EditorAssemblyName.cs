/*
 * Holds the assembly-qualified type name of the Windows Forms image index editor as a constant.
 */
using System;

namespace RalvoRix.CA06
{
  internal static class EditorAssemblyName
  {
    public const string ImageIndexEditor = "System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
  }
}
