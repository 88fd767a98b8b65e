/*
 * Event data for a submission: the process event args of a browser control plus the id of the
 * submitted product.
 */
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    class AliBaBaProductSubmitEventArgs:AliBaBaProcessEventArgs
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public AliBaBaProductSubmitEventArgs(IeControl ieControl) : base(ieControl)
        {
        }

        public long ProductId { get; set; }
    }
}
