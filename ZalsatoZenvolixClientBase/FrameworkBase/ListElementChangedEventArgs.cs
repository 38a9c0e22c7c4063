using System;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 列表元素的改变类型
    /// </summary>
    public enum EnumChangeType
    {
        /// <summary>
        /// 加入
        /// </summary>
        Add,

        /// <summary>
        /// 移除
        /// </summary>
        Remove
    }

    /// <summary>
    /// 列表元素改变的事件参数
    /// </summary>
    /// <typeparam name="T">元素类型</typeparam>
    public class ListElementChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// 以改变类型和元素创建
        /// </summary>
        public ListElementChangedEventArgs(EnumChangeType changeType, T element)
        {
            this.ChangeType = changeType;
            this.Element = element;
        }

        /// <summary>
        /// 改变类型
        /// </summary>
        public EnumChangeType ChangeType { get; private set; }

        /// <summary>
        /// 改变的元素
        /// </summary>
        public T Element { get; private set; }
    }

    /// <summary>
    /// 列表元素改变
    /// </summary>
    public delegate void ListElementChangedEventHandler<T>(object sender, ListElementChangedEventArgs<T> e);

    /// <summary>
    /// 值改变的事件参数
    /// </summary>
    /// <typeparam name="T">值类型</typeparam>
    public class ValueChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// 以旧值和新值创建
        /// </summary>
        public ValueChangedEventArgs(T oldValue, T newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// 旧值
        /// </summary>
        public T OldValue { get; private set; }

        /// <summary>
        /// 新值
        /// </summary>
        public T NewValue { get; private set; }
    }

    /// <summary>
    /// 值改变
    /// </summary>
    public delegate void ValueChangedEventHandler<T>(object sender, ValueChangedEventArgs<T> e);
}
