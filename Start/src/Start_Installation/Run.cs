/*
 * Starts an installer executable by path with the given arguments, failing up front with
 * FileNotFoundException when the file is absent, so an empty Client or MsSql setting makes the
 * window's handlers show a "File not found" message.
 */
using System.Diagnostics;
using System.IO;

namespace Start_Installation
{
    static class Run
    {
        public static void Program(string path, string argv = "")
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File not found " + path);
            }
            Process process = new Process 
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    Verb = "runas",
                    FileName = path,
                    Arguments = argv,
                    Domain = "Start_Installation"
                }
            };
            process?.Start();
        }
    }
}
