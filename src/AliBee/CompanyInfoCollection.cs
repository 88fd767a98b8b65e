using System.Collections.Generic;

namespace AliBee
{
    /// <summary>
    /// Named list of company records; adds no members to List.
    /// </summary>
    public class CompanyInfoCollection : List<CompanyInfo>
    {
    }
}
