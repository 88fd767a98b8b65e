/*
 * Picks which cache to delete: cached files or cookies.
 */
namespace SelbeDor
{
   public enum DEL_CACHE_TYPE
    {
        File ,
        Cookie,
    }
}
