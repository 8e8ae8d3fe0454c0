/*
 * Starts the built program inside the script utility so it runs with a pseudo-terminal, and
 * collects its output on a background task. It waits up to about 30 seconds for the menu to show
 * "Quit", stripping escape sequences before matching. After checking the menu, it types q and
 * expects the program to exit with code 0 within 30 seconds.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Startron.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheBuiltProgramInATerminalShowsTheMenuAndQEndsIt()
        {
            // script's -c runs the command, -e returns its exit code, -f flushes output as it
            // arrives, and -q hides script's own messages. /dev/null discards the typescript file.
            ProcessStartInfo start = new ProcessStartInfo("script", "-qfec \"dotnet Startron.dll\" /dev/null")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using Process program = Process.Start(start);
            StringBuilder shown = new StringBuilder();
            Task reading = Task.Run(() =>
            {
                char[] buffer = new char[65536];
                // Reading on a separate task keeps the output pipe drained while the main thread
                // polls.
                for (int n; (n = program.StandardOutput.Read(buffer, 0, buffer.Length)) > 0;)
                {
                    lock (shown) shown.Append(buffer, 0, n);
                }
            });
            // Removes CSI sequences, such as cursor moves and colour changes, so only the drawn
            // text remains.
            Func<string> screen = () => { lock (shown) return Regex.Replace(shown.ToString(), "\x1b\\[[0-9;?]*[A-Za-z]", ""); };
            for (int i = 0; i < 300 && !screen().Contains("Quit"); i++)
            {
                Thread.Sleep(100);
            }

            Assert.Contains("Generate cosmos", screen());
            Assert.Contains("Play", screen());
            program.StandardInput.Write('q');
            program.StandardInput.Flush();
            Assert.True(program.WaitForExit(30000));
            Assert.Equal(0, program.ExitCode);
        }
    }
}
