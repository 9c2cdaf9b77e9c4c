/*
 * Holds two public string fields, strInfo and strTime, each starting empty.
 */
namespace RalvoRix.CA02
{
    public class OpeDetailInfo
    {
        public string strInfo = string.Empty;
        public string strTime = string.Empty;
    }
}
