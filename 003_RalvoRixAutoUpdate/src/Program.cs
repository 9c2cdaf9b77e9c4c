/*
 * Starts the application by running Form1 as its main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace RalvoRix.AutoUpdate
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
