/*
 * Pairs a CompareType with the text shown for it. ToString returns that text, so a list or combo
 * box holding these objects displays DisplayName.
 */
namespace SelbeDor.WorkFlow
{ 
    /// <summary>
    /// 比较类型
    /// Rule_Filter_CompareType
    /// </summary>
    public class CompareOperator
    {
        private CompareType _type;
        public CompareType CompareTypeType
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public CompareOperator()
        { }
        public CompareOperator(CompareType type, string displayName)
        {
            CompareTypeType = type;
            DisplayName = displayName;
        }
        /// <summary>
        /// Returns null when the parameterless constructor was used and DisplayName was never set.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
