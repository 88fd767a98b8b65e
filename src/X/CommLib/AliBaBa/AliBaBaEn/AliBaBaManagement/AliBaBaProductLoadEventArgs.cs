/*
 * Event data for a product load: the process event args of a browser control plus the id of the
 * loaded product.
 */
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    class AliBaBaProductLoadEventArgs:AliBaBaProcessEventArgs
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public AliBaBaProductLoadEventArgs(IeControl ieControl) : base(ieControl)
        {
        }

        public long ProductId { get; set; }
    }
}
