/*
 * Turns a title, description and raw code bytes into a user code.
 */
namespace X.CommLib.AliBaBa.Commons.UserCodes
{
    public interface IUserCodeParser
    {
        string GetUserCode(string title, string desc, byte[] userCodeData);
    }
}
