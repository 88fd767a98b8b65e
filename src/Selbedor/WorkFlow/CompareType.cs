/*
 * Comparison kinds: less than, equal, greater than, between, not equal.
 */
namespace SelbeDor.WorkFlow
{
   public enum CompareType
    {
        None,
        LessThan, // <
        Equal,//==
        MoreThan,//>
        Between,// 0 < x < 1
        Not   //!=
    }
}
