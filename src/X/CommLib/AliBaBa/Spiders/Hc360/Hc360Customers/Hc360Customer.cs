/*
 * Customer record for this site. It names the fields the gatherers store values under and writes a
 * customer to a table. IsMMT always reads true and ignores writes. SaveToDatabase builds both of
 * its statements from Hc360CustomerGatter.CustomerProperties, so the table's columns follow that
 * list.
 */
namespace X.CommLib.AliBaBa.Spiders.Hc360.Hc360Customers
{
    using System;

    [Serializable]
    public class Hc360Customer : Customer
    {
        public bool IsMMT { get { return true; } set { } }

        /// <summary>
        /// The names the company's fields are kept under.
        /// </summary>
        public const string CompanyName2PropertyName = "CompanyName2";
        public const string CompanyPrest2PropertyName = "CompanyPrest2";
        public const string CompanyCertific2PropertyName = "CompanyCertific2";
        public const string CompanyArea2PropertyName = "CompanyArea2";
        public const string CompanyAddr2PropertyName = "CompanyAddr2";
        public const string CompanyPost2PropertyName = "CompanyPost2";
        public const string CompanyOThers2PropertyName = "CompanyOThers2";
        public const string ContactSex2PropertyName = "ContactSex2";
        public const string ContactName2PropertyName = "ContactName2";
        public const string ContactJob2PropertyName = "ContactJob2";
        public const string ContactTel2PropertyName = "ContactTel2";
        public const string ContactMobile2PropertyName = "ContactMobile2";
        public const string ContactFax2PropertyName = "ContactFax2";
        public const string WebSrcUrl2PropertyName = "WebSrcUrl2";
        /// <summary>
        /// The names ending in 32 are filled from the about page but are not in CustomerProperties,
        /// so SaveToDatabase stores none of them.
        /// </summary>
        public const string Compzz32PropertyName = "Compzz32";
        public const string Compjjmsh32PropertyName = "Compjjmsh32";
        public const string CompFounDate32PropertyName = "CompFounDate32";
        public const string CompregMon32PropertyName = "CompregMon32";
        public const string Comppdn32PropertyName = "Comppdn32";

        /// <summary>
        /// Adds the customer's fields (those of Hc360CustomerGatter.CustomerProperties) as a row of
        /// the Hc360Customer table, made when missing.
        /// </summary>
        public static void SaveToDatabase(Customer customer, X.CommLib.DataBase.SQLServerCe20DAO dao)
        {
            var names = Array.ConvertAll(Hc360CustomerGatter.CustomerProperties, property => property.PropertyName);
            using (var command = dao.Connection.CreateCommand())
            {
                // With the names CompanyName2 and CompanyPrest2 this gives CREATE TABLE IF NOT
                // EXISTS Hc360Customer (CompanyName2 TEXT, CompanyPrest2 TEXT), so every column is
                // TEXT.
                command.CommandText = "CREATE TABLE IF NOT EXISTS Hc360Customer (" + string.Join(" TEXT, ", names) + " TEXT)";
                command.ExecuteNonQuery();
                // The INSERT lists no columns, so values bind by position, and an existing table
                // must have exactly these columns in this order.
                command.CommandText = "INSERT INTO Hc360Customer VALUES (@" + string.Join(", @", names) + ")";
                foreach (var name in names)
                    command.Parameters.AddWithValue("@" + name, customer.GetProperty(name, string.Empty));
                command.ExecuteNonQuery();
            }
        }
    }
}
