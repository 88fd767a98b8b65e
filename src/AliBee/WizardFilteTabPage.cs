/*
 * A wizard page for the search filter: a box that limits the search to trust members, and a city
 * field.
 */
using AliBee.Properties;
using System.Windows.Forms;

namespace AliBee
{
    internal class WizardFilteTabPage : WizardTabPage
    {
        /// <summary>
        /// 只搜诚信通会员
        /// </summary>
        internal CheckBox TrustOnly;

        /// <summary>
        /// 所在城市
        /// </summary>
        internal TextBox City;

        /// <summary>
        /// The filter step: trust members only, and a city.
        /// </summary>
        public override void Initialize()
        {
            // TrustOnly doubles as the built flag, so the controls are made once and later calls
            // return at once.
            if (TrustOnly != null)
                return;
            Text = "筛选";
            TrustOnly = new CheckBox { Text = "只搜诚信通会员", Location = new System.Drawing.Point(12, 12), AutoSize = true };
            City = new TextBox { Location = new System.Drawing.Point(90, 40), Width = 160 };
            // The 城市 label isn't kept in a field.
            Controls.AddRange(new Control[] { TrustOnly, new Label { Text = "城市：", Location = new System.Drawing.Point(12, 43), AutoSize = true }, City });
        }
    }
}
