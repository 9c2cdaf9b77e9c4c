/*
 * Creates a new, randomly named folder under the system temp directory's ralvorix-tests folder, so
 * each test gets its own directory.
 */
using System.IO;

namespace RalvoRix.Tests
{
    internal static class TestPaths
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ralvorix-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
