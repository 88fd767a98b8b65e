// Stand-in for System.VPNDial, the RAS dial-up library that the update client dials with; these
// machines have no dial-up device: there are no entries to dial and none is ever connected.
namespace System.VPNDial
{
    public class RasEntry
    {
        /// <summary>
        /// Opens the phone-book entries that are not connected; returns how many there are.
        /// </summary>
        public int OpenUnConnectedEntries()
        {
            return 0;
        }

        public void Dial(string userName, string password)
        {
        }

        public bool IsConnected()
        {
            return false;
        }

        public void HangUp()
        {
        }
    }
}
