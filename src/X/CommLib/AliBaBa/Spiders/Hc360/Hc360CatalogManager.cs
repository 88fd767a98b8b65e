/*
 * Crawls the site's whole category tree with worker threads. GetCatalogs reads the main category
 * addresses from the home page and queues them in a shared list. Five workers walk that list,
 * download each entry's page through Hc360CatalogGatter and append every sub-category address not
 * yet queued, so the list grows while it is read. When they stop, the main entries' catalogs are
 * returned after AddCrawledSubcatalogs gives their descendants the sub-categories found on their
 * own pages. The list is guarded by locking the list itself, and each entry's IsLocked by locking
 * the manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;

using HtmlAgilityPack;

using X.CommLib.Threader;

namespace X.CommLib.AliBaBa.Spiders.Hc360
{
    public class Hc360CatalogManager : CatalogManager
    {
        /// <summary>
        /// One queued address and the state of its parse: IsLocked while a worker holds it,
        /// ErrorCount for failed tries, and Catalog once a parse succeeds.
        /// </summary>
        private class CatalogUrlInfo
        {
            private string _url;
            private bool _isLocked;
            private int _errorCount;
            private Catalog _catalog;

            public CatalogUrlInfo(string url)
            {
                _url        = url;
                _isLocked   = false;
                _errorCount = 0;
            }

            public bool NeedParse
            {
                get { return _catalog != null || !_isLocked; }
            }

            private bool Finished { get { return ErrorCount >= 3 || _catalog != null; } }

            public string Url { get { return _url; } private set { _url = value; } }

            public bool IsLocked { get { return _isLocked; } set { _isLocked = value; } }

            public int ErrorCount { get { return _errorCount; } set { _errorCount = value; } }

            public Catalog Catalog { get { return _catalog; } set { _catalog = value; } }
        }
        
        public override string Name { get { return "Hc360Catalog Manager"; } }

        public override Catalog[] GetCatalogs()
        {
            var infos       = GetHomeCatalogInfos(GetHomePageContent());
            // Taken before the workers start; they append sub-category entries after the main
            // ones, so the first mainCount entries stay the main categories.
            var mainCount   = infos.Count;
            var taskThrear  = new TaskThreader<List<CatalogUrlInfo>>(TaskThreadFunc) {ThreadName = "Get All Catalogs"};

            foreach (var item in infos)
            {
                Debug.Assert(item.Catalog == null, "首页已经解析成内容? " + item.Url);
            }
            // GetCatalogs then blocks, polling IsRunning every 100 ms, until the threader reports
            // it has stopped.
            taskThrear.StartThreads(infos, 5);

            while (taskThrear.IsRunning) System.Threading.Thread.Sleep(100);

            // The main categories as crawled, each sub-category given the sub-categories found on its own page.
            var catalogs = infos.GetRange(0, mainCount).FindAll(info => info.Catalog != null).ConvertAll(info => info.Catalog);
            // One visited set serves the whole walk, so a category reached from two parents is
            // filled once.
            AddCrawledSubcatalogs(catalogs.ToArray(), infos, new HashSet<string>());
            return catalogs.ToArray();
        }

        /// <summary>
        /// Each category is visited once, so categories that list each other end the walk.
        /// </summary>
        private static void AddCrawledSubcatalogs(Catalog[] catalogs, List<CatalogUrlInfo> infos, HashSet<string> visited)
        {
            foreach (var catalog in catalogs)
            {
                // HashSet.Add returns false for an address already seen, which skips that node and
                // its subtree.
                if (!visited.Add(catalog.Url))
                    continue;
                // Only an entry with a parsed Catalog counts, and the match is on the exact
                // address string: an entry queued as 205 matches a node whose Url is 205.
                var info = infos.Find(urlInfo => urlInfo.Url == catalog.Url && urlInfo.Catalog != null);
                // Children found on the parent's own page take precedence; the entry's children
                // are used only when the node has none.
                if (catalog.SubCatalogs.Length == 0 && info != null)
                    catalog.AddSubcatalogs(info.Catalog.SubCatalogs);
                AddCrawledSubcatalogs(catalog.SubCatalogs, infos, visited);
            }
        }

        /// <summary>
        /// Runs on each worker thread. Every worker walks the whole list from index 0 and rereads
        /// Count on each pass, so it reaches entries appended by other workers; entries another
        /// worker holds are skipped.
        /// </summary>
        private void TaskThreadFunc(TaskThreaderWorkParameter<List<CatalogUrlInfo>> parameter)
        {
            var list = parameter.WorkTarget;
            for (var index = 0; index < list.Count; index++)
            {
                CatalogUrlInfo item;
                // Read under the lock that the workers add under.
                lock (list)
                    item = list[index];
                if(item.IsLocked)
                    continue;

                bool locakById = false;
                // Checked again under the manager lock, because two workers may both see IsLocked
                // false above; only the first to get the lock claims the entry.
                lock (this)
                {
                    if(item.IsLocked)
                        continue;

                    item.IsLocked = true;
                    locakById = true;
                }

                try
                {
                    Debug.Assert(item.NeedParse, "Parse?");

                    try
                    {
                        //解析分类
                        SendLogingEvent("正在解析分类 " +item.Url.PadRight(80));
                        // A successful parse replaces any earlier result and clears the failure
                        // count.
                        item.Catalog = new Hc360CatalogGatter(item.Url).GetCataLog();
                        item.ErrorCount = 0;
                        if(item.Catalog.SubCatalogs.Length > 0)
                        {
                            //加入新节点
                            lock (list)
                            {
                                var list2 = list.FindAll(pred);
                                foreach (var catalog in item.Catalog.SubCatalogs)
                                {
                                    // A sub-category address is appended only when no entry has it
                                    // yet, so each address is queued once, and a worker's walk
                                    // ends once it passes the last entry.
                                    if( ! list.Exists(urlInfo => urlInfo.Url == catalog.Url)  && ! list2.Exists(urlInfo => urlInfo.Url == catalog.Url))
                                    {
                                        list.Add(new CatalogUrlInfo(catalog.Url));
                                    }
                                }
                            }
                        }
                    }
                    catch(System.Exception ex)
                    {
                        // Web errors are logged as Info with the message only, and any other
                        // exception is logged as Error with the exception attached; in both cases
                        // the entry's failure count rises.
                        if(ex is System.Net.WebException)
                            SendLogingEvent(string.Format(@"解析URL‘{0}’出错：{1}", item.Url, ex.Message));
                        else
                            SendLogingEvent(LoggingType.Error, "解析URL‘" + item.Url + "’出错", ex);
                        item.ErrorCount++;
                    }
                }
                finally
                {
                    // Only the worker that claimed the entry releases it, even when parsing
                    // throws.
                    if(locakById)
                    {
                        lock(this)
                        {
                            item.IsLocked = false;
                        }
                    }
                }
            }
        }

        private static Catalog[] ParseHomePageCatalogs(string webContent)
        {
            var catalogs = new List<Catalog>();

            var doc = new HtmlDocument();
            doc.LoadHtml(webContent);
            var pageNodes = doc.DocumentNode.SelectNodes(@"//div[@class='list-cont']/div[@class='mod-s1 clearfloat']");

            foreach (var pageNode in pageNodes)
            {
                var titleNode = pageNode.SelectSingleNode(@".//h3/a");
                var title = HtmlEntity.DeEntitize(titleNode.InnerText);
                var url = titleNode.Attributes["href"].Value;

                var cat = new Catalog(title, url, false);
                foreach (var subNode in pageNode.SelectNodes(@".//dl/dd/a"))
                {
                    var subCat = new Catalog(HtmlEntity.DeEntitize(subNode.InnerText), subNode.Attributes["href"].Value, true);
                    cat.AddSubcatalogs(subCat);
                }
                
                catalogs.Add(cat);
            }

            return catalogs.ToArray();
        }

        private static List<CatalogUrlInfo> GetHomeCatalogInfos(string webcontent)
        {
            var result = new List<CatalogUrlInfo>();
            foreach(var url in GetHomeMainCatalogUrls(webcontent))
            {
                result.Add(new CatalogUrlInfo(url));
            }

            return result;
        }

        /// <summary>
        /// Fetches the fixed home page, whose headings supply the main categories.
        /// </summary>
        private static string GetHomePageContent()
        {
            var httpdown = new ChilkatHttpClientWrapper();
            var url = @"http://cp.hc360.com/";

            var response = httpdown.DownloadString(url);
            return response;
         }
        
        private static string[] GetHomeMainCatalogUrls(string webcontent)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(webcontent);

            var pageNodes = doc.DocumentNode.SelectNodes(@"//div[@class='list-cont']/div[@class='mod-s1 clearfloat']/h3/a[@href]");

            var urls = new List<string>();
            const string pattern = @"cp(?<path>\d+)/";
            var regex = new Regex(pattern);
            foreach (var pageNode in pageNodes)
            {
                var urlPath = pageNode.Attributes["href"].Value.Trim();
                var match = regex.Match(urlPath);
                if(match.Success)
                    urlPath = match.Groups["path"].Value;

                urls.Add(urlPath);
            }
            return urls.ToArray();
        }

        /// <summary>
        /// Selects entries with fewer than three failures.
        /// </summary>
        private static Predicate<CatalogUrlInfo> pred = urlInfo => urlInfo.ErrorCount < 3;
    }
}
