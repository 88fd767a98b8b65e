// Stand-in for ADOX (Microsoft ADO Extensions, msadox.dll), which needs the Jet engine that these
// machines lack: a catalog that knows no procedures and can create no Access database.
using System;
using System.Collections.Generic;

namespace ADOX
{
    public class Catalog
    {
        public IEnumerable<object> Procedures
        {
            get { return new object[0]; }
        }

        public object Create(string connectionString)
        {
            throw new NotSupportedException("No Jet/ACE engine on this machine: " + connectionString);
        }
    }
}
