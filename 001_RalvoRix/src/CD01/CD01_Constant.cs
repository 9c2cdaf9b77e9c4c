/*
 * Holds the upload server address as a process-wide value: the getter reads Config\UpLoadIP.txt
 * under the program directory on first use, the setter changes the value in memory only, and
 * SaveUpLoadIP writes the current value back to that file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RalvoRix.CD01
{
    /// <summary>
    /// CD01 常量：上传服务器地址（"a.b.c.d:port"），保存在程序目录 Config\UpLoadIP.txt
    /// </summary>
    public static class CD01_Constant
    {
        /// <summary>
        /// Null means not loaded yet; setting the property to null makes the next read go to the
        /// file again.
        /// </summary>
        private static string _uploadip = null;

        //上传服务器地址文件所在目录.
        private static string UpLoadIPPath
        {
            get { return Application.StartupPath + "\\Config"; }
        }

        //上传服务器地址文件.
        private static string UpLoadIPFile
        {
            get { return UpLoadIPPath + "\\UpLoadIP.txt"; }
        }

        //上传服务器地址，首次使用时从文件读取，无文件时为默认值.
        public static string uploadip
        {
            get
            {
                if (_uploadip == null)
                {
                    // The default is set before the read, so an absent file, a blank file or any
                    // read error leaves it in place.
                    _uploadip = "127.0.0.1:8080";
                    try
                    {
                        if (File.Exists(UpLoadIPFile))
                        {
                            string ip = File.ReadAllText(UpLoadIPFile).Trim();
                            if (ip.Length > 0)
                                _uploadip = ip;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return _uploadip;
            }
            set { _uploadip = value; }
        }

        //保存上传服务器地址.
        public static void SaveUpLoadIP()
        {
            Directory.CreateDirectory(UpLoadIPPath);
            // Unlike the read, errors from creating the directory or writing the file are not
            // caught here.
            File.WriteAllText(UpLoadIPFile, uploadip);
        }
    }
}
