namespace SearchEngines.AlibabaChina
{
    /// <summary>
    /// 搜索方式: by keywords, or by province and industry.
    /// </summary>
    public enum SearchType
    {
        KeyWord,
        ProvinceAndIndustry,
    }

    /// <summary>
    /// 关键词用作: a product search, a company search, or an address the user typed.
    /// </summary>
    public enum KeywordsUrlType
    {
        ProductSearch,
        CompanySearch,
        UserCustomizeUrl,
    }

    /// <summary>
    /// A query of the Chinese B2B site, as the query wizard takes it.
    /// </summary>
    public class AlibabaChinaSearchParams
    {
        public SearchType SearchType { get; set; }
        public KeywordsUrlType KeywordsUrlType { get; set; }
        public string Keywords { get; set; }

        /// <summary>
        /// 只搜诚信通: only members whose trust (诚信通) the site asserts.
        /// </summary>
        public bool TrustassertChecked { get; set; }

        public string ProvinceSelected { get; set; }
        public string CitySelected { get; set; }
        public string IndustryTypeSelected { get; set; }
    }

    public static class AlibabaChinaSearchEngine
    {
        /// <summary>
        /// 每页条数: how many results a page of the site lists.
        /// </summary>
        public static int SearchCount = 20;
    }
}
