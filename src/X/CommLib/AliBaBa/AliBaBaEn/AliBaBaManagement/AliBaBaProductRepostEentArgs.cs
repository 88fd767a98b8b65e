/*
 * Event data for a repost: the process event args of a browser control plus the id of the reposted
 * product.
 */
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    public class AliBaBaProductRepostEentArgs:AliBaBaProcessEventArgs
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public AliBaBaProductRepostEentArgs(IeControl ieControl) : base(ieControl)
        {
        }

        public long ProductId { get; set; }
    }
}
