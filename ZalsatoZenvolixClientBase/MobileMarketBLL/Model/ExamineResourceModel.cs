/*
 * Asks the market service for a resource's current status and records the answer in a singleton
 * store keyed by resource id. Other code can then look up the last known state of any resource
 * checked in this run.
 */
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 查过上架状态的资源（本次运行中），以编号区分
    /// </summary>
    public class ExamineResourceManageModel : ManagerModel<ResourceEntity>
    {
        private ExamineResourceManageModel()
        {
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static ExamineResourceManageModel Instance { get; } = new ExamineResourceManageModel();

        protected override bool IsSame(ResourceEntity item, ResourceEntity other)
        {
            // Id alone decides a match, so a newer answer for the same resource stands in for the
            // older one whatever its status.
            return item.Id == other.Id;
        }
    }

    /// <summary>
    /// 向商城查询资源是否已下架（Status 不为 "0"），结果记入 ExamineResourceManageModel
    /// </summary>
    public class ExamineResourceModel : ZalsatoExecuteAsynModel<ResourceEntity>
    {
        private readonly string _resourceId;

        /// <summary>
        /// 查询这个资源
        /// </summary>
        public ExamineResourceModel(string resourceId)
        {
            _resourceId = resourceId;
        }

        /// <summary>
        /// 查到的资源与其状态
        /// </summary>
        public ResourceEntity ResourceEntity { get; private set; }

        protected override ResourceEntity Execute()
        {
            // Uses a fresh proxy from the factory and the current auth info for each query.
            ResourceEntity entity = MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetResourceStatus(_resourceId, MMApplicationModel.Instance.GetAuthInfo());
            // Removing first keeps one entry per Id; the new entity is also kept on ResourceEntity
            // and returned.
            ExamineResourceManageModel.Instance.RemoveItem(entity);
            ExamineResourceManageModel.Instance.AddItem(entity);
            this.ResourceEntity = entity;
            return entity;
        }
    }
}
