/*
 * Reposts one product by chaining a loader and a submitter over a browser control, and reports one
 * result through OnAliBaBaProductRepostEvent. BeginRepost checks authorization, picks the control,
 * navigates to the product list and starts AliBaBaProductLoader. OnAliBaBaPostCompleted either
 * ends with an error or, when the load's message names the posting page, gets a control from
 * AliBaBaManagement.TraceTransform and starts AliBaBaProductSubmitter, whose result
 * OnAliBaBaProductSubmitted forwards. RepostProduct runs the whole chain on its own thread and
 * blocks until the event arrives or BeginRepost throws.
 */
using System;
using System.Threading;
using X.CommLib.Ctrl;
using X.CommLib.Net.IeManagement;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    public class AliBaBaProductReposter
    {
        /// <summary>
        /// 产品重新发布事件处理
        /// </summary>
        public EventHandler<AliBaBaProductRepostEentArgs> OnAliBaBaProductRepostEvent;
        
        /// <summary>
        /// Blocks the caller: the chain runs on a new thread that polls every 100 ms until the
        /// handler sets isFinished, and the caller joins that thread. There is no timeout, and the
        /// result is null when BeginRepost threw before any event.
        /// </summary>
        public static AliBaBaProductRepostEentArgs RepostProduct(long productId)
        {
            AliBaBaProductRepostEentArgs args = null;
            var isFinished = false;
            Exception error = null;

            var thread = new Thread(() =>
            {
                var target = new AliBaBaProductReposter(productId);
                target.OnAliBaBaProductRepostEvent += (sender, e) =>
                {
                    args = e;
                    isFinished = true;
                };

                try
                {
                    target.BeginRepost();
                }
                catch (Exception exception)
                {
                    error = exception;
                    Console.WriteLine(error.Message);
                    // A thrown exception also ends the wait, but it is only printed and never
                    // returned.
                    isFinished = true;
                }

                //等待完成
                while (!isFinished)
                {
                    Thread.Sleep(100);
                }
            });
            thread.Start();
            thread.Join();

            return args;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="productId">产品Id</param>
        public AliBaBaProductReposter(long productId)
        {
            ProductId = productId;
        }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get ;set ;}

        /// <summary>
        /// 启动重新发布产品流程
        /// </summary>
        /// <param name="ieControl">指定使用某个IeControl配合发布,通常是默认的IeControl</param>
        public void BeginRepost(IeControl ieControl = null)
        {
            if (!HasPermissions.Authenticated())//验证激活
            {
                if (OnAliBaBaProductRepostEvent != null)
                {
                    SendAliBaBaProductRepostEvent("没有授权,请重新启动程序进行授权激活",null);
                }

                return;
            }

            try
            {
                if (ieControl == null)//指定默认Ie
                {
                    ieControl = IeControl.DefaultIeControl;
                }
                else
                {
                    // A supplied control has its Tag cleared; BeginLoad clears it again because it
                    // also receives a non-null control.
                    ieControl.Tag = null;
                }

                if (ieControl.IsDisposed)//是否激活成功的Ie
                {
                    SendAliBaBaProductRepostEvent("产品发布失败,有其它阿里巴巴操作在使用浏览器组件!", null);
                    return;
                }

                // The handler is attached before BeginLoad starts, so failure events the loader
                // raises early reach it.
                var loader = new AliBaBaProductLoader(ProductId);
                loader.OnAliBaBaPostCompletedEvent += OnAliBaBaPostCompleted;
                // Goes to the product list first. BeginLoad then reads the current host to choose
                // its route to the posting page.
                ieControl.Naviagte(AliBaBaPost.AliBaBaProductListPageUrl);
                loader.BeginLoad(ieControl);
            }
            catch (Exception ex)
            {
                SendAliBaBaProductRepostEvent("产品重新发布失败," + ex.Message, null, ex);
            }
        }

        /// <summary>
        /// 异步发送产品重新发布事件
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ieControl"></param>
        /// <param name="error"></param>
        private void SendAliBaBaProductRepostEvent(string message, IeControl ieControl,Exception error = null)
        {
            var ali = new AliBaBaProductRepostEentArgs(ieControl) { Message = message, Error = error, ProductId = ProductId };
            ali.Send(OnAliBaBaProductRepostEvent);
        }

        /// <summary>
        /// 产品发布完成事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAliBaBaPostCompleted(object sender, AliBaBaProductLoadEventArgs e)
        {
            AliBaBaManagement.AliBaBaLog(string.Format("阿里巴巴产品重新发布:{0},OnAliBaBaPostCompleted,判断是否为发布页面÷÷÷:{1}", ProductId, e.Message));

            // A load that failed ends the repost with the load's message.
            if (!e.Succeed)
            {
                SendAliBaBaProductRepostEvent(e.Message, e.IeControl, e.Error);
            }
            //验证是否为产品发布页面
            else if (e.Message.Contains(AliBaBaPost.PostProductPageUrl))
            {
                // Reached only when the load succeeded and its message contains the posting page
                // URL.
                AliBaBaManagement.AliBaBaLog(string.Format("阿里巴巴产品重新发布:{0},开始AliBaBaProductSubmitter", ProductId));
                // TraceTransform(false) gives a pair: Item1 tells whether to go on, and Item2 is
                // the control handed to the submitter.
                var poster = AliBaBaManagement.TraceTransform(false);
                if (poster.Item1)
                {
                    var submiter = new AliBaBaProductSubmitter(ProductId);
                    submiter.OnAliBaBaProductSubmitEvent += OnAliBaBaProductSubmitted; ;
                    submiter.BeginSubmit(poster.Item2);
                }
                else
                {
                    // The value of Context.Net.TimeOut is appended to the failure message.
                    SendAliBaBaProductRepostEvent("产品发布失败,操作超时,请确保你有足够的信用度进行产品发布!"+Context.Net.TimeOut, null);
                }
                AliBaBaManagement.AliBaBaLog(string.Format("阿里巴巴产品重新发布:{0},结束AliBaBaProductSubmitter", ProductId));
            }
            else
            {
                // A load that landed elsewhere ends the repost too, or its caller waits for ever.
                SendAliBaBaProductRepostEvent("产品重新发布失败,没有打开产品发布页面:" + e.Message, null);
            }
        }

        /// <summary>
        /// 产品提交事件处理：用于检查是否提交成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAliBaBaProductSubmitted(object sender, AliBaBaProductSubmitEventArgs e)
        {
            // Submitter results, success or failure, are relayed unchanged as the repost result,
            // tagged with this ProductId.
            var args = new AliBaBaProductRepostEentArgs(e.IeControl) { Message = e.Message, Error = e.Error,ProductId = ProductId };
            args.Send(OnAliBaBaProductRepostEvent);
        }
    }
}
