/*
 * Keeps the list of connected phones and marks one of them as current, keeping the two in step.
 * Adding a phone while none is current selects it. Removing the current phone moves the selection
 * to the first remaining phone. Each real change of selection raises ChangeCurrentMobileModel.
 */
using System;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.ZenvolixBase
{
    /// <summary>
    /// 已连接手机的列表与当前手机
    /// </summary>
    public class MobileManagerModel : ManagerModel<IMobileModel>
    {
        private IMobileModel _currentMobileModel;

        /// <summary>
        /// 当前手机，没有手机时为null
        /// </summary>
        public IMobileModel CurrentMobileModel
        {
            get { return _currentMobileModel; }
            set
            {
                // This compares references, so setting the same phone again raises no event.
                if (_currentMobileModel == value)
                {
                    return;
                }
                _currentMobileModel = value;
                this.OnChangeCurrentMobileModel(new CommonEventArgs<IMobileModel>(value));
            }
        }

        /// <summary>
        /// 加入手机；没有当前手机时它成为当前手机
        /// </summary>
        public override void AddItem(IMobileModel mobile)
        {
            base.AddItem(mobile);
            if (this.CurrentMobileModel == null)
            {
                this.CurrentMobileModel = mobile;
            }
        }

        /// <summary>
        /// 移除手机；移除的是当前手机时，剩下的第一部成为当前手机
        /// </summary>
        public override bool RemoveItem(IMobileModel mobile)
        {
            if (!base.RemoveItem(mobile))
            {
                // Removing a phone that is not in the list changes nothing, including the
                // selection.
                return false;
            }
            if (this.CurrentMobileModel == mobile)
            {
                // The always-true test makes Find return the first remaining phone.
                this.CurrentMobileModel = this.Find(item => true);
            }
            return true;
        }

        /// <summary>
        /// 当前手机改变
        /// </summary>
        public event EventHandler<CommonEventArgs<IMobileModel>> ChangeCurrentMobileModel;
        protected virtual void OnChangeCurrentMobileModel(CommonEventArgs<IMobileModel> e)
        {
            if (ChangeCurrentMobileModel != null)
                ChangeCurrentMobileModel(this, e);
        }
    }
}
