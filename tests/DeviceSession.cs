/*
 * Starts Device.dll under dotnet as a child process, points it through environment variables at a
 * StubServer and a data folder, and talks to it over redirected standard input and output. The
 * output event queues each line, and ReadUntil splits that stream on marker lines. The constructor
 * reads everything up to the "commands:" line, so Send works only after boot. Send pairs each
 * command with "wait 0" and returns the lines between the echoes of the two. Dispose asks the
 * device to quit, kills it if it lingers, then stops the server.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using draviTo.Stubs.Servers;
using Xunit;

namespace draviTo.Tests
{
    /// <summary>
    /// Runs the console device (stubs/Device) as its own process with the app on it, pointed at the
    /// stand-in servers started here, and sends it commands one at a time.
    /// </summary>
    public sealed class DeviceSession : IDisposable
    {
        /// <summary>
        /// Sent after every command; its echo closes the output of the command before it.
        /// </summary>
        private const string Done = "wait 0";
        private readonly Process mProcess;
        /// <summary>
        /// The output event thread fills this and ReadUntil drains it. CompleteAdding at end of
        /// stream lets a waiting TryTake return false at once instead of waiting out its timeout.
        /// </summary>
        private readonly BlockingCollection<string> mLines = new BlockingCollection<string>();
        public StubServer Server;
        public string DataDir;
        /// <summary>What the device printed while booting.</summary>
        public string Boot;

        public DeviceSession(string locale = "en-GB", string dataDir = null, bool serverUp = true)
        {
            Server = serverUp ? StubServer.Start(0) : null;
            // Without a given folder each session gets a fresh one. Passing an earlier session's
            // DataDir lets a second boot read what the first one stored.
            DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "dravito-device-" + Guid.NewGuid().ToString("N"));
            // With no server, both roots point at loopback port 9, where the session starts no
            // server.
            var root = Server != null ? Server.Root : "http://127.0.0.1:9";
            var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Device.dll") + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                WorkingDirectory = AppContext.BaseDirectory
            };
            start.Environment["DRAVITO_URL_ROOT"] = root;
            start.Environment["DRAVITO_GEOCODE_ROOT"] = root;
            start.Environment["DRAVITO_DATA"] = DataDir;
            start.Environment["DRAVITO_LOCALE"] = locale;
            mProcess = Process.Start(start);
            // Null data means standard output has closed.
            mProcess.OutputDataReceived += (s, e) => { if (e.Data != null) mLines.Add(e.Data); else mLines.CompleteAdding(); };
            mProcess.BeginOutputReadLine();
            Boot = ReadUntil("commands:");
            Assert.DoesNotContain("[error]", Boot);
        }

        private string ReadUntil(string marker)
        {
            var text = new StringBuilder();
            string line;
            // The 60-second timeout applies to each line, not to the whole read, so a device that
            // keeps printing is never cut off here.
            while (mLines.TryTake(out line, 60000))
            {
                // The marker line itself is dropped, and lines after it stay queued for the next
                // read.
                if (line.StartsWith(marker))
                {
                    return text.ToString();
                }
                text.AppendLine(line);
            }
            Assert.Fail("the device stopped or hung before '" + marker + "':\n" + text);
            return null;
        }

        /// <summary>
        /// Sends one command and returns what the device printed for it.
        /// </summary>
        public string Send(string command)
        {
            mProcess.StandardInput.WriteLine(command);
            mProcess.StandardInput.WriteLine(Done);
            // Discards whatever comes before the command's own echo, then collects until the echo
            // of "wait 0". For example, "screen" returns the lines between "> screen" and "> wait
            // 0".
            ReadUntil("> " + command);
            var output = ReadUntil("> " + Done);
            Assert.DoesNotContain("[error]", output);
            return output;
        }

        /// <summary>
        /// Sends each command in turn and returns what the last one printed.
        /// </summary>
        public string Send(params string[] commands)
        {
            // Returns null when no command is given. A single string binds to the one-command
            // overload instead.
            string output = null;
            foreach (var command in commands)
            {
                output = Send(command);
            }
            return output;
        }

        public void Dispose()
        {
            try
            {
                // Exceptions are swallowed so that a device that has already exited still lets the
                // server be disposed.
                mProcess.StandardInput.WriteLine("quit");
                mProcess.StandardInput.Close();
                if (!mProcess.WaitForExit(10000))
                {
                    // Kills the whole process tree if the device hasn't exited after 10 seconds.
                    mProcess.Kill(true);
                }
            }
            catch (Exception)
            {
            }
            Server?.Dispose();
        }
    }
}
