/*
 * Backs up the installed package list as XML, and restores by installing each package from a saved
 * list. The base class calls WriteBackup or ReadBackup with a temporary file path. Each call sets
 * the counts and replaces the list that GetBackupModel or GetReduceModel returns as a copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zalsato.Android;
using Zalsato.FrameworkBase;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model.Backup
{
    /// <summary>
    /// 应用的备份与还原：备份应用列表，还原时把各应用装到手机上
    /// </summary>
    public class AppModel : BackupReduceItemModel
    {
        private List<ReduceAppModel> _backupItems = new List<ReduceAppModel>();
        private List<ReduceAppModel> _reduceItems = new List<ReduceAppModel>();

        /// <summary>
        /// 应用
        /// </summary>
        public AppModel()
            : base(CaiyunFileType.App)
        {
        }

        /// <summary>
        /// 最近一次备份的各应用及结果
        /// </summary>
        public List<ReduceAppModel> GetBackupModel()
        {
            // Returns a copy, so callers cannot change the stored list.
            return new List<ReduceAppModel>(_backupItems);
        }

        /// <summary>
        /// 最近一次还原的各应用及结果
        /// </summary>
        public List<ReduceAppModel> GetReduceModel()
        {
            return new List<ReduceAppModel>(_reduceItems);
        }

        protected override void WriteBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            List<AndroidPackageInfo> packages = mobileModel.AndroidDevice.GetPackages();
            XmlFileStore.Save(file, packages);
            // Every listed package is marked Success, because writing the list is the whole
            // backup. No progress is reported from here.
            _backupItems = packages.Select(p => new ReduceAppModel { Package = p, ModelState = CommonState.Success }).ToList();
            this.SuccessCount = packages.Count;
        }

        protected override void ReadBackup(MMMobileModel mobileModel, string file, Action<int> progress)
        {
            List<AndroidPackageInfo> packages = XmlFileStore.Load<List<AndroidPackageInfo>>(file);
            List<ReduceAppModel> items = new List<ReduceAppModel>();
            for (int i = 0; i < packages.Count; i++)
            {
                ReduceAppModel item = new ReduceAppModel { Package = packages[i], ModelState = CommonState.Success };
                try
                {
                    mobileModel.PhoneData.InstallPackage(packages[i]);
                }
                catch (IOException)
                {
                    // Only an IOException marks a single package as failed and moves on. Any other
                    // exception ends the restore and leaves the previous result list and counts in
                    // place.
                    item.ModelState = CommonState.Error;
                }
                items.Add(item);
                // Percent after each package: after the 2nd of 5 this is 40.
                progress((i + 1) * 100 / packages.Count);
            }
            _reduceItems = items;
            this.SuccessCount = items.Count(i => i.ModelState == CommonState.Success);
            this.FailureCount = items.Count - this.SuccessCount;
        }
    }
}
