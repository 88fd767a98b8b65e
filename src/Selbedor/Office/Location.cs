#region NameSpaces


#endregion

namespace SelbeDor.Office
{
    /// <summary>
    ///  Contains information of an location of  countries or province.
    /// </summary>
    public class Location
    {
        #region Properties

        /// <summary>
        /// A plain holder with no validation. Any field may be null, and no field depends on
        /// another.
        /// </summary>
        private string _country;
        /// <summary>
        /// Country
        /// </summary>
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
        private string _province;
        /// <summary>
        /// Province
        /// </summary>
        public string Province
        {
            get { return _province; }
            set { _province = value; }
        }
        private string _city;
        /// <summary>
        /// City
        /// </summary>
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        private string _area;
        /// <summary>
        /// Area
        /// </summary>
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        #endregion
    }
}
