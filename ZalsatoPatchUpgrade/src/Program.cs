/*
 * Runs one upgrade step. After a fixed pause it takes a named system mutex so that only one
 * instance goes on. It reads a source and a target directory from the command line, kills every
 * running process whose name matches a further argument, and then copies the source tree over the
 * target. Log entries go to a daily text file under PatchUpgrade\Log beneath the working
 * directory, and both Log overloads swallow their own write failures. DeleteADirectory reports
 * failure through its return value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Zalsato.PatchUpgrade
{
    class Program
    {
        /// <summary>
        /// Stays empty until Main sets it, so a failure while creating the PatchUpgrade folder is
        /// logged to a dated file directly in the working directory.
        /// </summary>
        private static string logDir = "";

        private static string PatchUpgradeDir = "";

        /// <param name="args">参数1 文件目录 参数2 目标目录 剩余的参数关闭进程</param>
        static void Main(string[] args)
        {
            Mutex mut = null;
            try
            {
                // Environment.CurrentDirectory is the process working directory, which is not
                // necessarily the folder holding the executable.
                PatchUpgradeDir = Environment.CurrentDirectory + "\\PatchUpgrade\\";
                if (!Directory.Exists(PatchUpgradeDir))
                {
                    Directory.CreateDirectory(PatchUpgradeDir);
                }
                //初始化出来log的地址
                logDir = PatchUpgradeDir + "\\Log\\";
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                Console.WriteLine("准备升级");
                // The pause runs before the mutex check, so even an instance that is about to exit
                // waits the full five seconds.
                Thread.Sleep(5000);
              

                bool createnew;
                // The mutex is requested as initially owned. If it already existed, mut is cleared
                // so that the finally block does not call ReleaseMutex on a mutex this thread does
                // not own, which would throw.
                mut = new Mutex(true, "ZebreUsease-9d21-4907-aa83-6041dc0faa4a", out createnew);
                if (!createnew)
                {
                    mut = null;
                    return;
                }

                // When there are fewer than two arguments the run ends here, and finally still
                // releases the mutex.
                if (args == null || args.Length < 2)
                {
                    Log("启动参数异常");
                    return;
                }
                string fromDir = args[0];
                string toDir = args[1];

                List<string> closeproList = new List<string>();
                if (args.Length > 2)
                {
                    // Every argument from index 2 on is passed to GetProcessesByName, which
                    // matches process names without the .exe extension.
                    for (int i = 2; i < args.Length; i++)
                    {
                        closeproList.Add(args[i]);
                    }
                }

                // Becomes false only when closing or killing a found process throws. An exception
                // from GetProcessesByName itself is logged but does not stop the copy.
                bool isCon = true;

                foreach (string closePro in closeproList)
                {
                    try
                    {
                        Process[] cpro = Process.GetProcessesByName(closePro);
                        if (cpro != null && cpro.Length > 0)
                        {
                            foreach (Process currpo in cpro)
                            {
                                try
                                {
                                    // CloseMainWindow only posts a close request, and Kill follows
                                    // immediately. Close then releases the Process object's
                                    // handle.
                                    currpo.CloseMainWindow();
                                    currpo.Kill();
                                    currpo.Close();
                                }
                                catch (Exception ex)
                                {
                                    Log(ex);
                                    isCon = false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log(ex);
                    }
                }

                if (!isCon)
                {
                    return;
                }



                // Copy logs and rethrows at every directory level, so one failure deep in the tree
                // is logged once per level and once more by the catch below.
                Copy(fromDir, toDir);
                Console.WriteLine("升级成功");
            }
            catch (Exception ex)
            {
                Log(ex);
                Console.WriteLine("升级异常");
            }
            finally
            {
                if (mut != null)
                {
                    mut.ReleaseMutex();
                }
            }
        }

        private static void Log(string message)
        {
            // Produces one file per calendar day, named in yyyy-MM-dd form, and appends to it when
            // it already exists.
            string filePath = logDir + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";


            try
            {
                using (StreamWriter logWriter = File.AppendText(filePath))
                {
                    // No separator is written between the timestamp and the message.
                    logWriter.WriteLine(DateTime.Now.ToString() + message);
                    logWriter.Close();
                }
            }
            catch
            {

            }
        }

        private static void Log(Exception ex)
        {
            string filePath = logDir + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            try
            {
                using (StreamWriter logWriter = File.AppendText(filePath))
                {
                    logWriter.WriteLine(DateTime.Now.ToString() + "Message:" + ex.Message + "----StackTrace:" + ex.StackTrace);
                    logWriter.Close();
                }
            }
            catch
            {

            }
        }

        /// <param name="sourceDir">源文件夹</param>
        /// <param name="targetDir">目标文件夹</param>
        static void Copy(string sourceDir, string targetDir)
        {
            try
            {
                string toPath = targetDir;
                // Adds a trailing backslash so that file and folder names can be appended
                // directly. For example, D:\target plus a.dll becomes D:\target\a.dll.
                if (!toPath.EndsWith("\\") && !toPath.EndsWith("/"))
                {
                    toPath = toPath + "\\";
                }
                string formPath = sourceDir;
                if (!formPath.EndsWith("\\") && !formPath.EndsWith("/"))
                {
                    formPath = formPath + "\\";
                }
                if (!Directory.Exists(toPath))
                {
                    Directory.CreateDirectory(toPath);
                }

                DirectoryInfo currDir = new DirectoryInfo(formPath);


                FileInfo[] files = currDir.GetFiles();
                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        string currtoPath = toPath + file.Name;
                        Console.WriteLine(currtoPath);
                        // Passing true overwrites existing files. Target files with no counterpart
                        // in the source are left in place.
                        file.CopyTo(currtoPath, true);
                    }
                }

                DirectoryInfo[] diArr = currDir.GetDirectories();
                if (diArr != null)
                {
                    foreach (DirectoryInfo directiory in diArr)
                    {
                        // The child target is passed without a trailing separator; the recursive
                        // call adds one.
                        Copy(directiory.FullName, toPath + directiory.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                Log(ex);
                throw;
            }
        }

        public static bool DeleteADirectory(string strPath)
        {
            try
            {
                // Files are removed first and subfolders depth-first, because Directory.Delete
                // without the recursive flag fails on a non-empty folder. If a nested call returns
                // false, its folder is still there, so the Directory.Delete below throws and this
                // level also returns false, leaving a partial deletion.
                string[] files = Directory.GetFiles(strPath);
                for (int i = 0; i < files.Length; i++)
                {
                    File.Delete(files[i]);
                }

                string[] directorys = Directory.GetDirectories(strPath);
                for (int i = 0; i < directorys.Length; i++)
                {
                    DeleteADirectory(directorys[i]);
                }

                Directory.Delete(strPath);
                return true;
            }
            catch (Exception ex)
            {
                Log(ex);
                return false;
            }
        }
    }
}
