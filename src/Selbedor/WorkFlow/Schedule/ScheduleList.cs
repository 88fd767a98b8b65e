/*
 * A list of schedules kept in CompareDateTime order as items are added one at a time through Add
 * or AddRange.
 */
using System.Collections.Generic;

namespace SelbeDor.WorkFlow.Schedule
{
	public class ScheduleList : List<ISchedule>
	{
		/// <summary>
		/// This Add hides List.Add, so only calls made through a ScheduleList reference keep the
		/// order.
		/// </summary>
		public void Add(ISchedule schedule)
		{
			base.Insert(this.FindPosition(schedule), schedule);
		}

		public void AddRange(ScheduleList scGroup)
		{
			foreach (ISchedule schedule in scGroup)
			{
				this.Add(schedule);
			}
		}

		public virtual int FindPosition(ISchedule schedule)
		{
			int position = base.Count;
			// Walks back from the end while the new schedule's CompareDateTime against the item
			// before the position returns 0 or less. For items comparing as 1, 3 and 5 and a new
			// 3, it passes 5 and 3, stops at 1, and inserts at index 1, ahead of the equal item.
			while (position > 0 && this.IsAfterExpectSchedule(schedule, base[position - 1]))
			{
				position--;
			}
			return position;
		}

		public bool IsAfterExpectSchedule(ISchedule expectValue, ISchedule actualValue)
		{
			return expectValue.CompareDateTime(actualValue) <= 0;
		}
	}
}
