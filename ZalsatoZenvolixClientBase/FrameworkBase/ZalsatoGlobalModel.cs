/*
 * Holds one process-wide instance that owns the data directory, a date-based text logger and the
 * exception path. Handle logs a ZalsatoException and, unless its level is Sleep, passes it to the
 * manager, which raises ChangeAddItem for listeners that show it to the user. The logger and the
 * handler keep a reference to the global instance and read CurrentDirectory and the manager at
 * each call. Changing CurrentDirectory later therefore changes where logs are written.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 框架的全局模型：程序目录、日志、异常处理
    /// </summary>
    public class ZalsatoGlobalModel
    {
        /// <summary>
        /// Created once for the class; the private constructor cannot be called from anywhere else.
        /// </summary>
        private static readonly ZalsatoGlobalModel _instance = new ZalsatoGlobalModel();

        private ZalsatoGlobalModel()
        {
            // Trailing separators are removed so paths combine cleanly. For example, "C:\App\"
            // becomes "C:\App".
            this.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            this.Logger = new ZalsatoLogger(this);
            this.ZalsatoExceptionManagerModel = new ZalsatoExceptionManagerModel();
            this.HandleZalsatoException = new HandleZalsatoExceptionModel(this);
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static ZalsatoGlobalModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 程序的数据目录（不带结尾的分隔符）
        /// </summary>
        public string CurrentDirectory { get; set; }

        /// <summary>
        /// 日志
        /// </summary>
        public ZalsatoLogger Logger { get; private set; }

        /// <summary>
        /// 异常处理
        /// </summary>
        public HandleZalsatoExceptionModel HandleZalsatoException { get; private set; }

        /// <summary>
        /// 需要提示给用户的异常
        /// </summary>
        public ZalsatoExceptionManagerModel ZalsatoExceptionManagerModel { get; private set; }
    }

    /// <summary>
    /// 日志：写到数据目录下 ZebraLog\yyyy-MM-dd.txt
    /// </summary>
    public class ZalsatoLogger
    {
        private readonly ZalsatoGlobalModel _global;
        private readonly object _lock = new object();

        internal ZalsatoLogger(ZalsatoGlobalModel global)
        {
            _global = global;
        }

        /// <summary>
        /// 当天的日志文件
        /// </summary>
        public string LogFilePath
        {
            // Recomputed on each write, so entries go to a new file when the local date changes.
            get { return Path.Combine(Path.Combine(_global.CurrentDirectory, "ZebraLog"), DateTime.Now.ToString("yyyy-MM-dd") + ".txt"); }
        }

        /// <summary>
        /// 调试信息
        /// </summary>
        public void WriteDebugLog(string message)
        {
            this.Write("Debug", message);
        }

        /// <summary>
        /// 异常
        /// </summary>
        public void WriteExceptionLog(Exception ex)
        {
            // ex must not be null. Its message and stack trace are written together as one entry.
            this.Write("Error", ex.Message + "---StackTrace:" + ex.StackTrace);
        }

        /// <summary>
        /// 系统错误
        /// </summary>
        public void WriteSysErrorLog(string source, string message)
        {
            this.Write("SysError", source + " -- " + message);
        }

        private void Write(string kind, string message)
        {
            // 写日志失败不影响调用者
            try
            {
                // The lock serializes writes from this process, so entries from different threads
                // do not interleave.
                lock (_lock)
                {
                    string path = this.LogFilePath;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    // Each entry starts with a millisecond timestamp, followed by the kind and the
                    // message separated by " -- ", and ends with a newline.
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " -- " + kind + " -- " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// 异常处理：记录日志，非静默的异常交给 ZalsatoExceptionManagerModel 提示用户
    /// </summary>
    public class HandleZalsatoExceptionModel
    {
        private readonly ZalsatoGlobalModel _global;

        internal HandleZalsatoExceptionModel(ZalsatoGlobalModel global)
        {
            _global = global;
        }

        /// <summary>
        /// 处理异常
        /// </summary>
        public void Handle(ZalsatoException exception)
        {
            // When present, the inner exception is appended through its ToString, which includes
            // its type and stack trace.
            _global.Logger.WriteSysErrorLog(exception.Source, exception.ExceptionCode + (exception.InnerException == null ? "" : " -- " + exception.InnerException));
            // Sleep-level exceptions stop here after logging.
            if (exception.ZalsatoExceptionLevel != ZalsatoExceptionLevel.Sleep)
            {
                _global.ZalsatoExceptionManagerModel.AddItem(exception);
            }
        }
    }

    /// <summary>
    /// 需要提示给用户的异常列表
    /// </summary>
    public class ZalsatoExceptionManagerModel
    {
        private readonly List<ZalsatoException> _items = new List<ZalsatoException>();

        /// <summary>
        /// 加入异常，并以它引发 ChangeAddItem
        /// </summary>
        public void AddItem(ZalsatoException exception)
        {
            lock (_items)
            {
                _items.Add(exception);
            }
            // The event argument is a new one-item list holding only the added exception. It is
            // raised after the lock is released, on the caller's thread.
            this.OnChangeAddItem(new CommonEventArgs<List<ZalsatoException>>(new List<ZalsatoException> { exception }));
        }

        /// <summary>
        /// 加入了异常
        /// </summary>
        public event EventHandler<CommonEventArgs<List<ZalsatoException>>> ChangeAddItem;
        protected virtual void OnChangeAddItem(CommonEventArgs<List<ZalsatoException>> e)
        {
            if (ChangeAddItem != null)
                ChangeAddItem(this, e);
        }
    }
}
