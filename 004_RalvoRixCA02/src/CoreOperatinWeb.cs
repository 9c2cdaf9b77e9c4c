/*
 * Reads and writes key=value lines in the plain text file at CoreWebConfig.coreWebConfig.WebDir,
 * whose first line is a "[session1]" header. WriteCondition adds a missing key after asking
 * ReadCondition, then rewrites the whole file.
 */
using System;
using RalvoRix.CA06;
using System.IO;

namespace RalvoRix.CA02
{
    public class CoreOperatinWeb
    {
        /// <summary>
        /// Returns the text between the first and second '=' of the first line whose key equals
        /// conStr, so "a=b=c" gives "b"; it returns null when no line matches or when any error
        /// occurs, logging the error to debug output.
        /// </summary>
        private static string ReadCondition(string conStr)
        {
            string line = "";
            string value = null;
            try
            {
                string path = CoreWebConfig.coreWebConfig.WebDir;
                string[] lines = System.IO.File.ReadAllLines(path);      //按行将数据存入集合  
                for (int i = 0; i < lines.Length; i++)
                {
                    line = lines[i];
                    if (line.Split('=')[0] == conStr)
                    {
                        value = line.Split('=')[1];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
            return value;
        }
        public static void WriteCondition(string conStr, string value)
        {
            try
            {
                string tmp = ""; // 在这里因为作用域的问题，不能将该string类型变量写在for中，会提示变量未定义。
                string fileContent = "";
                if (CoreWebConfig.coreWebConfig.WebDir == "")
                {
                    System.Windows.Forms.MessageBox.Show("配置文件目录不存在！");
                    return;
                }
                string path = CoreWebConfig.coreWebConfig.WebDir;
                if (System.IO.File.Exists(path) == false)
                {
                    // A new file gets the header and the pair, after which ReadCondition finds the
                    // key and nothing more is appended.
                    System.IO.File.Create(path).Close();
                    File.AppendAllText(path, "[session1]" + Environment.NewLine);
                    File.AppendAllText(path, conStr + "=" + value + Environment.NewLine);
                }
                if (ReadCondition(conStr) == null) //如果还没有该条件则在末尾追加
                {
                    //AppendAllText如果文件不存在则创建并添加该字符，如果文件存在添加字符
                    File.AppendAllText(path, conStr + "=" + value + Environment.NewLine);
                }
                string[] lines = System.IO.File.ReadAllLines(path);      //按行将数据存入集合  
                //清空并写入
                File.WriteAllText(path, string.Empty);
                File.AppendAllText(path, "[session1]" + Environment.NewLine);
                // Starts at index 1, so the file's first line is always replaced by "[session1]";
                // every line whose key equals conStr gets the new value. Traced: "[session1]",
                // "port=80" with ("port", "81") becomes "[session1]", "port=81".
                for (int i = 1; i < lines.Length; i++)
                {
                    tmp = lines[i];
                    if (tmp.Split('=')[0] == conStr)
                    {
                        File.AppendAllText(path, conStr + "=" + value + Environment.NewLine);
                    }
                    else
                    {
                        // Other lines are kept as they are, including blank lines and values
                        // that hold '=' themselves.
                        File.AppendAllText(path, tmp + Environment.NewLine);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
                System.Windows.Forms.MessageBox.Show("配置文件写入失败！\n" + ex.Message);
            }
        }
    }
}
