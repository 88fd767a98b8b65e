using SelbeDor;

namespace SelbeDor.Office
{
    /// <summary>
    /// Contact record for a trading partner: the person, the company, phone numbers, location, and
    /// the products bought and sold.
    /// </summary>
    public class Contactor
    {
        /// <summary>
        /// Until assigned, the reference fields are null and _sexual is false.
        /// </summary>
        private string _address;

        private string _business;

        /// <summary>
        /// Bought and sold products are each held as one string, not as a list.
        /// </summary>
        private string _buyProducts;

        private string _companyName;

        private string _email;

        /// <summary>
        /// Telephone and fax are PhoneNumber objects, while the mobile number is a plain string.
        /// Code that formats or compares numbers has to handle the two kinds separately.
        /// </summary>
        private PhoneNumber _fax;

        private string _id;

        private Location _location;

        private string _mobilePhone;

        private string _name;

        private string _sellProducts;

        private bool _sexual;

        private PhoneNumber _telephone;

        private string _position;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; } 
        }

        public bool Sexual
        {
            get { return _sexual; }
            set { _sexual = value; } 
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; } 
        }

        public PhoneNumber Telephone
        {
            get { return _telephone; }
            set { _telephone = value; } 
        }

        public PhoneNumber Fax
        {
            get { return _fax; }
            set { _fax = value; } 
        }

        public string MobilePhone
        {
            get { return _mobilePhone; }
            set { _mobilePhone = value; } 
        }

        public Location Location
        {
            get { return _location; }
            set { _location = value; } 
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; } 
        }

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; } 
        }

        public string Business
        {
            get { return _business; }
            set { _business = value; } 
        }

        public string SellProducts
        {
            get { return _sellProducts; }
            set { _sellProducts = value; } 
        }

        public string BuyProducts
        {
            get { return _buyProducts; }
            set { _buyProducts = value; } 
        }

        public string Position
        {
            get { return _position; }
            set { _position = value; } 
        }
    }
}
