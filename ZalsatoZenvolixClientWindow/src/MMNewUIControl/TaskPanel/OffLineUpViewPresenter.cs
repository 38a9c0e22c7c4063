/*
 * Relays offline-data upload progress and server-sync status from model events to two optional
 * views. Assigning either model through its property detaches this presenter's handlers from the
 * previous model before attaching them to the new one, so each handler stays subscribed to one
 * model at a time. Add, remove and count events update the task panel, and sync-status events show
 * a start or success notice. The list and count handlers skip work while the task panel is null,
 * and the sync handler skips its message while the message view is null. Dispose disposes the
 * upload model and detaches all handlers by setting the properties to null.
 */
using System;
using System.Collections.Generic;
using Zalsato.Zenvolix.Client.ZenvolixBase;
using System.Windows.Forms;
using Zalsato.Zenvolix.Client.Window.Properties;
using Zalsato.Zenvolix.Client.ZenvolixBase.OfflineUpload;
using Zalsato.Zenvolix.Client.MobileMarketBLL;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.Window.MMNewUIControl.TaskPanel
{
    /// <summary>
    /// 离线数据Presenter
    /// </summary>
    public class OffLineUpViewPresenter : IDisposable
    {
        /// <summary>
        /// Both construction paths run this constructor, so every instance is added to the global
        /// model's disposable list. The explicit cast throws if MMApplicationModel.Instance is not
        /// that ApplicationModel type.
        /// </summary>
        private OffLineUpViewPresenter()
        {
            ((ApplicationModel<MMConfigData, ServerConfigData>)MMApplicationModel.Instance).ZenvolixGlobalModel.DisposableList.Add(this);
        }
        static OffLineUpViewPresenter _Instance = null;
        static object createlock = new object();
        /// <summary>
        /// 实例
        /// </summary>
        public static OffLineUpViewPresenter Instance
        {
            // Double-checked lock: the outer test avoids locking once the instance exists, and the
            // inner test stops two threads that both saw null from creating two instances. The
            // object built here has no models; the upload model is private and can only be
            // supplied through the public constructor, which creates a separate object that
            // Instance does not return.
            get
            {
                if (_Instance == null)
                {
                    lock (createlock)
                    {
                        if (_Instance == null)
                        {
                            _Instance = new OffLineUpViewPresenter();
                        }
                    }
                }
                return _Instance;
            }
        }
        /// <summary>
        /// Models go through the property setters, not the fields, so their events are bound as
        /// soon as the object is built.
        /// </summary>
        public OffLineUpViewPresenter(IClientSyncDB model, IOfflineDataUploadManageModel offlineDataUploadManageModel)
            : this()
        {
            OfflineDataUploadManageModel = offlineDataUploadManageModel;
            ClientSyncDB = model;
        }

        #region OfflineDataModel
        private IOfflineDataUploadManageModel _OfflineDataUploadManageModel;
        private IClientSyncDB _ClientSyncDB;
        public IClientSyncDB ClientSyncDB
        {
            // The handlers are rebound before the field is overwritten because the binder needs
            // the old reference to unsubscribe. Assigning null only detaches, and reassigning the
            // same object removes then re-adds the handler, leaving a single subscription.
            set
            {
                BindClientSyncDBEvent(value, _ClientSyncDB);
                _ClientSyncDB = value;
            }
            get
            {
                return _ClientSyncDB;
            }
        }
        /// <summary>
        /// 同步等待操作model
        /// </summary>
        IOfflineDataUploadManageModel OfflineDataUploadManageModel
        {
            // Same rebind-then-store order as ClientSyncDB; the property is private, so only the
            // constructor and Dispose assign it.
            set
            {
                BindOfflineDataUploadManageModelEvent(value, _OfflineDataUploadManageModel);
                _OfflineDataUploadManageModel = value;
            }
            get
            {
                return _OfflineDataUploadManageModel;
            }
        }


        #endregion

        #region sender
        /// <summary>
        /// 正在运行的离线数据
        /// </summary>
        public ITaskDoingPanelView TaskDoingPanelView { set; get; }

        /// <summary>
        /// 执行结果通知
        /// </summary>
        public ITaskShowMessageView TaskShowMessageView { set; get; }
        #endregion

        #region 绑定事件
        void BindClientSyncDBEvent(IClientSyncDB newitem, IClientSyncDB olditem)
        {
            if (olditem != null)
            {
                olditem.SyncServerStatusEvent -= new EventHandler<SyncServerStatusEventArgs>(newitem_SyncServerStatusEvent);
            }
            if (newitem != null)
            {
                newitem.SyncServerStatusEvent += new EventHandler<SyncServerStatusEventArgs>(newitem_SyncServerStatusEvent);
            }
        }

        /// <summary>
        /// Only the start and success cases produce a message; a finished sync with Success false
        /// shows nothing, and null args are ignored.
        /// </summary>
        void newitem_SyncServerStatusEvent(object sender, SyncServerStatusEventArgs e)
        {
            if (e != null)
            {
                if (e.IsStart)
                {
                    if (TaskShowMessageView != null)
                    {
                        TaskShowMessageView.ShowMessage("发现您有未处理的离线数据，正在为您上传…");
                    }
                }
                else if (e.Success)
                {
                  if (TaskShowMessageView != null)
                    {
                        TaskShowMessageView.ShowMessage("离线数据上传成功！");
                    }
                }
            }
        }
        /// <summary>
        /// 离线数据事件绑定
        /// </summary>
        /// <param name="newitem"></param>
        /// <param name="olditem"></param>
        void BindOfflineDataUploadManageModelEvent(IOfflineDataUploadManageModel newitem, IOfflineDataUploadManageModel olditem)
        {
            if (olditem != null)
            {
                olditem.ChangeAddItem -= new EventHandler<FrameworkBase.CommonEventArgs<List<IOfflineDataUploadModel>>>(newitem_ChangeAddItem);
                olditem.ChangeItemCount -= new EventHandler<FrameworkBase.CommonEventArgs<int>>(newitem_ChangeItemCount);
                olditem.ChangeRemoveItem -= new EventHandler<FrameworkBase.CommonEventArgs<List<IOfflineDataUploadModel>>>(newitem_ChangeRemoveItem);
            }
            if (newitem != null)
            {
                newitem.ChangeAddItem += new EventHandler<FrameworkBase.CommonEventArgs<List<IOfflineDataUploadModel>>>(newitem_ChangeAddItem);
                newitem.ChangeItemCount += new EventHandler<FrameworkBase.CommonEventArgs<int>>(newitem_ChangeItemCount);
                newitem.ChangeRemoveItem += new EventHandler<FrameworkBase.CommonEventArgs<List<IOfflineDataUploadModel>>>(newitem_ChangeRemoveItem);
            }
        }

        /// <summary>
        /// Removes each listed item from the panel one at a time; a missing view, null args, or a
        /// null or empty list is ignored.
        /// </summary>
        void newitem_ChangeRemoveItem(object sender, FrameworkBase.CommonEventArgs<List<IOfflineDataUploadModel>> e)
        {
            if (TaskDoingPanelView != null && e != null && e.Result != null && e.Result.Count > 0)
            {
                foreach (IOfflineDataUploadModel item in e.Result)
                {
                    TaskDoingPanelView.RemoveTaskModel(item);
                }
            }
        }

        /// <summary>
        /// Passes the new count straight to the panel; unlike the list handlers, it checks only
        /// that the view and args are present.
        /// </summary>
        void newitem_ChangeItemCount(object sender, FrameworkBase.CommonEventArgs<int> e)
        {
            if (TaskDoingPanelView != null && e != null)
            {
                TaskDoingPanelView.ChangeTaskCount(e.Result);
            }
        }

        /// <summary>
        /// Counterpart of the remove handler, calling AddTaskModel for each item in the list.
        /// </summary>
        void newitem_ChangeAddItem(object sender, FrameworkBase.CommonEventArgs<List<IOfflineDataUploadModel>> e)
        {
            if (TaskDoingPanelView != null && e != null && e.Result != null && e.Result.Count > 0)
            {
                foreach (IOfflineDataUploadModel item in e.Result)
                {
                    TaskDoingPanelView.AddTaskModel(item);
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the upload model before clearing it. Clearing through the properties runs their
        /// setters, which detach the handlers from both models. A second call skips the
        /// upload-model disposal because the property is already null.
        /// </summary>
        public void Dispose()
        {
            if (OfflineDataUploadManageModel != null)
            {
                OfflineDataUploadManageModel.Dispose();
                OfflineDataUploadManageModel = null;
            }
            ClientSyncDB = null;
            TaskDoingPanelView = null;
            TaskDoingPanelView = null;
            TaskShowMessageView = null;
        }

        #endregion
    }
}
