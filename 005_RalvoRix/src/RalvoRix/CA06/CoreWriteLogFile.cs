/*
 * Appends log entries to a daily text file in a log folder under the process's current directory.
 * The three shorter overloads supply the Message level or empty user and code strings, then
 * forward to the four-argument method. A static lock serialises writes, so entries from different
 * threads do not interleave. Each entry is a header line, the message and a blank line.
 */
using System;
using UFIDA.U8.Portal.ServiceRef;
using System.Windows.Forms;
using UFIDA.U8.SmartClient.WPF.WinLib.ExceptionForm;
using UFIDA.U8.Portal.ServiceRef.Logger;
using System.Threading;



using System.IO;

namespace RalvoRix.CA06
{
    public class CoreWriteLogFile : ILogService
    {
        /// <summary>
        /// Static, so one lock is shared by every instance writing to the same file.
        /// </summary>
        private static Object lockObj = new Object();

        public void WriteLog(string message)
        {
            WriteLog(message, LogInfoLevel.Message, "", "");
        }
        public void WriteLog(string message, LogInfoLevel level)
        {
            WriteLog(message, level, "", "");
        }
        public void WriteLog(string message, string UserID, string codeInfo)
        {
            WriteLog(message, LogInfoLevel.Message, UserID, codeInfo);
        }
        public void WriteLog(string message, LogInfoLevel level, string UserID, string codeInfo)
        {
            Monitor.Enter(lockObj);

            // Any exception while opening or writing the file is discarded by the empty catch, so
            // callers never see a logging error.
            try
            {
                // The name uses today's date as yyyyMMdd, so a new file starts each day.
                string filePath = System.Environment.CurrentDirectory + "/log/" + System.DateTime.Now.ToString("yyyyMMdd") +
                "_log.log";
                FileInfo fileinfo = new FileInfo(filePath);
                StreamWriter w1 = null;
                try
                {
                    if (fileinfo.Exists)
                    {
                        w1 = fileinfo.AppendText();
                    }
                    else
                    {
                        w1 = fileinfo.CreateText();
                    }
                    string mlevel = "";
                    // Any level other than Error is labelled Message.
                    if (level == LogInfoLevel.Error)
                        mlevel = ">>>  Error  <<<";
                    else
                        mlevel = ">>>  Message  <<<";
                    string info = ">>>  " + System.DateTime.Now + "  <<<";
                    info += mlevel;
                    // An empty string adds no segment, but a null passes this check and adds an
                    // empty bracketed segment.
                    if (UserID != "")
                        info = info + ">>>  " + UserID + "  <<<";
                    if (codeInfo != "")
                        info = info + ">>>  " + codeInfo + "  <<<";

                    w1.WriteLine(info);
                    w1.WriteLine(message);
                    w1.WriteLine();
                    w1.Flush();
                }
                finally
                {
                    // Closing in finally releases the file even when a write throws.
                    if (w1 != null)
                        w1.Close();
                }
            }
            catch
            {
            }
            finally
            {
                // Exit runs in finally, so the lock is released even after a failure.
                Monitor.Exit(lockObj);
            }
        }
    }
}
