/*
 * A query plan's state: none, hung up, running or done.
 */
namespace AliBee
{
    public enum QueryPlanState
    {
        None,
        HangUp,
        Running,
        Done,
    }
}
