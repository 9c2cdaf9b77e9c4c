/*
 * Holds a web URL and a web directory as plain strings, both starting empty, in the shared static
 * instance coreWebConfig; the class has no behaviour of its own.
 */
namespace RalvoRix.CA06
{
    public class CoreWebConfig
    {
        public static CoreWebConfig coreWebConfig = new CoreWebConfig();
        private string weburl = "";
        private string webdir = "";
        public CoreWebConfig()
        {
        }

        public string WebUrl
        {
            get
            {
                return weburl;
            }
            set
            {
                weburl = value;
            }
        }

        public string WebDir
        {
            get
            {
                return webdir;
            }
            set
            {
                webdir = value;
            }
        }


    }
}
