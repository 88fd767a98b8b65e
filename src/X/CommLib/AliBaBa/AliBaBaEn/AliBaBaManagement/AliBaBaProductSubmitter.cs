/*
 * Submits the form already filled in a browser control and reports once, after the next page load,
 * through OnAliBaBaProductSubmitEvent. BeginSubmit subscribes OnProductSubmitCompleted and then
 * calls Submit. The handler unsubscribes itself and reports the host that was reached. A null or
 * disposed control, or an exception from Submit, is reported at once instead.
 */
using System;
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    class AliBaBaProductSubmitter
    {
        /// <summary>
        /// 产品提交事件处理
        /// </summary>
        public EventHandler<AliBaBaProductSubmitEventArgs> OnAliBaBaProductSubmitEvent;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="productId">产品Id</param>
        public AliBaBaProductSubmitter(long productId)
        {
            ProductId = productId;
        }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 异步发送产品提交事件
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ieControl"></param>
        /// <param name="error"></param>
        private void SendAliBaBaProductSubmitEvent(string message, IeControl ieControl, Exception error = null)
        {
            var ali = new AliBaBaProductSubmitEventArgs(ieControl) { Message = message, Error = error, ProductId = ProductId };
            ali.Send(OnAliBaBaProductSubmitEvent);
        }

        /// <summary>
        /// 提交产品发布页面
        /// </summary>
        /// <param name="ieControl">已加载产品信息的IeControl</param>
        public void BeginSubmit(IeControl ieControl)
        {
            try
            {
                if (ieControl == null || ieControl.IsDisposed)
                {
                    // ieControl may be null here and is passed on as it is.
                    SendAliBaBaProductSubmitEvent("产品提交失败,浏览器组件不可用!", ieControl);
                    return;
                }

                ieControl.DocumentCompleted += OnProductSubmitCompleted;
                ieControl.Submit();
            }
            catch (Exception ex)
            {
                SendAliBaBaProductSubmitEvent("产品提交失败," + ex.Message, ieControl, ex);
            }
        }

        /// <summary>
        /// 产品提交完成事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProductSubmitCompleted(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            ieControl.DocumentCompleted -= OnProductSubmitCompleted;
            var host = ieControl.GetCurrentPagePath();
            // The first completed load after Submit counts as completion. The page content is not
            // checked; only the host goes into the message.
            SendAliBaBaProductSubmitEvent("产品提交完成(" + host + ")！", ieControl);
        }
    }
}
