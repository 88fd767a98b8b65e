/*
 * Names the guide's steps, from creating a query to starting marketing.
 */
namespace AliBee.Notices
{
    public enum GuidStep
    {
        None,
        CreateNewQuery,
        QueryEntry,
        BeginQuery,
        QueryStateNotice,
        QueryProcess,
        BeginMarket,
    }
}
