using System;
using System.Windows.Forms;

namespace SelbeDor.UI
{
    public class AutoScrollListView : ListView
    {
        private int _maxItemCount;

        public AutoScrollListView()
        {
            _maxItemCount = 500;  //默认上限
        }
        public int MaxItemCount
        {
            get { return _maxItemCount; }
            set { _maxItemCount = value; }
        }
        /// <summary>
        /// 在尾部追加最新消息,避免频繁滚屏
        /// </summary>
        /// <param name="item"></param>
        public void AddEx(ListViewItem item)
        {
            // Controls may only be touched on the thread that created them; Invoke blocks the
            // caller until the add finishes.
            if(!this.InvokeRequired)    //避免跨线程操作
                this.AddExSafe(item);
            else
                this.Invoke(new MethodInvoker(() =>
                { this.AddExSafe(item); }));
        }
        public void AddExSafe(ListViewItem item)
        {
            if (item == null)
                return;
            // Evicts the oldest entries first, so after the add Count is at most MaxItemCount: 500
            // by default.
            while (Items.Count >= MaxItemCount)
                RemoveOverFlowItem();
            Items.Add(item);
            // Rows between the first visible row and the end. Auto-scroll happens only when the
            // view is near the bottom, so a user scrolled far up is not pulled down. With
            // TopItem.Index 480 and Count 500, count is 20 and the view scrolls.
            // TopItem is there only in the Details and List views, once the control is shown.
            ListViewItem topItem = (View == View.Details || View == View.List) && IsHandleCreated ? this.TopItem : null;
            int count = topItem == null ? 0 : this.Items.Count - topItem.Index;
            if (count < 30)
                EnsureVisible(this.Items.Count - 1);
        }

        /// <summary>
        /// 去除溢出的元素
        /// </summary>
        protected virtual void RemoveOverFlowItem()
        {
            if (Items.Count > 0)
            {
                Items.RemoveAt(0);
            }
        }
    }
}
