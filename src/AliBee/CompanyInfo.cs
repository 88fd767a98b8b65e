namespace AliBee
{
    /// <summary>
    /// 公司信息：一家公司、它的联系人和它在各渠道的营销记录
    /// </summary>
    public class CompanyInfo
    {
        public string Id { get; set; }
        public string CompanyName { get; set; }
        public string MainBusiness { get; set; }
        public string Contactor { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string WangWanrNo { get; set; }
        public string AlibabaUrl { get; set; }
        public string BrandName { get; set; }
        public string CertificationSystem { get; set; }
        public string EmployeesNum { get; set; }
        public string LegalPerson { get; set; }
        public string CompanyAddress { get; set; }
        public string BusinessPattern { get; set; }
        public string Gender { get; set; }
        public string Funding { get; set; }
        public string Position { get; set; }
        /// <summary>
        /// Set from the contactor's Type when a query reads the company.
        /// </summary>
        public ClubNumberType TargetType { get; set; }
        public WebTargetType WebTargetType { get; set; }

        /// <summary>
        /// 阿里旺旺营销记录
        /// </summary>
        public MarkingProcessCollection MarkingProcesses { get; set; } = new MarkingProcessCollection();
        /// <summary>
        /// Records of task SMS sends; the task's SMS run adds one per company it reaches.
        /// </summary>
        public MarkingProcessCollection SmsMarkingProcesses { get; set; } = new MarkingProcessCollection();
        /// <summary>
        /// 邮箱营销记录
        /// </summary>
        public MarkingProcessCollection MailMarkingProcesses { get; set; } = new MarkingProcessCollection();
        /// <summary>
        /// 商务通营销记录
        /// </summary>
        public MarkingProcessCollection EmMarkingProcesses { get; set; } = new MarkingProcessCollection();
    }

    /// <summary>
    /// 供应黑名单中的公司
    /// </summary>
    public class GongYingBlackListCompanyInfo : CompanyInfo
    {
    }

    public enum WebTargetType
    {
        Normal,
        /// <summary>
        /// Not written by the query path shown here, which leaves it at Normal.
        /// </summary>
        GongYingPreMium,
    }
}
