using System.Windows.Forms;

namespace AliBee
{
    /// <summary>
    /// 向导页: a step of the query wizard, which fills it when the wizard shows it.
    /// </summary>
    internal class WizardTabPage : TabPage
    {
        public virtual void Initialize()
        {
        }
    }
}
