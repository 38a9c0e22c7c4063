/*
 * Fills one shared province and city list. Each run fetches the list from the market service and
 * saves it to AreaCache.xml. If either the fetch or the save throws, the run falls back to the
 * saved file, and only when that also yields nothing does it fail, carrying the original error.
 */
using System.Collections.Generic;
using Zalsato.FrameworkBase;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    /// <summary>
    /// 省市列表：从服务读取并保存在 Config\AreaCache.xml，服务不可用时用保存的列表
    /// </summary>
    public class AreaCacheModel : ZalsatoExecuteAsynModel<bool>
    {
        private static readonly AreaCacheModel _instance = new AreaCacheModel();

        private AreaCacheModel()
        {
            this.AllArea = new List<ProvinceCityCodeEntity>();
        }

        /// <summary>
        /// 唯一实例
        /// </summary>
        public static AreaCacheModel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 所有省和市
        /// </summary>
        public List<ProvinceCityCodeEntity> AllArea { get; private set; }

        protected override bool Execute()
        {
            string path = XmlFileStore.ConfigPath("AreaCache.xml");
            List<ProvinceCityCodeEntity> areas;
            try
            {
                areas = new List<ProvinceCityCodeEntity>(MMApplicationModel.Instance.MMZebraWSFactory.CreateInstance().GetProvinceCityCode(MMApplicationModel.Instance.GetAuthInfo()));
                XmlFileStore.Save(path, areas);
            }
            catch (System.Exception ex)
            {
                // A failed save also lands here, so the saved file is loaded even though a fresh
                // list was fetched.
                areas = XmlFileStore.Load<List<ProvinceCityCodeEntity>>(path);
                if (areas == null)
                {
                    throw new CommonException("Area_Load_Error", ex);
                }
            }
            // AllArea is replaced only once a list has been obtained, so a failed run keeps the
            // previous list.
            this.AllArea = areas;
            return true;
        }
    }
}
