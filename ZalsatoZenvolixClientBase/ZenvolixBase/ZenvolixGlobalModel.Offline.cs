/*
 * Holds the objects to be disposed when the program exits. The getter hands out the list itself,
 * so callers add to it directly.
 */
using System;
using System.Collections.Generic;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 随程序一起释放的对象
    /// </summary>
    public partial class ZenvolixGlobalModel
    {
        private readonly List<IDisposable> _disposableList = new List<IDisposable>();

        /// <summary>
        /// 程序退出时释放的对象
        /// </summary>
        public List<IDisposable> DisposableList
        {
            get { return _disposableList; }
        }
    }
}
