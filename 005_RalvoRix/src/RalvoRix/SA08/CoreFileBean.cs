/*
 * Holds one file for transfer: its name, its content as a byte array and a download path, each
 * kept as given.
 */
namespace RalvoRix.SA08
{
    /**
 * 文件描述：文件的实体
 */
    public class CoreFileBean
    {
        private string fileName;//文件名
        private byte[] file;//文件对象
        private string pathName;//下载的的路径

        public string getFileName()
        {
            return fileName;
        }

        public void setFileName(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public byte[] getFile()
        {
            return file;
        }

        public void setFile(byte[] file)
        {
            this.file = file;
        }

        public string getPathName()
        {
            return pathName;
        }

        public void setPathName(string pathName)
        {
            this.pathName = pathName;
        }
    }
}
