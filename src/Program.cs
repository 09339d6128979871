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

                // Replace swaps every occurrence of this executable's name in the full path,
                // folder names included, to reach the target beside it.
                var fileName =
                 Process
                    .GetCurrentProcess()
                    .MainModule?
                    .FileName
                    .Replace(currentName, targetAppName);

                // Only the first process with that exact name is stopped.
                var process = Process.GetProcesses().FirstOrDefault(p => p.ProcessName == targetAppName);

                if (process != null)
                {
                    process.Kill();
                    // Waiting for exit keeps the new instance from starting alongside the old one.
                    process.WaitForExit();
                }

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
