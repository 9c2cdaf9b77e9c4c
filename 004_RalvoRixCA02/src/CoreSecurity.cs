/*
 * Small client-side helpers: one empties a file and two check passwords. Each check returns true
 * on success, or sets ErrMsg and returns false. ErrMsg is not cleared on success, so it holds the
 * last failure.
 */
using System.IO;
using System.Linq;

namespace RalvoRix.CA02
{
    /// <summary>
    /// 清空保存的文件内容（登录名、历史窗口）。
    /// </summary>
    public class CoreSecurity
    {
        public void DeleteFileContext(string path)
        {
            File.WriteAllText(path, "");
        }
    }

    /// <summary>
    /// 密码长度规则
    /// </summary>
    public class PassWordMinLength
    {
        public string ErrMsg = "";

        public bool Execute(string pwd, int minLength)
        {
            if (pwd.Length >= minLength)
                return true;
            ErrMsg = "密码长度不能少于" + minLength + "位！";
            return false;
        }
    }

    /// <summary>
    /// 密码须同时包含数字与字母
    /// </summary>
    public class PassWordNumChar
    {
        public string ErrMsg = "";

        public bool Execute(string pwd)
        {
            // Letters count only if they are ASCII, while char.IsDigit also accepts other Unicode
            // digits such as full-width ones. For example, "abc123" passes and "abcdef" fails.
            if (pwd.Any(char.IsDigit) && pwd.Any(c => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')))
                return true;
            ErrMsg = "密码必须同时包含数字和字母！";
            return false;
        }
    }
}
