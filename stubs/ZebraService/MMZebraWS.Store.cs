// Stand-in for the market service's catalogue, off-shelf list, favourites and tags (part of the
// same in-process service): the resources are those of stubs/data/catalogue.xml (pulled="true"
// marks a resource taken off the shelf), their files are served by StandInHttpServer, and each
// user's tags and favourite apps are kept in the work copy of stubs/data/favourites.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Zalsato.Crypto;
using Zalsato.StandIn;
using Zalsato.Zenvolix.Client.MobileMarketBLL.ZebraWebservice;

namespace Zalsato.Zenvolix.Client.MobileMarketBLL.Model
{
    public partial class MMZebraWS
    {
        /// <summary>
        /// An app or theme of the catalogue to download, for the user's area; null when the
        /// resource is unknown or off the shelf.
        /// </summary>
        public ResourceEntity GetSingleResourceSpeed(string provinceCode, string cityCode, string resourceId, string userId, string speedFlag, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement resource = Resource(resourceId, "app", "theme");
                return resource == null || (bool?)resource.Attribute("pulled") == true ? null : ToResourceEntity(resource);
            }
        }

        /// <summary>
        /// The shelf status of a resource: Status "0" on the shelf, "1" off it (or unknown).
        /// </summary>
        public ResourceEntity GetResourceStatus(string resourceId, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement resource = Resource(resourceId, "app", "theme");
                return resource == null ? new ResourceEntity { Id = resourceId, Status = "1" } : ToResourceEntity(resource);
            }
        }

        /// <summary>
        /// The user's tags.
        /// </summary>
        public CategoryTagsEntity[] GetCategoryTags(string userId, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                return this.Favourites(userId).Elements("tag").Select(tag => ToTag(userId, tag)).ToArray();
            }
        }

        /// <summary>
        /// Adds tags of the given names (a name the user has already is skipped) and returns them.
        /// </summary>
        public CategoryTagsEntity[] AddCategoryTags(string userId, string[] names, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement user = this.Favourites(userId);
                List<CategoryTagsEntity> added = new List<CategoryTagsEntity>();
                foreach (string name in names.Distinct())
                {
                    if (user.Elements("tag").Any(tag => (string)tag.Attribute("name") == name))
                    {
                        continue;
                    }
                    int id = user.Document.Root.Descendants("tag").Select(tag => (int)tag.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
                    XElement element = new XElement("tag", new XAttribute("id", id), new XAttribute("name", name));
                    user.Add(element);
                    added.Add(ToTag(userId, element));
                }
                user.Document.Save(DataFile("favourites.xml"));
                return added.ToArray();
            }
        }

        /// <summary>
        /// Deletes the user's tags of these ids with the favourite apps in them; false when the
        /// user has none of them.
        /// </summary>
        public bool DeleteCategoryTags(string userId, string[] tagIds, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement user = this.Favourites(userId);
                List<XElement> tags = user.Elements("tag").Where(tag => tagIds.Contains((string)tag.Attribute("id"))).ToList();
                if (tags.Count == 0)
                {
                    return false;
                }
                tags.ForEach(tag => tag.Remove());
                user.Elements("app").Where(app => tagIds.Contains((string)app.Attribute("tag"))).Remove();
                user.Document.Save(DataFile("favourites.xml"));
                return true;
            }
        }

        /// <summary>
        /// Of these resources, the ones the user has not made favourites yet.
        /// </summary>
        public string[] CheckCollectApp(string userId, string[] resourceIds, string authInfo)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement user = this.Favourites(userId);
                return resourceIds.Where(id => !user.Elements("app").Any(app => (string)app.Attribute("resource") == id)).ToArray();
            }
        }

        /// <summary>
        /// Makes the apps favourites under their tags; returns them with the resources' details.
        /// </summary>
        public CollectAppEntity[] AddCollectApp(string userId, CollectAppEntity[] apps, string authInfo)
        {
            return this.SaveCollectApps(userId, apps, authInfo, true);
        }

        /// <summary>
        /// Moves favourite apps to other tags; returns them with the resources' details.
        /// </summary>
        public CollectAppEntity[] UpdateCollectApp(string userId, CollectAppEntity[] apps, string authInfo)
        {
            return this.SaveCollectApps(userId, apps, authInfo, false);
        }

        private CollectAppEntity[] SaveCollectApps(string userId, CollectAppEntity[] apps, string authInfo, bool add)
        {
            lock (DataLock)
            {
                this.CheckCall(authInfo);
                XElement user = this.Favourites(userId);
                List<CollectAppEntity> saved = new List<CollectAppEntity>();
                foreach (CollectAppEntity app in apps)
                {
                    XElement resource = Resource(app.ResourceId, "app", "theme");
                    XElement element = user.Elements("app").FirstOrDefault(item => (string)item.Attribute("resource") == app.ResourceId);
                    bool tagKnown = user.Elements("tag").Any(tag => (string)tag.Attribute("id") == app.tagsId);
                    if (resource == null || !tagKnown || (element == null) != add)
                    {
                        continue;
                    }
                    if (element == null)
                    {
                        element = new XElement("app", new XAttribute("resource", app.ResourceId));
                        user.Add(element);
                    }
                    element.SetAttributeValue("tag", app.tagsId);
                    saved.Add(new CollectAppEntity { ResourceId = app.ResourceId, tagsId = app.tagsId, ResourceEntity = ToResourceEntity(resource) });
                }
                user.Document.Save(DataFile("favourites.xml"));
                return saved.ToArray();
            }
        }

        /// <summary>
        /// A resource of the catalogue of one of the types; null when there is none.
        /// </summary>
        internal static XElement Resource(string id, params string[] types)
        {
            return XDocument.Load(DataFile("catalogue.xml")).Root.Elements("resource")
                .FirstOrDefault(item => (string)item.Attribute("id") == id && types.Contains((string)item.Attribute("type")));
        }

        /// <summary>
        /// The catalogue file of a resource, under stubs/data/files.
        /// </summary>
        internal static string ResourceFile(XElement resource)
        {
            return Path.Combine(Path.Combine(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubs"), "data"), "files"), (string)resource.Attribute("file"));
        }

        private static ResourceEntity ToResourceEntity(XElement resource)
        {
            string file = ResourceFile(resource);
            bool theme = (string)resource.Attribute("type") == "theme";
            return new ResourceEntity
            {
                Id = (string)resource.Attribute("id"),
                ResourceName = (string)resource.Attribute("name"),
                ApkPackageName = (string)resource.Attribute("package"),
                Version = (string)resource.Attribute("version"),
                VersionCode = (int?)resource.Attribute("versionCode") ?? 0,
                FcatName = (string)resource.Attribute("category"),
                TypeId = (string)resource.Attribute("type"),
                TypeName = theme ? "主题" : "应用",
                FileSize = new FileInfo(file).Length,
                HashValue = Sha1Provider.Instance.HashFile2Str(file),
                DownloadURL = StandInHttpServer.FileUrl((string)resource.Attribute("file")),
                Status = (bool?)resource.Attribute("pulled") == true ? "1" : "0"
            };
        }

        private static CategoryTagsEntity ToTag(string userId, XElement tag)
        {
            return new CategoryTagsEntity { id = (string)tag.Attribute("id"), name = (string)tag.Attribute("name"), userid = userId };
        }

        /// <summary>
        /// The user's element of the favourites file, added when missing.
        /// </summary>
        private XElement Favourites(string userId)
        {
            XDocument document = XDocument.Load(DataFile("favourites.xml"));
            XElement user = document.Root.Elements("user").FirstOrDefault(item => (string)item.Attribute("id") == userId);
            if (user == null)
            {
                user = new XElement("user", new XAttribute("id", userId));
                document.Root.Add(user);
            }
            return user;
        }
    }
}
