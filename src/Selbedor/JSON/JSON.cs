using Newtonsoft.Json;

namespace SelbeDor.JSON
{
    public static class JSON
    {
        /// <summary>
        /// Uses Json.NET's default settings; null gives the text "null".
        /// </summary>
        public static string ObjToString(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
