using AliBee.Properties;
using System.Windows.Forms;

namespace AliBee
{
    /// <summary>
    /// Initialize does not call base.Initialize, so none of the base setup runs for this page.
    /// </summary>
    internal class WizardFilteTabPage : WizardTabPage
    {
        public override void Initialize()
        {
        }
    }
}
