using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SqlTypes;
using X.CommLib.Val;
using System.Runtime.CompilerServices;
using X.Log;

namespace X.CommLib.Lib
{
}
