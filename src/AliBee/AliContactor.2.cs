using log4net;


namespace AliBee
{
    #region AliTrustContactor

    /// <summary>
    /// Every helper here is private. Subclasses cannot call them directly and reach them only
    /// through base.InitializeFromHtml.
    /// </summary>
    internal class AliTrustContactor : AliContactor
    {
        public override void InitializeFromHtml(string htmlText)
        {

        }

        private string GetContactorId(string htmlText)
        {
            return null;
        }

        private string GetContactorAddress(string htmlText)
        {
            return null;
        }

        private void GetContactorName(string htmlText)
        {

        }

        private void GetContactorName1(string htmlText)
        {

        }

        private void GetContactorName2(string htmlText)
        {

        }

        /// <summary>
        /// The _Inner helpers are static and return a string, so they never touch instance state.
        /// </summary>
        private static string GetContactorName2_Inner(string htmlText)
        {
            return null;
        }

        private static string GetContactorName1_Inner(string htmlText)
        {
            return null;
        }

        private void GetContactorNameV2(string htmlText)
        {

        }

        private static string GetContactorNameV2_Inner(string htmlText)
        {
            return null;
        }

        private static string GetContactorDetail(string htmlText, string key)
        {
            return null;
        }

        private static string GetContactorDetailSpecial(string htmlText, string key)
        {
            return null;
        }

        private static string GetWebsiteFromSection(string sec)
        {
            return null;
        }

        private static ClubNumberType GetTrustType(string htmlText)
        {
            return default(ClubNumberType);
        }

        private void AnalyzeTrustNumberAndYear(string htmlText)
        {

        }

        private static int GetTrustNumberFromHtmlText(string htmlText)
        {
            return 0;
        }

        private static int GetTrustYearFromHtmlText(string htmlText)
        {
            return default(int);
        }
    }
    #endregion

    /// <summary>
    /// Derives from the trust parser rather than the base, so the trust helpers stay reachable
    /// through base.InitializeFromHtml.
    /// </summary>
    internal class AliWangPuContactor : AliTrustContactor
    {
        public override void InitializeFromHtml(string htmlText)
        {

        }
    }

    #region AliNormalContactor

    /// <summary>
    /// Sibling of AliTrustContactor, not a subclass. Helpers with the same name here are separate
    /// copies, and changing one leaves the other unchanged.
    /// </summary>
    internal class AliNormalContactor : AliContactor
    {
        public override void InitializeFromHtml(string htmlText)
        {

        }

        private string GetContactorId(string htmlText)
        {
            return null;
        }

        private void GetContactorName(string htmlText)
        {

        }

        private static string GetContactorDetail(string htmlText, string key)
        {
            return null;
        }

        private void GetDetailInfoFromAjax(string htmlText)
        {

        }

        private static string GetContactLoginId(string htmlText)
        {
            return null;
        }

        private void GetContactorNameFromJson(string htmlText)
        {

        }

        private static string GetValueFromJson(string jsonData, string key)
        {
            return null;
        }
    }

    #endregion
}
