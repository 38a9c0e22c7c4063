/*
 * Chooses two phones from the global mobile manager for a two-phone move and keeps them as the
 * flow's backup and restore phones, rechecking whenever a phone is added or removed. The pair is
 * chosen or swapped under a lock on this instance, while connections are started and
 * ChangeMobileModels is raised outside it. Each raise carries IsReady, true only when both phones
 * exist and report Connected, and each connection completion raises again so listeners learn when
 * readiness changes. The constructor stores itself in the static Instance, which Dispose does not
 * clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL
{
    /// <summary>
    /// 双机搬家：两部手机接入时，一部为备份（导出）手机，另一部为还原（导入）手机，
    /// 备份经本机还原到另一部。还未连接的手机由它连接。
    /// </summary>
    public class BackupReduceTwoModel : BackupReduceFlowModel
    {
        /// <summary>
        /// 跟随接入的手机；最近创建的一个为 Instance
        /// </summary>
        public BackupReduceTwoModel()
        {
            // Each new model overwrites Instance, whether or not the previous one was disposed.
            Instance = this;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeAddItem += MobileManagerModel_ChangeItems;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem += MobileManagerModel_ChangeItems;
        }

        /// <summary>
        /// 最近创建的双机搬家模型
        /// </summary>
        public static BackupReduceTwoModel Instance { get; private set; }

        /// <summary>
        /// 备份（导出）手机，不足两部手机时为null
        /// </summary>
        public MMMobileModel BackupMobile
        {
            get { return this.FlowBackupMobile; }
        }

        /// <summary>
        /// 还原（导入）手机，不足两部手机时为null
        /// </summary>
        public MMMobileModel ReduceMobile
        {
            get { return this.FlowReduceMobile; }
        }

        /// <summary>
        /// 两部手机都已连接
        /// </summary>
        public bool IsReady
        {
            get
            {
                MMMobileModel backup = this.BackupMobile, reduce = this.ReduceMobile;
                return backup != null && reduce != null
                    && backup.MMobileConnectModel.ModelState == CommonState.Connected
                    && reduce.MMobileConnectModel.ModelState == CommonState.Connected;
            }
        }

        /// <summary>
        /// 手机改变（接入、移除、连接完成、交换）；Result 为 IsReady
        /// </summary>
        public event EventHandler<CommonEventArgs<bool>> ChangeMobileModels;

        /// <summary>
        /// 交换备份手机与还原手机
        /// </summary>
        public void ChangeMobile()
        {
            // Same lock as the item handler, so a swap cannot interleave with a new choice of
            // phones.
            lock (this)
            {
                this.SetMobiles(this.ReduceMobile, this.BackupMobile);
            }
            // Raised outside the lock so listeners can call back into this model.
            this.OnChangeMobileModels();
        }

        /// <summary>
        /// 不再跟随接入的手机
        /// </summary>
        public void Dispose()
        {
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeAddItem -= MobileManagerModel_ChangeItems;
            ZenvolixGlobalModel.Instance.MobileManagerModel.ChangeRemoveItem -= MobileManagerModel_ChangeItems;
            this.ReleaseModels();
            this.ChangeMobileModels = null;
        }

        /// <summary>
        /// Handles both add and remove; the event's list is ignored and the whole phone list is
        /// read again.
        /// </summary>
        private void MobileManagerModel_ChangeItems(object sender, CommonEventArgs<List<IMobileModel>> e)
        {
            List<MMMobileModel> connecting = new List<MMMobileModel>();
            lock (this)
            {
                MobileManagerModel mobiles = ZenvolixGlobalModel.Instance.MobileManagerModel;
                List<MMMobileModel> phones = mobiles.GetAllItem().OfType<MMMobileModel>().ToList();
                // Fewer than two phones leaves both roles null and IsReady false; when both chosen
                // phones are still present nothing changes, so a third phone does not displace
                // them.
                if (phones.Count < 2)
                {
                    this.SetMobiles(null, null);
                }
                else if (!phones.Contains(this.BackupMobile) || !phones.Contains(this.ReduceMobile))
                {
                    // Example: phones [A, B, C] with C current and no valid pair gives backup C
                    // and restore A; if the current phone is not in the list, A is backup and B
                    // restore.
                    MMMobileModel current = mobiles.CurrentMobileModel as MMMobileModel;
                    MMMobileModel backup = phones.Contains(current) ? current : phones[0];
                    this.SetMobiles(backup, phones.First(p => p != backup));
                    // Only phones not yet Connected are collected; connected ones need no
                    // completion handler.
                    connecting.AddRange(new[] { this.BackupMobile, this.ReduceMobile }.Where(p => p.MMobileConnectModel.ModelState != CommonState.Connected));
                }
            }
            foreach (MMMobileModel phone in connecting)
            {
                // Unhooking first keeps repeated passes from attaching the handler twice to the
                // same phone.
                phone.MMobileConnectModel.ZalsatoExecuteAsynCompleted -= MMobileConnectModel_ZalsatoExecuteAsynCompleted;
                phone.MMobileConnectModel.ZalsatoExecuteAsynCompleted += MMobileConnectModel_ZalsatoExecuteAsynCompleted;
                // Only phones still in Init are started; those already connecting just get the
                // handler.
                if (phone.MMobileConnectModel.ModelState == CommonState.Init)
                {
                    phone.MMobileConnectModel.ZalsatoExecuteAsyn();
                }
            }
            // Raised on every add or remove, even when the pair did not change.
            this.OnChangeMobileModels();
        }

        private void MMobileConnectModel_ZalsatoExecuteAsynCompleted(object sender, CommonEventArgs<bool> e)
        {
            // The result is ignored; IsReady is recomputed from both phones' states.
            this.OnChangeMobileModels();
        }

        private void OnChangeMobileModels()
        {
            EventHandler<CommonEventArgs<bool>> handler = this.ChangeMobileModels;
            if (handler != null)
            {
                handler(this, new CommonEventArgs<bool>(this.IsReady));
            }
        }
    }
}
