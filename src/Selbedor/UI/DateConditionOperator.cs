using System.Collections;

namespace SelbeDor.UI
{
    /// <summary>
    /// How a date is compared with the condition's dates.
    /// </summary>
    public enum CompareOperator
    {
        Between,
        Eq,
        LtE,
        GtE,
        NotEq,
    }

    public partial class DateCondition
    {
        /// <summary>
        /// Each operator's text in the list, and each text's operator.
        /// </summary>
        private static readonly Hashtable converter = new Hashtable
        {
            { CompareOperator.Between, "介于" }, { "介于", CompareOperator.Between },
            { CompareOperator.Eq, "等于" }, { "等于", CompareOperator.Eq },
            { CompareOperator.LtE, "小于等于" }, { "小于等于", CompareOperator.LtE },
            { CompareOperator.GtE, "大于等于" }, { "大于等于", CompareOperator.GtE },
            { CompareOperator.NotEq, "不等于" }, { "不等于", CompareOperator.NotEq },
        };
    }
}
