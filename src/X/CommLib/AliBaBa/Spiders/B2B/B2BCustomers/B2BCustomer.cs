/*
 * B2B customer record with area, province, city and description; setting Area also splits it into
 * Province and City.
 */
using System;

namespace X.CommLib.AliBaBa.Spiders.B2B.B2BCustomers
{
    /// <summary>
    /// b2b客户信息
    /// </summary>
    public class B2BCustomer : Customer
    {
        private string _area;

        /// <summary>
        /// 地区
        /// </summary>
        public string Area
        {
            get
            {
                return _area;
            }
            set
            {
                _area = value;
                // Only the parts present overwrite: a one-word area sets Province and leaves City
                // as it was.
                this.FillContactAreaInfo(value);
            }
        }

        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 公司简介
        /// </summary>
        public string CompanyDesc { get; set; }

        /// <summary>
        /// 根据地区信息填充省份和城市
        /// </summary>
        /// <param name="info"></param>
        private void FillContactAreaInfo(string info)
        {
            if (String.IsNullOrEmpty(info))
            {
                return;
            }
            // Splits on ASCII spaces and ignores runs of them, so 浙江 杭州 gives Province 浙江 and City
            // 杭州; a full-width space does not split.
            var values = info.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length > 0)
            {
                this.Province = values[0];
            }
            if (values.Length > 1)
            {
                this.City = values[1];
            }
        }
    }
}
