/*
 * Sets wizard buttons' text, enablement and visibility by index; one event reports clicks.
 */
using SelbeDor;

namespace AliBee
{
    /// <summary>
    /// 向导按钮面板接口
    /// </summary>
    public interface IWizardButtonPanel
    {
        void SetButtonState(int index, string text, bool enable, bool visiable);

        event MethodInvokerIntHandle ButtonClick;
    }
}
