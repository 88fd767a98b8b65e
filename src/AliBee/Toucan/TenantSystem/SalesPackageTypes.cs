using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace AliBee.Toucan.TenantSystem
{
    [Serializable]
    [XmlType(Namespace = "http://ts.service.example/usersrv")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    public enum SalesPackagePriceSpanType
    {
        Day,
        Week,
        Month,
        Piece,
    }

    [Serializable]
    [XmlType(Namespace = "http://ts.service.example/usersrv")]
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    public enum SalesPackageState
    {
        ClosedTest,
        Opened,
        Closed,
    }
}
