// Stand-in for ADOX (Microsoft ADO Extensions, msadox.dll), which needs the Jet engine that these
// machines lack: a catalog that can create no Access database.
using System;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string connectionString)
        {
            throw new NotSupportedException("No Jet/ACE engine on this machine: " + connectionString);
        }
    }
}
