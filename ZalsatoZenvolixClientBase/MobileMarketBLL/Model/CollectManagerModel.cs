/*
 * Manages the logged-in user's collection tags and collected apps, which are kept by the market
 * web service. A single shared instance holds one CategoryTagsModel and one CollectAppModel, and
 * Reset replaces both with empty ones. Every background operation goes through Run: the work calls
 * the service with UserId and auth info on a thread-pool thread. Any exception is logged and
 * turned into a FAILURE result, and the completion callback raises the matching event with the
 * result on that same pool thread. Local tag lists change only after the service call returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.Entity;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;
using Zalsato.Zenvolix.Client.ZenvolixBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 登录用户的收藏：标签与收藏的应用，保存在商城服务上
    /// </summary>
    public class CollectManagerModel
    {
        /// <summary>
        /// Reset runs here so both models are non-null from the start.
        /// </summary>
        private CollectManagerModel()
        {
            this.Reset();
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static CollectManagerModel Instance { get; } = new CollectManagerModel();

        /// <summary>
        /// 标签
        /// </summary>
        public CategoryTagsModel CategoryTagsModel { get; private set; }

        /// <summary>
        /// 收藏的应用
        /// </summary>
        public CollectAppModel CollectAppModel { get; private set; }

        /// <summary>
        /// 清空（登录前）
        /// </summary>
        public void Reset()
        {
            // These are new objects, so event handlers attached to the old instances do not carry
            // over.
            this.CategoryTagsModel = new CategoryTagsModel();
            this.CollectAppModel = new CollectAppModel();
        }

        /// <summary>
        /// 登录用户的编号
        /// </summary>
        internal static string UserId
        {
            // Read again on every call, so it always follows the current login.
            get { return ZenvolixGlobalModel.Instance.LoginModel.UserEntity.Id; }
        }

        /// <summary>
        /// 在后台线程调用服务，把结果（出错时为失败的结果）交给 done
        /// </summary>
        internal static void Run(Func<MsgResults> work, Action<MsgResults> done)
        {
            // Returns at once; both work and done run on the pool thread, not on the caller's
            // thread.
            ThreadPool.QueueUserWorkItem(delegate
            {
                MsgResults result;
                try
                {
                    result = work();
                }
                catch (Exception ex)
                {
                    ZalsatoGlobalModel.Instance.Logger.WriteExceptionLog(ex);
                    result = Failure("Collect_ServiceError");
                }
                done(result);
            });
        }

        /// <summary>
        /// 失败的结果，提示为字符串表中 key 的文字
        /// </summary>
        internal static MsgResults Failure(string key)
        {
            // The message is the localized text for key in the string table.
            return new MsgResults { Code = (int)ErrorCode.FAILURE, Message = ZenvolixGlobalModel.Instance.Globalization.GetString(key) };
        }

        /// <summary>
        /// 以结果引发事件
        /// </summary>
        internal static void Raise(object sender, EventHandler<CommonEventArgs<MsgResults>> handler, MsgResults result)
        {
            // With no subscriber the result is dropped.
            if (handler != null)
            {
                handler(sender, new CommonEventArgs<MsgResults>(result));
            }
        }

        /// <summary>
        /// 创建商城服务
        /// </summary>
        internal static MMZebraWS CreateService()
        {
            // A new service instance is created for each call.
            return MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance();
        }
    }

    /// <summary>
    /// 登录用户的标签
    /// </summary>
    public class CategoryTagsModel
    {
        /// <summary>
        /// 创建空的标签列表
        /// </summary>
        public CategoryTagsModel()
        {
            this.ModelState = CommonState.Init;
            this.TagsList = new List<CategoryTagsEntity>();
        }

        /// <summary>
        /// 读取后为 LoadCompleted
        /// </summary>
        public CommonState ModelState { get; private set; }

        /// <summary>
        /// 标签
        /// </summary>
        public List<CategoryTagsEntity> TagsList { get; private set; }

        /// <summary>
        /// 从服务读取标签
        /// </summary>
        public void Load()
        {
            // A synchronous service call. It replaces the list object, so code holding the old
            // TagsList does not see the new tags; ModelState changes only if the call succeeds.
            this.TagsList = new List<CategoryTagsEntity>(CollectManagerModel.CreateService().GetCategoryTags(CollectManagerModel.UserId, MMApplicationModel.Instance.GetAuthInfo()));
            this.ModelState = CommonState.LoadCompleted;
        }

        /// <summary>
        /// 名称为 name 的标签，没有时为null
        /// </summary>
        public CategoryTagsEntity GetCategoryTagsByName(string name)
        {
            // Exact, case-sensitive name match that returns the first hit.
            return this.TagsList.Find(tag => tag.name == name);
        }

        /// <summary>
        /// 新建标签；完成后引发 AddCollectTagsChangeCompleted，结果带新建的标签
        /// </summary>
        public void AddCollectTags(List<CategoryTagsEntity> tags)
        {
            CollectManagerModel.Run(() =>
            {
                // Only the names are sent; the entities the service returns are the ones appended
                // locally and reported.
                List<string> names = tags.ConvertAll(tag => tag.name);
                List<CategoryTagsEntity> added = new List<CategoryTagsEntity>(CollectManagerModel.CreateService().AddCategoryTags(CollectManagerModel.UserId, names.ToArray(), MMApplicationModel.Instance.GetAuthInfo()));
                // Reached only if the service call returns, so a failed call leaves TagsList
                // unchanged.
                this.TagsList.AddRange(added);
                return new MsgResults { Code = (int)ErrorCode.SUCCESS, CategoryTagsList = added };
            }, result => CollectManagerModel.Raise(this, AddCollectTagsChangeCompleted, result));
        }

        /// <summary>
        /// 删除标签（连同其中收藏的应用）；完成后引发 DeleteCollectTagsChangeCompleted，结果带删除的标签
        /// </summary>
        public void DeleteCollectTags(List<CategoryTagsEntity> tags)
        {
            CollectManagerModel.Run(() =>
            {
                // Deletes by id. A false answer becomes a FAILURE with "Collect_TagDeleteFail" and
                // leaves the local list unchanged.
                if (!CollectManagerModel.CreateService().DeleteCategoryTags(CollectManagerModel.UserId, tags.ConvertAll(tag => tag.id).ToArray(), MMApplicationModel.Instance.GetAuthInfo()))
                {
                    return CollectManagerModel.Failure("Collect_TagDeleteFail");
                }
                // Removes every local tag whose id matches any tag in the request.
                this.TagsList.RemoveAll(tag => tags.Exists(deleted => deleted.id == tag.id));
                // The result holds the list that was passed in, not the local entries that were
                // removed.
                return new MsgResults { Code = (int)ErrorCode.SUCCESS, CategoryTagsList = tags };
            }, result => CollectManagerModel.Raise(this, DeleteCollectTagsChangeCompleted, result));
        }

        /// <summary>
        /// 新建标签完成
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> AddCollectTagsChangeCompleted;

        /// <summary>
        /// 删除标签完成
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> DeleteCollectTagsChangeCompleted;
    }

    /// <summary>
    /// 登录用户收藏的应用
    /// </summary>
    public class CollectAppModel
    {
        /// <summary>
        /// 收藏应用（各带标签编号）；完成后引发 AddCollectAppChangeCompleted，结果带服务填写了资源信息的收藏
        /// </summary>
        public void AddCollectApp(List<CollectAppEntity> apps)
        {
            // The result carries the array the service returned, not the apps passed in.
            CollectManagerModel.Run(() => Success(CollectManagerModel.CreateService().AddCollectApp(CollectManagerModel.UserId, apps.ToArray(), MMApplicationModel.Instance.GetAuthInfo())),
                result => CollectManagerModel.Raise(this, AddCollectAppChangeCompleted, result));
        }

        /// <summary>
        /// 改变收藏的应用的标签；完成后引发 UpdateCollectAppChangeCompleted
        /// </summary>
        public void UpdateCollectApp(List<CollectAppEntity> apps)
        {
            CollectManagerModel.Run(() => Success(CollectManagerModel.CreateService().UpdateCollectApp(CollectManagerModel.UserId, apps.ToArray(), MMApplicationModel.Instance.GetAuthInfo())),
                result => CollectManagerModel.Raise(this, UpdateCollectAppChangeCompleted, result));
        }

        private static MsgResults Success(CollectAppEntity[] apps)
        {
            return new MsgResults { Code = (int)ErrorCode.SUCCESS, CollectAppList = new List<CollectAppEntity>(apps) };
        }

        /// <summary>
        /// 收藏完成
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> AddCollectAppChangeCompleted;

        /// <summary>
        /// 改变标签完成
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> UpdateCollectAppChangeCompleted;
    }

    /// <summary>
    /// 收藏之前的检查：读取标签，找出还没收藏的应用
    /// </summary>
    public class CollectAppClass
    {
        private readonly List<CollectAppEntity> _apps;

        /// <summary>
        /// 检查这些应用
        /// </summary>
        public CollectAppClass(List<CollectAppEntity> apps)
        {
            // Keeps the caller's list itself, which is read later on the pool thread.
            _apps = apps;
        }

        /// <summary>
        /// 在后台检查；完成后引发 HandleChangeCompleted：还有没收藏的应用时代码为 SUCCESS，结果带这些应用，
        /// 都已收藏时代码为 COLLECTED
        /// </summary>
        public void CheckCollectApp()
        {
            CollectManagerModel.Run(() =>
            {
                // Reloads the tags on the same pool thread first; if that throws, the whole check
                // reports "Collect_ServiceError".
                CollectManagerModel.Instance.CategoryTagsModel.Load();
                string[] ids = _apps.ConvertAll(app => app.ResourceId).ToArray();
                // The service answers with the ResourceIds that are not collected yet.
                List<string> notCollected = new List<string>(CollectManagerModel.CreateService().CheckCollectApp(CollectManagerModel.UserId, ids, MMApplicationModel.Instance.GetAuthInfo()));
                // Keeps the caller's entries in their original order, including duplicates, whose
                // ResourceId is in the answer.
                List<CollectAppEntity> apps = _apps.FindAll(app => notCollected.Contains(app.ResourceId));
                // Example: for three apps, an empty answer gives COLLECTED with the
                // "Collect_Exists" text, and an answer holding one id gives SUCCESS with that one
                // app.
                if (apps.Count == 0)
                {
                    return new MsgResults { Code = (int)ErrorCode.COLLECTED, Message = ZenvolixGlobalModel.Instance.Globalization.GetString("Collect_Exists") };
                }
                return new MsgResults { Code = (int)ErrorCode.SUCCESS, CollectAppList = apps };
            }, result => CollectManagerModel.Raise(this, HandleChangeCompleted, result));
        }

        /// <summary>
        /// 检查完成
        /// </summary>
        public event EventHandler<CommonEventArgs<MsgResults>> HandleChangeCompleted;
    }
}
