/*
 * Counts down a fixed number of seconds with a Windows Forms timer. Start records the start time,
 * and each tick recomputes the remaining whole seconds from the clock and raises CurrentTicked.
 * Once the remaining time drops below zero, the timer stops and TickEnded fires. Ticks are
 * delivered through the message loop of the thread that created the timer.
 */
using System;
using System.Windows.Forms;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.FormMethod
{
    /// <summary>
    /// 倒计时类
    /// </summary>
    public class CountDownModel
    {
        /// <summary>
        /// Countdown length in seconds, fixed at construction.
        /// </summary>
        private int Second { get; set;}
        private Timer Ttimer { get; set; }
        /// <summary>
        /// Start time set by Start; each tick measures elapsed time against it.
        /// </summary>
        private DateTime DateTime { get; set; }

        public CountDownModel(int sencod)
        {
            this.Second = sencod;
            // No Interval is set, so the timer ticks at its default rate.
            this.Ttimer = new System.Windows.Forms.Timer();            
            this.Ttimer.Tick += new EventHandler(Ttimer_Tick);            
        }

        void Ttimer_Tick(object sender, EventArgs e)
        {
            // Remaining time comes from the clock rather than from counting ticks, so late ticks
            // don't cause drift. The cast truncates: with Second 10, at 10.7 s the difference is 0
            // and CurrentTicked reports 0; at 11.0 s it is -1 and the countdown ends.
            int currentSecond = (int)(System.DateTime.Now - DateTime).TotalSeconds;

            int diffSecond = Second - currentSecond;
            if(diffSecond < 0)
            {
                Ttimer.Stop();
                this.OnTickEnded(new CommonEventArgs<bool>(true));
            }
            else
            {
                this.OnCurrentTicked(new CommonEventArgs<int>(diffSecond));
            }
        }

        /// <summary>
        /// 开始计时
        /// </summary>
        public void Start()
        {
            // Reset on every Start, so a restart counts the full length again.
            DateTime = System.DateTime.Now;
            Ttimer.Start();     
        }

        /// <summary>
        /// 结束计时
        /// </summary>
        public void Stop()
        {            
            Ttimer.Stop();
            // TickEnded is raised here even if the countdown never started or has already ended.
            this.OnTickEnded(new CommonEventArgs<bool>(true));
        }

        /// <summary>
        /// 开始计时
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> TickStarted;
        protected virtual void OnTickStarted(CommonEventArgs<bool> e)
        {
            if (TickStarted != null)
                TickStarted(this, e);
        }

        /// <summary>
        /// 结束计时
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> TickEnded;
        protected virtual void OnTickEnded(CommonEventArgs<bool> e)
        {
            if (TickEnded != null)
                TickEnded(this, e);
        }


        /// <summary>
        /// 计时滴答
        /// </summary>
        public event EventHandler<CommonEventArgs<int>> CurrentTicked;
        protected virtual void OnCurrentTicked(CommonEventArgs<int> e)
        {
            if (CurrentTicked != null)
                CurrentTicked(this, e);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Detaches the end and start listeners before the timer is released.
            TickEnded = null;
            TickStarted = null;
            if (Ttimer != null)
                Ttimer.Dispose();
        }
    }
}
