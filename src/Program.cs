using System;
using System.Diagnostics;
using System.Linq;
using System.IO;

namespace GarveVex.COM2HIDRestarter
{
    class Program
    {
        static void Main(string[] args)
        {
            var targetAppName = "GarveVex.COM2HID";
            try
            {
                var currentName =
                    Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule?.FileName);

                // Replace swaps this executable's name, then its file name alone goes in its own folder, no
                // folder names included, to reach the target beside it.
                var fileName =
                 Process
                    .GetCurrentProcess()
                    .MainModule?
                    .FileName
                    .Replace(currentName, targetAppName);
                fileName = Path.Combine(AppContext.BaseDirectory, Path.GetFileName(fileName));

                // Every process with that exact name is stopped.
                foreach (var process in Process.GetProcesses().Where(p => p.ProcessName == targetAppName))
                {
                    process.Kill();
                    // Waiting for exit keeps the new instance from starting alongside the old one.
                    process.WaitForExit();
                }

                // An argument with a space is quoted, so it reaches the app whole.
                args = args.Select(a => a.Contains(' ') ? "\"" + a + "\"" : a).ToArray();
                var app = new Process {StartInfo = {FileName = fileName, Arguments =  string.Join(" ", args)}};

                app.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
