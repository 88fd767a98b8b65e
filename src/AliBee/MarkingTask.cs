using System;
using System.Collections.Generic;

namespace AliBee
{
    /// <summary>
    /// 营销任务，每个任务有自己的任务表
    /// </summary>
    public class MarkingTask
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime OpTime { get; set; }
        public int Count { get; set; }
        public int DoneCount { get; set; }
        public string FilteCondition { get; set; }
        public int LastIndexMassWW { get; set; }
        public int LastIndexMassSMS { get; set; }
        public int LastIndexMassPM { get; set; }
        public int LastIndexMassEM { get; set; }

        /// <summary>
        /// 任务表名
        /// </summary>
        public string MissionTableName
        {
            // The shared prefix followed by the Id, so Id 7 gives the prefix plus "7"; Id must be
            // set before reading.
            get { return CompanyDatabase.MissionTableName + Id; }
        }
    }

    public class MarkingTaskCollection : List<MarkingTask>
    {
    }

    /// <summary>
    /// 一家公司在任务表中的营销记录，每个渠道一组
    /// </summary>
    public class MarkingRecord
    {
        /// <summary>
        /// Each channel starts with an empty list, so readers need no null check unless a setter
        /// assigns null.
        /// </summary>
        public MarkingProcessCollection WangWang { get; set; } = new MarkingProcessCollection();
        public MarkingProcessCollection Sms { get; set; } = new MarkingProcessCollection();
        public MarkingProcessCollection Pm { get; set; } = new MarkingProcessCollection();
        public MarkingProcessCollection Email { get; set; } = new MarkingProcessCollection();
    }
}
