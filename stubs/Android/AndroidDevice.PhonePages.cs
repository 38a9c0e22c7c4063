// Stand-in for the phone's shell (adb shell) and for copying files off it (adb pull; adb push is
// in AndroidDevice.Store.cs and AndroidDevice.Backup.cs), as the phone pages use them. The
// virtual phone answers the few commands the client sends from its folder and changes the folder
// as the real phone would change itself: files live under the folder by their
// phone path (/sdcard/Music/a.mp3 is sdcard/Music/a.mp3), device.xml holds storage, RAM, the
// running processes (<process name= rss=(kB) persistent=/>), the ringtone and what plays;
// contacts.xml and sms.xml hold the contacts and the messages; an installed app's package file is
// data/app/<package>.apk (the stand-in APK of AndroidDevice.Store.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Zalsato.Android
{
    public partial interface IAndroidDevice
    {
        /// <summary>
        /// Runs a shell command on the phone and returns what it prints.
        /// </summary>
        string ExecuteShellCommand(string command);

        /// <summary>
        /// Copies a file of the phone to localPath on the PC; IOException when it is not there.
        /// </summary>
        void PullFile(string remotePath, string localPath);
    }

    public partial class VirtualAndroidDevice
    {
        private static readonly object ShellLock = new object();

        /// <summary>
        /// Runs one of the commands the virtual phone knows: pm uninstall|install -r|move-package|path,
        /// md5sum, find DIR -type f [-printf '%s %p\n'], rm, settings put system ringtone,
        /// am start -a ... -d URI, am kill-all, ps, cat /proc/meminfo, content query --uri URI,
        /// screencap -p PATH.
        /// </summary>
        public string ExecuteShellCommand(string command)
        {
            // Only quotes group words here; unlike the real shell, backslashes, variables, pipes
            // and redirections get no meaning and are passed on as plain arguments.
            List<string> args = Split(command);
            lock (ShellLock)
            {
                switch (args.Count == 0 ? string.Empty : args[0])
                {
                    case "pm":
                        return this.PackageManager(args);
                    case "md5sum":
                        return this.Md5Sum(args[1]);
                    case "find":
                        return this.Find(args);
                    case "rm":
                        // Only args[1] is read, so an option such as -f is taken as the path and
                        // any further paths are dropped; the real rm takes options and several
                        // files.
                        return this.Remove(args[1]);
                    case "settings":
                        return this.Settings(args);
                    case "am":
                        return this.ActivityManager(args);
                    case "ps":
                        return this.Processes();
                    case "cat":
                        // The phone's /proc/meminfo lists many more counters; this gives only
                        // MemTotal and MemFree, from device.xml's ramTotal and ramFree divided by
                        // 1024.
                        return args[1] == "/proc/meminfo" ? this.MemInfo() : this.Cat(args[1]);
                    case "content":
                        return this.ContentQuery(args[args.Count - 1]);
                    case "screencap":
                        return this.ScreenCapture(args[args.Count - 1]);
                    default:
                        return "/system/bin/sh: " + command + ": not found";
                }
            }
        }

        private string PackageManager(List<string> args)
        {
            XElement apps = this.ReadFile("apps.xml", "apps");
            string package = args[args.Count - 1];
            XElement app = apps.Elements("app").FirstOrDefault(a => (string)a.Attribute("package") == package);
            switch (args[1])
            {
                case "path":
                    return app == null ? string.Empty : "package:/data/app/" + package + ".apk";
                case "uninstall":
                    if (app == null)
                    {
                        return "Failure [DELETE_FAILED_INTERNAL_ERROR]";
                    }
                    app.Remove();
                    this.ChangeFree((bool?)app.Attribute("sd") == true, (long?)app.Attribute("size") ?? 0);
                    apps.Save(Path.Combine(this.Folder, "apps.xml"));
                    File.Delete(Path.Combine(this.Folder, Path.Combine(Path.Combine("data", "app"), package + ".apk")));
                    return "Success";
                case "move-package":
                    return this.MovePackage(apps, args[2], args[3] == "external");
                case "install":
                    return this.Install(apps, package);
                default:
                    return "Error: unknown command '" + args[1] + "'";
            }
        }

        private string MovePackage(XElement apps, string package, bool toSD)
        {
            XElement app = apps.Elements("app").FirstOrDefault(a => (string)a.Attribute("package") == package);
            XElement device = this.ReadFile("device.xml", "device");
            if (app == null)
            {
                return "Failure [MOVE_FAILED_DOESNT_EXIST]";
            }
            if (toSD && ((long?)device.Attribute("sdTotal") ?? 0) == 0)
            {
                return "Failure [MOVE_FAILED_MEDIA_UNAVAILABLE]";
            }
            long size = (long?)app.Attribute("size") ?? 0;
            if (((long?)device.Attribute(toSD ? "sdFree" : "memoryFree") ?? 0) < size)
            {
                return "Failure [MOVE_FAILED_INSUFFICIENT_STORAGE]";
            }
            if (((bool?)app.Attribute("sd") ?? false) != toSD)
            {
                this.ChangeFree(toSD, -size);
                this.ChangeFree(!toSD, size);
                app.SetAttributeValue("sd", toSD ? "true" : "false");
                apps.Save(Path.Combine(this.Folder, "apps.xml"));
            }
            return "Success";
        }

        private string Install(XElement apps, string remotePath)
        {
            string local = this.LocalPath(remotePath);
            AndroidPackageInfo package;
            try
            {
                package = ApkFile.Read(local);
            }
            catch (Exception)
            {
                return "Failure [INSTALL_FAILED_INVALID_APK]";
            }
            XElement app = apps.Elements("app").FirstOrDefault(a => (string)a.Attribute("package") == package.PackageName);
            package.InstalledOnSD = app != null && (bool?)app.Attribute("sd") == true;
            long grows = package.Size - (app == null ? 0 : (long?)app.Attribute("size") ?? 0);
            if (((long?)this.ReadFile("device.xml", "device").Attribute(package.InstalledOnSD ? "sdFree" : "memoryFree") ?? 0) < grows)
            {
                return "Failure [INSTALL_FAILED_INSUFFICIENT_STORAGE]";
            }
            this.InstallPackage(package, local);
            this.ChangeFree(package.InstalledOnSD, -grows);
            return "Success";
        }

        private string Md5Sum(string remotePath)
        {
            string local = this.LocalPath(remotePath);
            if (local == null || !File.Exists(local))
            {
                return "md5sum: " + remotePath + ": No such file or directory";
            }
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(local))).Replace("-", "").ToLowerInvariant() + "  " + remotePath;
            }
        }

        private string Find(List<string> args)
        {
            string root = this.LocalPath(args[1]);
            // Any -printf only adds a size column and its format string is ignored; -type f is not
            // read either, yet only files are listed, where the real find would list directories
            // too without it.
            bool withSize = args.Contains("-printf");
            StringBuilder output = new StringBuilder();
            if (root != null && Directory.Exists(root))
            {
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    string remote = "/" + file.Substring(this.Folder.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
                    output.Append(withSize ? new FileInfo(file).Length + " " + remote : remote).Append('\n');
                }
            }
            return output.ToString();
        }

        private string Remove(string remotePath)
        {
            string local = this.LocalPath(remotePath);
            if (local == null || !File.Exists(local))
            {
                return "rm: " + remotePath + ": No such file or directory";
            }
            long size = new FileInfo(local).Length;
            File.Delete(local);
            this.ChangeFree(remotePath.StartsWith("/sdcard/", StringComparison.Ordinal), size);
            return string.Empty;
        }

        private string Settings(List<string> args)
        {
            // settings put system ringtone VALUE
            if (args.Count < 5 || args[1] != "put")
            {
                return "usage: settings put NAMESPACE KEY VALUE";
            }
            // The namespace in args[2] is ignored and the key becomes a device.xml attribute,
            // whereas the real settings command keeps system, secure and global apart.
            this.SetDeviceAttribute(args[3], args[4]);
            return string.Empty;
        }

        private string ActivityManager(List<string> args)
        {
            if (args[1] == "kill-all")
            {
                XElement device = this.ReadFile("device.xml", "device");
                long freed = 0;
                foreach (XElement process in device.Elements("process").Where(p => (bool?)p.Attribute("persistent") != true).ToList())
                {
                    freed += ((long?)process.Attribute("rss") ?? 0) * 1024;
                    process.Remove();
                }
                device.SetAttributeValue("ramFree", ((long?)device.Attribute("ramFree") ?? 0) + freed);
                device.Save(Path.Combine(this.Folder, "device.xml"));
                return string.Empty;
            }
            // am start -a android.intent.action.VIEW -d file:///sdcard/x.mp3 -t audio/*
            int data = args.IndexOf("-d");
            string uri = data < 0 ? null : args[data + 1];
            string local = uri == null || !uri.StartsWith("file://", StringComparison.Ordinal) ? null : this.LocalPath(uri.Substring("file://".Length));
            if (local == null || !File.Exists(local))
            {
                return "Error: Activity not started, unable to resolve Intent { dat=" + uri + " }";
            }
            this.SetDeviceAttribute("playing", uri.Substring("file://".Length));
            return "Starting: Intent { act=android.intent.action.VIEW dat=" + uri + " }";
        }

        private string Processes()
        {
            StringBuilder output = new StringBuilder("USER     PID   PPID  VSIZE  RSS   NAME\n");
            // PIDs are made up, counting from 1000 in device.xml order with PPID 1 and VSIZE 0,
            // where the real ps shows each process's own numbers.
            int pid = 1000;
            foreach (XElement process in this.ReadFile("device.xml", "device").Elements("process"))
            {
                output.Append("u0_a" + (pid - 1000) + "   " + pid++ + "  1     0      " + (long?)process.Attribute("rss") + "  " + (string)process.Attribute("name")).Append('\n');
            }
            return output.ToString();
        }

        private string MemInfo()
        {
            XElement device = this.ReadFile("device.xml", "device");
            return "MemTotal: " + ((long?)device.Attribute("ramTotal") ?? 0) / 1024 + " kB\nMemFree: " + ((long?)device.Attribute("ramFree") ?? 0) / 1024 + " kB\n";
        }

        private string Cat(string remotePath)
        {
            string local = this.LocalPath(remotePath);
            return local != null && File.Exists(local) ? File.ReadAllText(local) : "cat: " + remotePath + ": No such file or directory";
        }

        private string ContentQuery(string uri)
        {
            // Only these two URIs give rows, each with a few fixed columns, where the real content
            // query prints every column of the provider.
            List<string> rows = uri == "content://sms" ? this.GetSms().Select(m => "address=" + m.Address + ", date=" + m.Date + ", type=" + m.Type + ", body=" + m.Body).ToList()
                : uri == "content://com.android.contacts/contacts" ? this.GetContacts().Select(c => "display_name=" + c.Name + ", number=" + c.Phone).ToList()
                : new List<string>();
            if (rows.Count == 0)
            {
                return "No result found.\n";
            }
            StringBuilder output = new StringBuilder();
            for (int i = 0; i < rows.Count; i++)
            {
                output.Append("Row: " + i + " " + rows[i]).Append('\n');
            }
            return output.ToString();
        }

        /// <summary>
        /// Draws the screen: a battery bar on top and one tile per installed app.
        /// </summary>
        private string ScreenCapture(string remotePath)
        {
            AndroidDeviceInfo info = this.GetDeviceInfo();
            int apps = this.GetPackages().Count;
            using (Bitmap screen = new Bitmap(180, 320))
            using (Graphics graphics = Graphics.FromImage(screen))
            using (MemoryStream png = new MemoryStream())
            {
                // Drawn, not captured: a 180×320 PNG with a battery bar 180×percent/100 pixels
                // wide and a white 32-pixel tile per app, unlike the real screencap, which saves
                // the screen.
                graphics.Clear(Color.FromArgb(30, 60, 90));
                graphics.FillRectangle(Brushes.LightGreen, 0, 0, 180 * info.Battery / 100, 8);
                for (int i = 0; i < apps; i++)
                {
                    graphics.FillRectangle(Brushes.White, 12 + (i % 4) * 42, 20 + (i / 4) * 42, 32, 32);
                }
                screen.Save(png, ImageFormat.Png);
                this.WriteFile(remotePath, png.ToArray());
            }
            return string.Empty;
        }

        private void ChangeFree(bool sd, long bytes)
        {
            XElement device = this.ReadFile("device.xml", "device");
            string name = sd ? "sdFree" : "memoryFree";
            device.SetAttributeValue(name, ((long?)device.Attribute(name) ?? 0) + bytes);
            device.Save(Path.Combine(this.Folder, "device.xml"));
        }

        private void SetDeviceAttribute(string name, string value)
        {
            XElement device = this.ReadFile("device.xml", "device");
            device.SetAttributeValue(name, value);
            device.Save(Path.Combine(this.Folder, "device.xml"));
        }

        /// <summary>
        /// Writes a file of the phone as the phone itself does (no SD card rule).
        /// </summary>
        private void WriteFile(string remotePath, byte[] content)
        {
            string local = this.LocalPath(remotePath);
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllBytes(local, content);
        }

        /// <summary>
        /// The file under the phone's folder for a phone path; null for a path leaving the folder.
        /// </summary>
        private string LocalPath(string remotePath)
        {
            string[] parts = remotePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts.Contains(".."))
            {
                return null;
            }
            return Path.Combine(this.Folder, string.Join(Path.DirectorySeparatorChar.ToString(), parts));
        }

        /// <summary>
        /// Splits a command line at spaces; single or double quotes keep spaces in an argument.
        /// </summary>
        private static List<string> Split(string command)
        {
            List<string> args = new List<string>();
            foreach (Match match in Regex.Matches(command ?? string.Empty, "'([^']*)'|\"([^\"]*)\"|(\\S+)"))
            {
                args.Add(match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value);
            }
            return args;
        }
    }
}
