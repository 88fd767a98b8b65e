/*
 * Opens the product posting page in a browser control, fills it with one product's stored data and
 * reports the outcome through OnAliBaBaPostCompletedEvent. BeginLoad checks authorization, picks
 * the control, routes it toward the posting page, sets Tag to the product id and subscribes
 * OnEditPageLoadCompleted. That handler accepts only a completed load while Tag still holds this
 * id, replaces Tag with a marker string and, when the host differs from PostProductHost, runs
 * EditProduct. EditProduct reads the product from the database, clicks through notices, waits for
 * the attribute area, picks the category, fills the remaining fields on a background task and
 * writes the description into its editor frame. Every wait goes through the polling helper
 * WaitPageComponetLoaded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using X.CommLib.Ctrl;
using X.CommLib.Net.IeManagement;
using mshtml;

namespace X.CommLib.AliBaBa.AliBaBaEn.AliBaBaManagement
{
    class AliBaBaProductLoader
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        private readonly long _productId;
        
        /// <summary>
        /// AliBaBaProductReposter listens here to continue with the submission.
        /// </summary>
        public EventHandler<AliBaBaProductLoadEventArgs> OnAliBaBaPostCompletedEvent;

        /// <summary>
        /// 异步发送产品发布完成事件
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ieControl"></param>
        /// <param name="error"></param>
        private void AliBaBaPostCompleted(string message, IeControl ieControl, Exception error = null)
        {
            // ProductId is attached so a listener can tell which product the event is about.
            var ali = new AliBaBaProductLoadEventArgs(ieControl) { Message = message, Error = error, ProductId = _productId };
            ali.Send(OnAliBaBaPostCompletedEvent);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="productId">产品Id</param>
        public AliBaBaProductLoader(long productId)
        {
            _productId = productId;
        }

        /// <summary>
        /// 加载产品信息到产品发布页面,然后使用者通过手工提交
        /// </summary>
        /// <param name="ieControl">可以使用现有的IeControl进行加载</param>
        public void BeginLoad(IeControl ieControl = null)
        {
            // Without authorization the load ends at once. The message is sent only when a
            // listener is attached.
            if (!HasPermissions.Authenticated())
            {
                if (OnAliBaBaPostCompletedEvent != null)
                {
                    AliBaBaPostCompleted("没有授权,请重新启动程序进行授权激活",null);
                }

                return;
            }
            try
            {
                if (ieControl == null)
                {
                    ieControl = IeControl.DefaultIeControl;
                }
                else
                {
                    // A supplied control has its Tag cleared; the default control keeps its Tag
                    // until the product id is written below.
                    ieControl.Tag = null;
                }

                if (ieControl.IsDisposed)
                {
                    AliBaBaPostCompleted("产品发布失败,有其它阿里巴巴操作在使用浏览器组件!", null);
                    return;
                }

                var currentPageHost = ieControl.GetCurrentPagePath();
                Console.WriteLine(@"当前页面：" + currentPageHost);
                // On any other host the control goes to the posting list URL and this code blocks
                // until the description editor frame exists. On the posting host it goes home by
                // script instead.
                if (currentPageHost != AliBaBaPost.PostProductHost)
                {
                    ieControl.Naviagte(AliBaBaPost.PostProductListUrl);
                    // A blocking wait that throws an ApplicationException after 30 failed polls.
                    // The exception is caught below and reported as a failed load.
                    WaitPageComponetLoaded(ieControl, ie => GetProductDescriptionEditFarme(ie));
                }
                else
                {
                   ieControl.GoHomeWithJavaScript();
                }
                // Tag carries the product id so that OnEditPageLoadCompleted can tell this load
                // apart from others on a shared control.
                ieControl.Tag = _productId;
                // A javascript: URL that assigns a site-relative path, so the template page opens
                // on the site of the current page.
                ieControl.Naviagte("javascript:window.document.location.href=" + "'/product/publishTemplate.htm?groupIds='");
                // The handler checks both Tag and ReadyState, so unrelated loads that reach it are
                // ignored.
                ieControl.DocumentCompleted += OnEditPageLoadCompleted;
            }
            catch (Exception error)
            {
                AliBaBaPostCompleted(error.Message, ieControl, error);
            }
        }

        /// <summary>
        /// 获取产品描述编辑框
        /// </summary>
        /// <param name="ieControl"></param>
        /// <returns></returns>
        private static IHTMLWindow2 GetProductDescriptionEditFarme(IeControl ieControl)
        {
            // Walks the frames with a callback that stops at the first frame holding an element
            // named content-desc_iframe. The method returns whatever GetFrameWindow yields for
            // that search.
            var productDescriptionEditFarme = ieControl.GetFrameWindow(new IeControl.EnumFramesFunc((IHTMLWindow2 frame, object tag, out object result) =>
            {
                result = IeControl.GetElementByName(frame, "content-desc_iframe");
                return result != null;
            }));
            return productDescriptionEditFarme;
        }

        /// <summary>
        /// 等待页面组件加载
        /// </summary>
        /// <param name="ieControl"></param>
        /// <param name="isLoadedFunc">页面组件加载检查函数</param>
        /// <param name="waitTime">线程等待加载倍增时间</param>
        /// <returns>页面组件</returns>
        private static object WaitPageComponetLoaded(IeControl ieControl, PageComponetIsLoaded isLoadedFunc, int waitTime = 20)
        {
            // Makes up to 30 checks. After check i it sleeps waitTime*i plus twice
            // Context.FlashDelay, e.g. with waitTime 20 and FlashDelay 0 the pauses are 0, 20, 40
            // ... 580 ms, 8.7 s in all.
            for (var i = 0; i < 30; ++i)
            {
                var o = isLoadedFunc(ieControl);
                if (o != null)
                {
                    return o;
                }
                Thread.Sleep(waitTime * i + Context.FlashDelay*2);
            }

            // Reached only after all 30 checks returned null. The message carries the URL of the
            // current document.
            throw new ApplicationException("加载失败当前页面：" + ieControl.Document.Url);
        }

        /// <summary>
        /// 等待页面组件委托
        /// </summary>
        /// <param name="ieControl"></param>
        /// <returns></returns>
        private delegate object PageComponetIsLoaded(IeControl ieControl);

        /// <summary>
        /// 等待缺省产品属性信息
        /// </summary>
        /// <param name="ieControl"></param>
        private static void WaitProductAttributesLoad(IeControl ieControl)
        {
            const string attributeFrameName = "attributes_area";
            // Waits until an element with the id attributes_area exists in the top-level document.
            WaitPageComponetLoaded(ieControl, ie => ie.Document.GetElementById(attributeFrameName));
        }

        /// <summary>
        /// 展现产品描述
        /// </summary>
        /// <param name="ieControl"></param>
        private static void ShowProductDescrption(IeControl ieControl)
        {
            // Clicks the zh-cn language link of the description block first, then the
            // add-description link.
            ieControl.ExecuteCommand("#desc_text a[data-language=zh-cn]", "click");
            ieControl.ExecuteCommand("#add-desc-link a", "click");
        }

        /// <summary>
        /// 等待产品描述加载完成
        /// </summary>
        /// <param name="ieControl"></param>
        /// <returns></returns>
        private static IHTMLWindow2 WaitProductDescrptionLoad(IeControl ieControl)
        {
            // The same frame lookup that BeginLoad uses, wrapped in the polling wait and cast to
            // IHTMLWindow2.
            return (IHTMLWindow2)WaitPageComponetLoaded(ieControl, ie => GetProductDescriptionEditFarme(ie));
        }

        /// <summary>
        /// 提交产品信息到产品发布页面
        /// </summary>
        /// <param name="param"></param>
        private void EditProduct(object param)
        {
            // Runs as the Task body. param must be a Dictionary<string, object> with a long under
            // AliBaBaPost.ProductId, otherwise the casts throw inside the task. The new Dictionary
            // is a shallow copy of the state that was handed over.
            var info = new Dictionary<string, object>((Dictionary<string, object>)param);

            var productId = (long)info[AliBaBaPost.ProductId];
            AliBaBaManagement.AliBaBaLog(string.Format("提交阿里巴巴产品:{0},开始AliBaBaPost.PutProductInfoToEditPage", productId));
            AliBaBaPost.PutProductInfoToEditPage(info);
            AliBaBaManagement.AliBaBaLog(string.Format("提交阿里巴巴产品:{0},结束AliBaBaPost.PutProductInfoToEditPage", productId));
        }

        /// <summary>
        /// 编辑产品
        /// </summary>
        /// <param name="ieControl"></param>
        /// <param name="editFarme"></param>
        private void EditProduct(IeControl ieControl, IHTMLWindow2 editFarme)
        {
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始GetProductInfoFromDb", _productId));
            // productInfo is keyed by AliBaBaPost constants. It is read again below after part of
            // it has been handed to the background task.
            var productInfo = AliBaBaPost.GetProductInfoFromDb(_productId, ieControl);
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},结束GetProductInfoFromDb", _productId));
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始ExecuteCommand请摄像头闪动", _productId));
            // Clicks the title tips icon, then confirms the image-requirement notice when a button
            // with that value is present.
            ieControl.ExecuteCommand("#content-title-tips-info-icon", "click"); var floaterControl = ieControl.GetInputControlByInputValue("我已了解清楚阿里巴巴的要求并保证所有的图片都符合要求");
            if (floaterControl != null)
            {
                floaterControl.ExecuteCommand("click");
            }
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},结束ExecuteCommand请摄像头闪动", _productId));
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始WaitProductAttributesLoad", _productId));
            // Blocks until the attribute area exists. It throws after the polling limit, which
            // ends the load as failed.
            WaitProductAttributesLoad(ieControl);
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},Finished WaitProductAttributesLoad", _productId));
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始选择所属分类", _productId));
            //产品分类选择
            ieControl.ExecuteCommand("#J-menu-more-toggle", "click");
            // DBNull means no category path is stored, so the menu link is clicked and the
            // category can be picked by hand. Otherwise the stored menu path is applied.
            if (productInfo[AliBaBaPost.ClassificationMenus] == DBNull.Value)
            {
                AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始选择所属分类lnkShowPostProductMenuFailed", _productId));
                ieControl.OnlyExecuteCommand("LINK", "text", AliBaBaPost.lnkShowPostProductMenu, "onclick");
                AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},等待有效打开分类菜单", _productId));
            }
            else
            {
                ieControl.SetCategoryIdmenus(productInfo[AliBaBaPost.ClassificationMenus].ToString());
            }

            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},结束选择所属分类", _productId));
            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始更新产品剩余属性", _productId));

            // Keywords are removed first, so that key is absent from the dictionary the background
            // task receives.
            productInfo.Remove(AliBaBaPost.Keywords);
            // The remaining fields are filled on a Task that is not awaited. The code below
            // continues at once, and exceptions inside the task do not reach the caller of this
            // method.
            new Task(EditProduct, productInfo).Start();
            // Waits for the description frame, then closes the keyword dialog through the save
            // button found in that frame's document.
            var descFrame = WaitProductDescrptionLoad(ieControl);
            var btnSave = ieControl.GetInputControl(descFrame.document, "text", "keyword-modal-btn-save");
            btnSave.Click();//退出编辑关键词的窗口

            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},开始PutProductInfoToEditPage", _productId));
            // Opens the description editor, waits for its frame again and writes the content into
            // it, with null passed for the pictures.
            ShowProductDescrption(ieControl);
            descFrame = WaitProductDescrptionLoad(ieControl);
            var productContent = (string)productInfo[AliBaBaPost.ProductContent];
            string productPictures = null;

            AliBaBaPost.PutProductDescriptionToEditPage(descFrame, productContent, productPictures);

            AliBaBaManagement.AliBaBaLog(string.Format("编辑产品:{0},结束PutProductInfoToEditPage", _productId));
        }

        private void OnEditPageLoadCompleted(object sender, IeControlEventArgs e)
        {
            var ieControl = (IeControl)sender;
            const string flag = "OnEditPageLoadCompleted";

            // Accepts a load only while Tag is a long equal to this product id and the browser
            // reports Complete. Otherwise the handler stays subscribed for the next load.
            if (ieControl.Tag is long && (long) ieControl.Tag == _productId && e.WebBrowser.ReadyState == @"Complete")
            {
                ieControl.DocumentCompleted -= OnEditPageLoadCompleted;

                var host = ieControl.GetCurrentPagePath();
                // Replacing Tag with a string means a repeated load no longer passes the id check.
                ieControl.Tag = flag;//发布产品的函数调用此标签调用IeControl

                // Editing runs only when the host differs from PostProductHost. On that host the
                // load is reported as a success without any editing.
                if (host != AliBaBaPost.PostProductHost)
                {
                    try
                    {
                        EditProduct(ieControl, null);
                    }
                    catch (Exception error)
                    {
                        // The load ends with the editing's error, as BeginLoad reports its own.
                        AliBaBaPostCompleted(error.Message, ieControl, error);
                        return;
                    }
                    // The success message embeds the host. AliBaBaProductReposter checks this
                    // message for AliBaBaPost.PostProductPageUrl.
                    AliBaBaPostCompleted("产品加载成功(" + host + ")！", ieControl);
                }
                else
                {
                    AliBaBaPostCompleted("产品发布加载成功(" + host + ")！", ieControl);
                }
            }

        }
    }
}
