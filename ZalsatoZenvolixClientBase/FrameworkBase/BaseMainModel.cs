/*
 * Relays device and adb-bridge events from the shared AndroidManager to this model's own events,
 * with this model as sender, and tracks when another program holds the bridge port. Init
 * subscribes once and raises MainModelInitCompleted on every call. The form forwards its messages
 * to WndProc, so a device-change message triggers an immediate rescan. Port status changes update
 * IsAdbConflict, CurrentADBProcessName and ConflictADBTicks before any event fires.
 * ConflictNoticeModel is told only when the conflict state flips.
 */
using System;
using System.Windows.Forms;
using Zalsato.Android;
using Zalsato.Android.Adb;
using Zalsato.Driver;
using Zalsato.Hardware;

namespace Zalsato.FrameworkBase
{
    /// <summary>
    /// 主模型的基类：USB设备与调试桥上的手机、驱动安装、调试桥端口被其他程序占用（冲突）
    /// </summary>
    public class BaseMainModel
    {
        /// <summary>
        /// Windows message for hardware being added or removed. Only the message number is checked,
        /// not its subtype.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// Set once in Init so the AndroidManager subscriptions are added only once. A second
        /// subscription would deliver every event twice.
        /// </summary>
        private bool _isInit;

        /// <summary>
        /// 创建主模型
        /// </summary>
        public BaseMainModel()
        {
            this.ConflictNoticeModel = new ConflictNoticeModel();
        }

        /// <summary>
        /// 冲突提示
        /// </summary>
        public ConflictNoticeModel ConflictNoticeModel { get; private set; }

        /// <summary>
        /// 最近一次占用调试桥的程序的进程名
        /// </summary>
        public string CurrentADBProcessName { get; protected set; }

        /// <summary>
        /// 调试桥正被其他程序占用
        /// </summary>
        public bool IsAdbConflict { get; protected set; }

        /// <summary>
        /// 初始化完成
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> MainModelInitCompleted;

        /// <summary>
        /// USB设备改变
        /// </summary>
        public event ListElementChangedEventHandler<IUsbDevice> OnUsbDeviceChanged;

        /// <summary>
        /// 装好驱动的USB手机改变
        /// </summary>
        public event ListElementChangedEventHandler<IUsbDevice> OnAndroidUsbDeviceChanged;

        /// <summary>
        /// 调试桥上的手机改变
        /// </summary>
        public event ListElementChangedEventHandler<IAndroidDevice> OnAndroidDeviceChanged;

        /// <summary>
        /// 驱动安装状态改变
        /// </summary>
        public event DriverInstallEventHanlder OnDriverInstallStatusChanged;

        /// <summary>
        /// 调试桥端口的监听状态改变
        /// </summary>
        public event ValueChangedEventHandler<AdbPortListenStatus> OnAdbPortListenStatusChanged;

        /// <summary>
        /// 调试桥冲突开始或结束
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeIsAdbConflict;

        /// <summary>
        /// 可能是安卓手机的 USB 设备接入或拔出
        /// </summary>
        public event ListElementChangedEventHandler<IUsbDevice> OnPossibleAndroidDeviceChanged;

        /// <summary>
        /// 最近一次冲突开始的时刻（Ticks），没有过冲突时为 0
        /// </summary>
        public long ConflictADBTicks { get; private set; }

        /// <summary>
        /// 开始接收设备事件（只在第一次调用时），然后引发 MainModelInitCompleted（每次调用）
        /// </summary>
        public virtual void Init()
        {
            bool first;
            // The flag is tested and set in one locked step, so two threads calling Init together
            // cannot both subscribe.
            lock (this)
            {
                first = !_isInit;
                _isInit = true;
            }
            if (first)
                InitDeviceEvents();
            // Raised on repeat calls too, always with Result true.
            if (MainModelInitCompleted != null)
                MainModelInitCompleted(this, new CommonEventArgs<bool>(true));
        }

        private void InitDeviceEvents()
        {
            AndroidManager manager = AndroidManager.Instance;
            // Each lambda reads the model's handler at the moment the manager fires, so
            // subscribers added after Init still get events.
            manager.UsbDeviceChanged += (sender, e) =>
            {
                if (OnUsbDeviceChanged != null)
                    OnUsbDeviceChanged(this, e);
            };
            // One manager event feeds two model events with the same args:
            // OnAndroidUsbDeviceChanged first, then OnPossibleAndroidDeviceChanged.
            manager.AndroidUsbDeviceChanged += (sender, e) =>
            {
                if (OnAndroidUsbDeviceChanged != null)
                    OnAndroidUsbDeviceChanged(this, e);
                if (OnPossibleAndroidDeviceChanged != null)
                    OnPossibleAndroidDeviceChanged(this, e);
            };
            manager.AndroidDeviceChanged += (sender, e) =>
            {
                if (OnAndroidDeviceChanged != null)
                    OnAndroidDeviceChanged(this, e);
            };
            manager.DriverInstallStatusChanged += (sender, e) =>
            {
                if (OnDriverInstallStatusChanged != null)
                    OnDriverInstallStatusChanged(this, e);
            };
            manager.AdbPortListenStatusChanged += AndroidManager_AdbPortListenStatusChanged;
        }

        /// <summary>
        /// 主窗体的消息：设备改变时立即查看手机
        /// </summary>
        public void WndProc(ref Message m)
        {
            // Every such message calls Rescan, so one plug-in can trigger several rescans in a
            // row.
            if (m.Msg == WM_DEVICECHANGE)
            {
                AndroidManager.Instance.Rescan();
            }
        }

        private void AndroidManager_AdbPortListenStatusChanged(object sender, ValueChangedEventArgs<AdbPortListenStatus> e)
        {
            bool conflict = e.NewValue == AdbPortListenStatus.Conflict;
            if (conflict)
            {
                // Refreshed on every Conflict status, including repeats, and kept after the
                // conflict ends, so it names the last holder.
                this.CurrentADBProcessName = AndroidManager.Instance.ConflictProcess;
            }
            // Compared before assigning. If Conflict arrives twice in a row, changed is false the
            // second time, so ConflictADBTicks keeps the first start and no notice repeats.
            bool changed = conflict != this.IsAdbConflict;
            this.IsAdbConflict = conflict;
            if (conflict && changed)
            {
                this.ConflictADBTicks = DateTime.Now.Ticks;
            }
            // The raw status event fires on every status change and comes before
            // ChangeIsAdbConflict.
            if (OnAdbPortListenStatusChanged != null)
                OnAdbPortListenStatusChanged(this, e);
            if (changed)
            {
                if (ChangeIsAdbConflict != null)
                    ChangeIsAdbConflict(this, new CommonEventArgs<bool>(conflict));
                this.ConflictNoticeModel.Notice(conflict);
            }
        }
    }

    /// <summary>
    /// 调试桥冲突的提示：冲突开始与结束
    /// </summary>
    public class ConflictNoticeModel
    {
        /// <summary>
        /// 其他程序占用了调试桥
        /// </summary>
        public event EventHandler OnAdbConflict;

        /// <summary>
        /// 调试桥不再被占用
        /// </summary>
        public event EventHandler OnDisAdbConflict;

        internal void Notice(bool conflict)
        {
            // Chooses the start or end event by the new state. Nothing is raised if that event has
            // no subscribers.
            EventHandler handler = conflict ? OnAdbConflict : OnDisAdbConflict;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
