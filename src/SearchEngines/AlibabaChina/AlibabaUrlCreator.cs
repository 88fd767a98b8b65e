/*
 * Builds the first search-page URL from AlibabaChinaSearchParams for three listings, plain, by
 * company and by category, plus member detail and attribute URLs from a member id. The three
 * builders dispatch on SearchType and KeywordsUrlType to positional overloads of the same name,
 * passing keywords, trust flag, province, city, industry and the shared
 * AlibabaChinaSearchEngine.SearchCount.
 */
namespace SearchEngines.AlibabaChina
{
    partial class AlibabaUrlCreator
    {
        public static string FirstUrlCreator(AlibabaChinaSearchParams alibabaSearchParams)
        {
            string url = string.Empty;

            // A SearchType other than KeyWord or ProvinceAndIndustry, or an unmatched
            // KeywordsUrlType, leaves the URL empty.
            if (alibabaSearchParams.SearchType == SearchType.KeyWord)
            {           
                switch (alibabaSearchParams.KeywordsUrlType)
                {
                    case KeywordsUrlType.ProductSearch:
                        // Product search passes all six values; company search below passes only
                        // keywords, trust flag and count, so region and industry are not used.
                        url = FirstUrlCreator(alibabaSearchParams.Keywords, alibabaSearchParams.TrustassertChecked,
                        alibabaSearchParams.ProvinceSelected, alibabaSearchParams.CitySelected,alibabaSearchParams.IndustryTypeSelected,AlibabaChinaSearchEngine.SearchCount);
                        // Both keyword search forms and the province-and-industry form append the
                        // cidType parameter; a custom URL is returned exactly as typed.
                        url += "&cidType=sourceId";
                        break;
                    case KeywordsUrlType.CompanySearch:
                        url = FirstUrlCreator(alibabaSearchParams.Keywords, alibabaSearchParams.TrustassertChecked, 
                           AlibabaChinaSearchEngine.SearchCount);
                        url += "&cidType=sourceId";
                        break;
                    case KeywordsUrlType.UserCustomizeUrl:
                        url = alibabaSearchParams.Keywords;
                        break;
                }
            }
            else if (alibabaSearchParams.SearchType == SearchType.ProvinceAndIndustry)
            { 
                // Province-and-industry search reuses the six-value overload with empty keywords.
                url = FirstUrlCreator(string.Empty,alibabaSearchParams.TrustassertChecked, alibabaSearchParams.ProvinceSelected,
                    alibabaSearchParams.CitySelected, alibabaSearchParams.IndustryTypeSelected, AlibabaChinaSearchEngine.SearchCount);
                url += "&cidType=sourceId";
            }

            return url;
        }

        /// <summary>
        /// Same dispatch as FirstUrlCreator, but with the company overloads and without the cidType
        /// parameter.
        /// </summary>
        public static string FirstUrlByCompanyCreator(AlibabaChinaSearchParams alibabaSearchParams)
        {
            string url = string.Empty;

            if (alibabaSearchParams.SearchType == SearchType.KeyWord)
            {
                switch (alibabaSearchParams.KeywordsUrlType)
                {
                    case KeywordsUrlType.ProductSearch:               
                        url = FirstUrlByCompanyCreator(alibabaSearchParams.Keywords, alibabaSearchParams.TrustassertChecked,
                        alibabaSearchParams.ProvinceSelected, alibabaSearchParams.CitySelected, alibabaSearchParams.IndustryTypeSelected, AlibabaChinaSearchEngine.SearchCount);
                        break;
                    case KeywordsUrlType.CompanySearch:                  
                        url = FirstUrlByCompanyCreator(alibabaSearchParams.Keywords, alibabaSearchParams.TrustassertChecked,
                           AlibabaChinaSearchEngine.SearchCount);
                        break;
                    case KeywordsUrlType.UserCustomizeUrl:
                        url = alibabaSearchParams.Keywords;
                        break;
                }
            }
            else if (alibabaSearchParams.SearchType == SearchType.ProvinceAndIndustry)
            {
                // No cidType suffix here either, unlike FirstUrlCreator.
                url = FirstUrlByCompanyCreator(string.Empty,alibabaSearchParams.TrustassertChecked, alibabaSearchParams.ProvinceSelected,
                    alibabaSearchParams.CitySelected, alibabaSearchParams.IndustryTypeSelected, AlibabaChinaSearchEngine.SearchCount);
            }

            return url;
        }

        /// <summary>
        /// Same dispatch and cidType suffix as FirstUrlCreator, using the category overloads.
        /// </summary>
        public static string FirstUrlByCatogoryCreator(AlibabaChinaSearchParams alibabaSearchParams)
        {
            string url = string.Empty;

            if (alibabaSearchParams.SearchType == SearchType.KeyWord)
            {
                switch (alibabaSearchParams.KeywordsUrlType)
                {
                    case KeywordsUrlType.ProductSearch:
                        url = FirstUrlByCatogoryCreator(alibabaSearchParams.Keywords, alibabaSearchParams.TrustassertChecked,
                        alibabaSearchParams.ProvinceSelected, alibabaSearchParams.CitySelected, alibabaSearchParams.IndustryTypeSelected, AlibabaChinaSearchEngine.SearchCount);
                        url += "&cidType=sourceId";
                        break;
                    case KeywordsUrlType.CompanySearch:
                        url = FirstUrlByCatogoryCreator(alibabaSearchParams.Keywords, alibabaSearchParams.TrustassertChecked,
                           AlibabaChinaSearchEngine.SearchCount);
                        url += "&cidType=sourceId";
                        break;
                    case KeywordsUrlType.UserCustomizeUrl:
                        url = alibabaSearchParams.Keywords;
                        break;
                }
            }
            else if (alibabaSearchParams.SearchType == SearchType.ProvinceAndIndustry)
            {
                url = FirstUrlByCatogoryCreator(string.Empty, alibabaSearchParams.TrustassertChecked, alibabaSearchParams.ProvinceSelected,
                    alibabaSearchParams.CitySelected, alibabaSearchParams.IndustryTypeSelected, AlibabaChinaSearchEngine.SearchCount);
                url += "&cidType=sourceId";
            }

            return url;
        }

        public static string TrustConstructionUrlCreator(string id)
        {
            // A null or empty id yields the literal memberId value attrs instead of an id.
            if (string.IsNullOrEmpty(id))
            {
                return "http://dzt.china.alibaba.com/aboutus/detail/trustworthy/showTrustworthyCertified.htm?memberId=attrs";
            }
            return "http://dzt.china.alibaba.com/aboutus/detail/trustworthy/showTrustworthyCertified.htm?memberId=" + id;
            
        }

        /// <summary>
        /// Same empty-id rule as TrustConstructionUrlCreator, for the real-name page.
        /// </summary>
        public static string FreeConstructionUrlCreator(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return "http://dzt.china.alibaba.com/aboutus/detail/realname/showRealNameCertified.htm?memberId=attrs";
            }
            return "http://dzt.china.alibaba.com/aboutus/detail/realname/showRealNameCertified.htm?memberId=" + id;
        }

        public static string TrustContactorUrlCreator(string id)
        {
            // No empty check here: a null id concatenates as an empty string, leaving the URL
            // ending in memberId=.
            return "http://dzt.china.alibaba.com/aboutus/ajax/getMemberNodeAttrs.do?checkCodes=goldSupplier,companyMember&memberId=" + id;
        }

        public static string FreeContactorUrlCreator(string id)
        {
            // Asks only for the contact_name code, where TrustContactorUrlCreator asks for
            // goldSupplier and companyMember.
            return "http://dzt.china.alibaba.com/aboutus/ajax/getMemberNodeAttrs.do?checkCodes=contact_name&memberId=" + id;
        }
    }
}
