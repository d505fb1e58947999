using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvaNex.Tests
{
    /// <summary>
    /// Runs the control-unit stand-in (stubs/ControlUnit/cusim.py) on a fresh port link, with an
    /// optional scenario; Log collects what it prints (the commands the program sent).
    /// </summary>
    sealed class Simulatore : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Port = Path.Combine(Path.GetTempPath(), "fenvacu-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        readonly Process process;
        readonly StringBuilder log = new StringBuilder();

        public Simulatore(params string[] scenario)
        {
            string args = "\"" + Path.Combine(Root, "stubs", "ControlUnit", "cusim.py") + "\" \"" + Port + "\"";
            if (scenario.Length > 0)
            {
                string file = Port + ".scn";
                File.WriteAllLines(file, scenario);
                args += " \"" + file + "\"";
            }
            process = new Process { StartInfo = new ProcessStartInfo("python3", args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(50);
        }

        public string Log { get { lock (log) return log.ToString(); } }

        /// <summary>How many times the program has sent this command.</summary>
        public int Volte(string comando) => Log.Split(new[] { comando }, StringSplitOptions.None).Length - 1;

        /// <summary>An event emitted at once, as typed on the stand-in's standard input.</summary>
        public void Invia(string evento)
        {
            process.StandardInput.WriteLine(evento);
            process.StandardInput.Flush();
        }

        public void Dispose()
        {
            try { process.Kill(); } catch { }
            try { File.Delete(Port); File.Delete(Port + ".scn"); } catch { }
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }
    }
}
