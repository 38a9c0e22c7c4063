/*
 * Counts down a whole-second total on a Windows Forms timer and reports the remaining seconds.
 * Start records the wall-clock start and begins 100 ms polls. Each poll recomputes the remaining
 * seconds through the Tick setter, which raises ChangeTick; once that reaches zero or below, the
 * timer stops and TickCompleted fires with true.
 */
using System;
using System.Windows.Forms;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window
{
    /// <summary>
    /// 时间倒计时类
    /// </summary>
    public class TimerTick : IDisposable
    {
        private System.Windows.Forms.Timer Timer { get; set; }
        private DateTime StartTime { get; set; }
        private int _tick;
        private int _per = 1;
        public int Per
        {
            get { return _per; }
            set
            {
                _per = value;
            }
        }
        public int Tick
        {
            get { return _tick; }
            set
            {
                _tick = value;
                // Raised on every assignment, so handlers see the same value about ten times a
                // second, not just when it changes.
                this.OnChangeTick(new CommonEventArgs<int>(value));
            }
        }
        public event EventHandler<CommonEventArgs<int>> ChangeTick;
        protected virtual void OnChangeTick(CommonEventArgs<int> e)
        {
            if (ChangeTick != null)
                ChangeTick(this, e);
        }
        /// <param name="i">倒计时总时间，单位ms</param>
        public TimerTick(int i)
        {
            this.Per = i;
            Timer = new System.Windows.Forms.Timer();
            this.Timer.Interval = 100;
            Timer.Tick += new EventHandler(Timer_Tick);

        }
        void Timer_Tick(object sender, EventArgs e)
        {
            TimeSpan timespan = DateTime.Now - StartTime;
            // Integer division drops the millisecond remainder: Per 5500 gives 5, and after 2.7 s
            // elapsed the truncated 2 leaves Tick at 3.
            this.Tick = (Per / 1000) - (int)timespan.TotalSeconds;
            if (Tick <= 0)
            {
                Timer.Stop();
                this.OnTickCompleted(new CommonEventArgs<bool>(true));
            }
        }
        public void Start()
        {
            StartTime = DateTime.Now;
            Timer.Start();
        }
        public event EventHandler<CommonEventArgs<bool>> TickCompleted;
        protected virtual void OnTickCompleted(CommonEventArgs<bool> e)
        {
            if (TickCompleted != null)
                TickCompleted(this, e);
        }
        public void Dispose()
        {
            this.Timer.Dispose();
        }
    }
}
