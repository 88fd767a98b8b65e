/*
 * Holds a tree of site categories, each with a title, an address, a crawl flag and children, and
 * moves it to and from XML. Load and LoadFromFile read Catalog elements under an optional Catalogs
 * root through CreateCatalogs and CreateCatalog, which call each other once per nesting level.
 * Save and SaveToFile write the same shape through WriteCatalogsToXmlWriter and
 * WriteCatalogToXmlWrite. Children are kept in a private list that only AddSubcatalogs grows, and
 * SubCatalogs hands out copies of it.
 */
namespace X.CommLib.AliBaBa.Spiders
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.XPath;

    public class Catalog
    {
        private bool _canCrawl;
        private readonly List<Catalog> _subCatalogs;

        public static Catalog[] Load(Stream stream)
        {
            var document = new XPathDocument(stream);
            var pathNavigator = document.CreateNavigator();
            // With no Catalogs element the search starts at the document root, so a file whose top
            // element is a single Catalog loads as a one-item array. An empty Catalogs element
            // gives an empty array.
            return CreateCatalogs(pathNavigator.SelectSingleNode("Catalogs") ?? pathNavigator);
        }

        private static Catalog CreateCatalog(XPathNavigator pathNavigator)
        {
            // Each field is looked up in two casings, so files written by Save (Title, Url,
            // CanCrawl) and lower-case ones both load. bool.Parse accepts the True and False that
            // Save writes, in any letter case.
            var url = (pathNavigator.SelectSingleNode("Url") ?? pathNavigator.SelectSingleNode("url")).Value;
            var title = (pathNavigator.SelectSingleNode("Title") ?? pathNavigator.SelectSingleNode("title")).Value;
            var canCrawl = bool.Parse((pathNavigator.SelectSingleNode("canCrawl") ?? pathNavigator.SelectSingleNode("CanCrawl")).Value);

            var catalog = new Catalog(title, url, canCrawl);
            // Save writes Subcatalogs, the second spelling here, and only for nodes that have
            // children, so the recursion ends at nodes without it.
            var subCatNav = (pathNavigator.SelectSingleNode("SubCatalogs") ?? pathNavigator.SelectSingleNode("Subcatalogs"));
            if(subCatNav != null)
            {
                // Foreach Node Catalog
                catalog.AddSubcatalogs(CreateCatalogs(subCatNav));
            }
            return catalog;
        }

        private static Catalog[] CreateCatalogs(XPathNavigator pathNavigator)
        {
            // A relative name selects only direct Catalog children, in document order; deeper ones
            // are reached through each child's Subcatalogs.
            var catalogNodes = pathNavigator.Select("Catalog");
            var children = new List<Catalog>();
            foreach (XPathNavigator catalogNav in catalogNodes)
            {
                var subCat = CreateCatalog(catalogNav);
                children.Add(subCat);
            }
            return children.ToArray();
        }

        /// <summary>将目录保存到文件</summary>
        public static void SaveToFile(Catalog[] catalogs, string filePath)
        {
            using(var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                Save(catalogs, fs);
        }

        private void WriteCatalogToXmlWrite(XmlWriter xmlWriter)
        {
            // Every node, a Hc360Catalog too, is a Catalog element, the name Load reads.
            xmlWriter.WriteStartElement("Catalog");

            xmlWriter.WriteElementString("Title", Title);
            xmlWriter.WriteElementString("Url", Url);
            xmlWriter.WriteElementString("CanCrawl", Convert.ToString(CanCrawl));

            if(SubCatalogs.Length > 0)
            {
                xmlWriter.WriteStartElement("Subcatalogs");
                WriteCatalogsToXmlWriter(SubCatalogs, xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        private static void WriteCatalogsToXmlWriter(Catalog[] catalogs, XmlWriter xmlWriter)
        {
            // A null array writes nothing, so Save with null still produces an empty Catalogs
            // element.
            if(catalogs != null)
                foreach (var catalog in catalogs)
                    catalog.WriteCatalogToXmlWrite(xmlWriter);
        }

        public static void Save(Catalog[] catalogs, Stream stream)
        {
            var writeSetting = new XmlWriterSettings
                                   {
                                       Encoding = Encoding.UTF8,
                                       Indent = true
                                   };

            // Disposing the writer flushes the document, and CloseOutput keeps its default of
            // false, so the stream stays open and a caller can rewind and read it back.
            using (var xw = XmlWriter.Create(stream, writeSetting))
            {
                xw.WriteStartElement("Catalogs");
                WriteCatalogsToXmlWriter(catalogs, xw);
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// 从文件加载目录
        /// </summary>
        public static Catalog[] LoadFromFile(string filePath)
        {
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                return Load(fs);
        }

        /// <summary>
        /// The other constructors chain here, so every instance starts with an empty child list.
        /// </summary>
        public Catalog() { _subCatalogs = new List<Catalog>(); }

        public Catalog(string title) : this()
        {
            this.Title = title;
        }

        public Catalog(string title, string url, bool canCrawl) : this(title)
        {
            this.Url = url;
            this.CanCrawl = canCrawl;
        }

        public string Title { get; set; }

        public string Url { get; set; }

        public virtual bool CanCrawl { get { return _canCrawl; } set { _canCrawl = value; } }

        /// <summary>
        /// Each read copies the list into a new array, so changing the array does not change the
        /// tree.
        /// </summary>
        public Catalog[] SubCatalogs { get { return _subCatalogs.ToArray(); } }

        #region OverridemtheToString
        public override string ToString()
        {
            return OutPutCatalogInfo(0);
        }

        private string OutPutCatalogInfo(int space)
        {
            if (Url != null && Url.StartsWith("/"))
                Url = Url.Substring(1);

            var sb = new StringBuilder();
            for (var i = 0; i < space; i++)
                sb.Append("----");

            sb.AppendFormat("{0}[{1}]  {2}  {3}\r\n",
                            sb,
                            (CanCrawl) ? "" : "X",
                            Title,
                            Url);

            // Children are rendered one level deeper and appended after this node's line, giving a
            // depth-first outline; a node that cannot be crawled shows X in the brackets.
            foreach (var catalog in SubCatalogs)
                sb.Append(catalog.OutPutCatalogInfo(space + 1));

            return sb.ToString();
        }

        private string OutPutCatalogInfo()
        {
            return OutPutCatalogInfo(0);
        }
        #endregion

        /// <summary>
        /// Appends in the given order without checking for duplicates; params lets a single catalog
        /// or an array be passed.
        /// </summary>
        public void AddSubcatalogs(params Catalog[] subCatalogs)
        {
            _subCatalogs.AddRange(subCatalogs);
        }
    }
}
