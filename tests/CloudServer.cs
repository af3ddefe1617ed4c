using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts stubs/FontCloudServer as a program on the port of the ServerUrl setting, keeps what it
    /// writes (the codes it "sends"), and ends it after the tests.
    /// </summary>
    public sealed class CloudServer : IDisposable
    {
        private readonly Process _process;
        private readonly List<string> _lines = new List<string>();

        public static readonly string Url = ConfigurationManager.AppSettings["ServerUrl"];

        public CloudServer()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            _process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "FontCloudServer.exe") + "\" " + new Uri(Url).Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir
            });
            _process.OutputDataReceived += (sender, e) => { lock (_lines) _lines.Add(e.Data ?? ""); };
            _process.BeginOutputReadLine();
            for (var i = 0; i < 100 && !Printed("listening"); i++) Thread.Sleep(100);
        }

        private bool Printed(string text)
        {
            lock (_lines) return _lines.Any(l => l.Contains(text));
        }

        /// <summary>
        /// The code the stand-in last "sent" to the address for the purpose.
        /// </summary>
        public string CodeSentTo(string address, string purpose)
        {
            var pattern = new Regex(@"^sent: code (\d+) to " + Regex.Escape(address) + " for " + purpose + "$");
            lock (_lines) return _lines.Select(l => pattern.Match(l)).Last(m => m.Success).Groups[1].Value;
        }

        public static byte[] Download(string url)
        {
            using (var client = new WebClient()) return client.DownloadData(url);
        }

        /// <summary>
        /// Runs one of the managers' Async methods and waits for its handler.
        /// </summary>
        public static T Wait<T>(Action<Action<T>> start)
        {
            var done = new TaskCompletionSource<T>();
            start(result => done.TrySetResult(result));
            Assert.True(done.Task.Wait(30000), "the handler was not called");
            return done.Task.Result;
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }

    [CollectionDefinition("cloud")]
    public class CloudCollection : ICollectionFixture<CloudServer>
    {
    }
}
