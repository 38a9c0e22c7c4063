/*
 * Runs two asynchronous tasks through one phone's shell. MemoryCleanModel kills all background
 * processes with am kill-all and returns the shell output. MemoryCleanInfoModel reads free memory
 * from /proc/meminfo and counts the process lines printed by ps into a MemoryCleanInfo.
 */
using System;
using System.Text.RegularExpressions;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 清理手机运行内存：结束所有后台进程
    /// </summary>
    public class MemoryCleanModel : MMMobileAsynModel<string>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public MemoryCleanModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        protected override string Execute()
        {
            return this.Shell("am kill-all");
        }
    }

    /// <summary>
    /// 读取手机的可用运行内存和运行中的应用数
    /// </summary>
    public class MemoryCleanInfoModel : MMMobileAsynModel<MemoryCleanInfo>
    {
        /// <summary>
        /// 以手机创建
        /// </summary>
        public MemoryCleanInfoModel(MMMobileModel mobileModel)
            : base(mobileModel)
        {
        }

        protected override MemoryCleanInfo Execute()
        {
            // Takes the MemFree value, which is in kB: MemFree: 123456 kB becomes 123456 * 1024 =
            // 126418944 bytes below. A missing line fails the read instead of reporting zero.
            Match free = Regex.Match(this.Shell("cat /proc/meminfo"), @"MemFree:\s*(\d+)\s*kB");
            if (!free.Success)
            {
                throw new Zalsato.FrameworkBase.CommonException("MemoryClean_ReadFailure");
            }
            // Empty lines are dropped and one line is subtracted for the ps header. Max keeps the
            // count at zero when the output is empty.
            string[] processes = this.Shell("ps").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return new MemoryCleanInfo
            {
                availaber_memory = long.Parse(free.Groups[1].Value) * 1024,
                running_app_number = Math.Max(processes.Length - 1, 0)
            };
        }
    }
}
