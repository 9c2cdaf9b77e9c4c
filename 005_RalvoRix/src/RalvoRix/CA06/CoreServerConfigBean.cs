/*
 * Holds one server-method entry: service name, method name and whether to show error messages.
 * serverConllection is a single static table shared by the whole process.
 */
using System.Collections;

namespace RalvoRix.CA06
{
    /// <summary>
    /// 服务端方法配置（Server目录下的XML），以方法ID为键。
    /// </summary>
    public class CoreServerConfigBean
    {
        public static Hashtable serverConllection = new Hashtable();

        public string ServerName { get; set; }
        public string MethodName { get; set; }
        public bool IsShowErrMsg { get; set; }
    }
}
