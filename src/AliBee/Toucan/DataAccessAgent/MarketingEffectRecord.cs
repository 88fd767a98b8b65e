using System;
using System.Xml;
using AliBee.Update;

namespace AliBee.Toucan.DataAccessAgent
{
    /// <summary>
    /// One use of a marketing way, as the tenant server counts it.
    /// </summary>
    public class MarketingEffectRecord
    {
        public string UserAccount { get; set; }
        public string UserEmail { get; set; }
        public int MarketingWayType { get; set; }
        public DateTime MarketingTime { get; set; }
        public int MarketingChargeCount { get; set; }
        public string MarketingTargetId { get; set; }
        public string MarketingContent { get; set; }
    }

    public static class MarketingEffectRecordKits
    {
        /// <summary>
        /// The record that carries the rights (their XML, and the same encrypted) to the tenant
        /// server: its count is the pieces they used, its content the encrypted rights.
        /// </summary>
        public static MarketingEffectRecord Create(string xml, byte[] encrypted)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            int count = 0;
            foreach (XmlNode node in doc.GetElementsByTagName("HasSendCount"))
                count += int.Parse(node.InnerText);
            return new MarketingEffectRecord
            {
                UserAccount = VersionUpdateSetting.UserAccount,
                UserEmail = VersionUpdateSetting.UserEmail,
                MarketingTime = DateTime.Now,
                MarketingChargeCount = count,
                MarketingContent = Convert.ToBase64String(encrypted),
            };
        }
    }
}
