using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using log4net;
using mshtml;
using X.CommLib.Ctrl;
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    /// <summary>
    /// The English site's back-office pages and the posting of a product from the products
    /// database (AliBaBaProducts.db in the data folder, table Products, one column a form field).
    /// </summary>
    public static class AliBaBaPost
    {
        public const string ProductListHost = "http://hz.productposting.alibaba.com/product/products_manage.htm";
        public const string ProductListUrl = ProductListHost + "?status=approved";
        public const string AliBaBaProductListPageUrl = ProductListHost;
        public const string PostProductHost = "http://hz.productposting.alibaba.com/product/publish.htm";
        public const string PostProductListUrl = "http://hz.productposting.alibaba.com/product/manage_products.htm";
        public const string PostProductPageUrl = "/product/publishTemplate.htm";
        public const string lnkShowPostProductMenu = "选择类目";

        public const string ProductId = "ProductId";
        public const string ClassificationMenus = "ClassificationMenus";
        public const string Keywords = "Keywords";
        public const string ProductContent = "ProductContent";
        private const string IeControlKey = "IeControl";

        /// <summary>
        /// Test mode: the page parsers read nothing. Off.
        /// </summary>
        public static bool Test { get; set; }

        public static string ProductsDbFileName
        {
            get { return Path.Combine(Context.DataDirectory, "AliBaBaProducts.db"); }
        }

        /// <summary>
        /// The product's row (each column by name, DBNull where empty) with the control that posts it.
        /// </summary>
        public static Dictionary<string, object> GetProductInfoFromDb(long productId, IeControl ieControl)
        {
            using (var connection = new SQLiteConnection("Data Source=" + ProductsDbFileName))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "SELECT * FROM Products WHERE ProductId = @ProductId";
                command.Parameters.AddWithValue("@ProductId", productId);
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read()) throw new ApplicationException("没有找到产品:" + productId);
                    var info = Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue);
                    info[ProductId] = productId;
                    info[IeControlKey] = ieControl;
                    return info;
                }
            }
        }

        /// <summary>
        /// Writes each field into the edit page's input of the same name.
        /// </summary>
        public static void PutProductInfoToEditPage(Dictionary<string, object> productInfo)
        {
            var ieControl = (IeControl)productInfo[IeControlKey];
            foreach (var field in productInfo.Where(f => f.Key != IeControlKey && f.Key != ProductId && f.Value != DBNull.Value))
            {
                var input = IeControl.GetElementByName(ieControl.IWindows2, field.Key) as IHTMLInputElement;
                if (input != null) input.value = Convert.ToString(field.Value);
            }
        }

        /// <summary>
        /// The description editor's body: the content, then the pictures ("url1,url2") as images.
        /// </summary>
        public static void PutProductDescriptionToEditPage(IHTMLWindow2 descriptionFrame, string content, string pictures)
        {
            var images = string.IsNullOrEmpty(pictures) ? "" : string.Concat(pictures.Split(',').Select(p => "<img src=\"" + p.Trim() + "\" />"));
            descriptionFrame.document.body.innerHTML = content + images;
        }
    }

    public static class AliBaBaEnWebPage
    {
        public const string LoginUrl = "https://login.alibaba.com/";
        public const string LoginForm_UserNameElementName = "loginId";
        public const string LoginForm_PasswordElementName = "password";
        public const string LoginEndUrl = "http://i.alibaba.com/";
    }

    public static class AliBaBaManagement
    {
        private static readonly ILog Logger = LogManager.GetLogger("AliBaBa");

        public static void AliBaBaLog(string message)
        {
            Logger.Info(message);
        }

        /// <summary>
        /// Waits (up to Context.Net.TimeOut s) for the shared control to show the loaded edit page
        /// (tagged by the loader) and hands it on; keepTag false takes the tag off.
        /// </summary>
        public static Tuple<bool, IeControl> TraceTransform(bool keepTag)
        {
            const string editPageLoaded = "OnEditPageLoadCompleted";
            var end = DateTime.Now.AddSeconds(Context.Net.TimeOut);
            while (DateTime.Now < end)
            {
                var ieControl = IeControl.DefaultIeControl;
                if (editPageLoaded.Equals(ieControl.Tag))
                {
                    if (!keepTag) ieControl.Tag = null;
                    return Tuple.Create(true, ieControl);
                }
                Thread.Sleep(200);
            }
            return Tuple.Create(false, (IeControl)null);
        }
    }

    public partial class AliBaBaLoginEventArgs
    {
        public AliBaBaLoginEventArgs(string message, IeControl ieControl, Exception error)
            : base(message, ieControl, error)
        {
        }
    }

    public partial class AliBaBaEnumProductEventArgs
    {
        public AliBaBaEnumProductEventArgs(IeControl ieControl) : base(ieControl)
        {
        }
    }
}
