using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace X.CommLib.Lib
{
}
