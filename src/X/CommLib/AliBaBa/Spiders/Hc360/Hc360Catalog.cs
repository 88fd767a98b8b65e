/*
 * A catalog whose CanCrawl always reads true, whatever is written. LoadDefaultCatalogs reads
 * Config/Hc360_Catalogs.xml under the current working directory through Catalog.LoadFromFile, and
 * the nodes it returns are plain Catalog objects carrying the saved CanCrawl values.
 */
namespace X.CommLib.AliBaBa.Spiders.Hc360
{
    public class Hc360Catalog : Catalog
    {
        #region Test
        private static void Test()
        {
            var catalog = new Hc360Catalog("一级目录", "http://cp.hc360.com");

            Catalog catalog0;

            //Save with stream
            using (var stream = new System.IO.MemoryStream())
            {
                Save(new[] { catalog }, stream);

                stream.Position = 0;
                catalog0 = Load(stream)[0];
            }
        }
        #endregion
        
        public static Catalog[] LoadDefaultCatalogs()
        {
            return Catalog.LoadFromFile(System.IO.Path.Combine(System.Environment.CurrentDirectory, "Config", "Hc360_Catalogs.xml"));
        }

        public Hc360Catalog(string title, string url) : base(title, url, true) { }

        public override bool CanCrawl { get { return true; } set { } }
    }
}
