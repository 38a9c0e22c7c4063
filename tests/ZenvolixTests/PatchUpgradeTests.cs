/*
 * Runs the PatchUpgrade program as a separate process with a source folder, a target folder and
 * process names as arguments, each test in a temporary working folder of its own. It then checks
 * the target tree, the program's standard output, and the log it writes under PatchUpgrade/Log.
 * The constructor creates that folder and makes it the current directory, and Dispose restores the
 * old one and deletes the folder. Tests run one at a time because each changes the process-wide
 * current directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenvolixTests
{
    /// <summary>
    /// The patch-upgrade program as the main program starts it: PatchUpgrade.exe FROM TO process names...
    /// run in a working folder of the test's own.
    /// </summary>
    public class PatchUpgradeTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh folder name and
        /// never sees another test's files.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "pu-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The field initializer runs before the constructor body changes the current directory, so
        /// this holds the directory that Dispose must restore.
        /// </summary>
        private readonly string _oldDir = Environment.CurrentDirectory;

        public PatchUpgradeTests()
        {
            Directory.CreateDirectory(_work);
            Environment.CurrentDirectory = _work;
        }

        public void Dispose()
        {
            // The old directory is restored first, so the folder being deleted is no longer the
            // current one.
            Environment.CurrentDirectory = _oldDir;
            Directory.Delete(_work, true);
        }

        /// <summary>
        /// A process of its own, as the main program starts it: Main's single-instance mutex
        /// lives as long as its process, so a second Main in one process would see it taken.
        /// </summary>
        private string RunMain(params string[] args)
        {
            // Assembly.Load finds the referenced PatchUpgrade assembly, and its file is started as
            // the executable.
            string exe = Assembly.Load("PatchUpgrade").Location;
            // Each argument is wrapped in double quotes so a path with spaces stays one argument;
            // for example, {a, b} becomes "a" "b".
            ProcessStartInfo start = new ProcessStartInfo(exe, "\"" + string.Join("\" \"", args) + "\"") { UseShellExecute = false, WorkingDirectory = _work, RedirectStandardOutput = true };
            using (Process patch = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe.
                string output = patch.StandardOutput.ReadToEnd();
                patch.WaitForExit();
                return output;
            }
        }

        private string LogText()
        {
            // Directory.GetFiles throws when the Log folder is missing, so the program must have
            // created it. With no log file the result is "", which the first test treats as
            // nothing logged.
            string[] logs = Directory.GetFiles(Path.Combine(_work, "PatchUpgrade", "Log"));
            return logs.Length == 0 ? "" : File.ReadAllText(logs[0]);
        }

        [Fact]
        public void CopiesTheTreeOverTheTarget()
        {
            string from = Path.Combine(_work, "from"), to = Path.Combine(_work, "to");
            Directory.CreateDirectory(Path.Combine(from, "sub", "deep"));
            Directory.CreateDirectory(to);
            File.WriteAllText(Path.Combine(from, "app.exe"), "new");
            File.WriteAllText(Path.Combine(from, "sub", "deep", "data.txt"), "deep");
            File.WriteAllText(Path.Combine(to, "app.exe"), "old");
            File.WriteAllText(Path.Combine(to, "keep.txt"), "keep");

            RunMain(from, to, "NoSuchProcessForPatchUpgrade");

            Assert.Equal("new", File.ReadAllText(Path.Combine(to, "app.exe")));
            Assert.Equal("deep", File.ReadAllText(Path.Combine(to, "sub", "deep", "data.txt")));
            // A target file with no source counterpart survives, so the copy lays the new tree
            // over the old one rather than replacing it.
            Assert.Equal("keep", File.ReadAllText(Path.Combine(to, "keep.txt")));
            Assert.Equal("", LogText());
        }

        [Fact]
        public void AFailedCopyIsNotReportedAsSuccess()
        {
            string from = Path.Combine(_work, "from"), to = Path.Combine(_work, "to");
            Directory.CreateDirectory(Path.Combine(from, "sub"));
            Directory.CreateDirectory(to);
            File.WriteAllText(Path.Combine(from, "sub", "data.txt"), "new");
            // A file where the new version has a folder: the folder cannot be made.
            File.WriteAllText(Path.Combine(to, "sub"), "in the way");

            // The verdict is read from the program's standard output, not from its exit code.
            string output = RunMain(from, to, "NoSuchProcessForPatchUpgrade");

            Assert.Contains("升级异常", output);
            Assert.DoesNotContain("升级成功", output);
        }

        [Fact]
        public void TooFewArgumentsLogsAndCopiesNothing()
        {
            string from = Path.Combine(_work, "from");
            Directory.CreateDirectory(from);
            File.WriteAllText(Path.Combine(from, "app.exe"), "new");

            // Only the source folder is passed, with no target and no process names.
            RunMain(from);

            Assert.Contains("启动参数异常", LogText());
            // The names are sorted ordinally, so the result does not depend on the order
            // GetDirectories returns. Only the program's own folder and the source may exist,
            // which proves no target was created.
            string[] folders = Array.ConvertAll(Directory.GetDirectories(_work), Path.GetFileName);
            Array.Sort(folders, StringComparer.Ordinal);
            Assert.Equal(new[] { "PatchUpgrade", "from" }, folders);
        }
    }
}
