/*
 * A repeat interval stored as a unit and a count. CalculateNext adds the resulting TimeSpan to a
 * given time, and a display label can be looked up for each unit.
 */
using System;

namespace SelbeDor.WorkFlow.Schedule
{
	public class RepeatUnit
	{
		private RepeatUnit.UnitType _repeatType;

		private int _repeatNumber;

		public RepeatUnit.UnitType RepeatType
		{
			get
			{
				return this._repeatType;
			}
			set
			{
				this._repeatType = value;
			}
		}

		public int RepeatNumber
		{
			get
			{
				return this._repeatNumber;
			}
			set
			{
				this._repeatNumber = value;
			}
		}

		public RepeatUnit()
		{
			// Defaults to every 10 seconds.
			this._repeatType = RepeatUnit.UnitType.Second;
			this._repeatNumber = 10;
		}

		public RepeatUnit(RepeatUnit.UnitType type, int number)
		{
			this._repeatType = type;
			this._repeatNumber = number;
		}

		public DateTime CalculateNext(DateTime bt)
		{
			return bt.Add(RepeatUnit.ConvertUnitType(this._repeatType, this._repeatNumber));
		}

		public static TimeSpan ConvertUnitType(RepeatUnit.UnitType repeatType, int number)
		{
			TimeSpan result;
			switch (repeatType)
			{
			case RepeatUnit.UnitType.Second:
				// TimeSpan carries overflow into larger units, so Minute with 90 gives 1 hour 30
				// minutes, and a negative number gives a negative span.
				result = new TimeSpan(0, 0, 1 * number);
				break;
			case RepeatUnit.UnitType.Minute:
				result = new TimeSpan(0, 1 * number, 0);
				break;
			case RepeatUnit.UnitType.Hour:
				result = new TimeSpan(1 * number, 0, 0);
				break;
			case RepeatUnit.UnitType.Day:
				result = new TimeSpan(1 * number, 0, 0, 0);
				break;
			default:
				// A value outside the enum falls back to one day and ignores number.
				result = new TimeSpan(1, 0, 0, 0);
				break;
			}
			return result;
		}

		public static string GetUnitTypeDescription(RepeatUnit.UnitType type)
		{
			string result;
			// Minute, Hour and Day get Chinese labels. Second, like any unlisted value, gets the
			// empty string.
			switch (type)
			{
			case RepeatUnit.UnitType.Minute:
				result = "分钟";
				break;
			case RepeatUnit.UnitType.Hour:
				result = "小时";
				break;
			case RepeatUnit.UnitType.Day:
				result = "天";
				break;
			default:
				result = "";
				break;
			}
			return result;
		}

		public enum UnitType
		{
			Second,
			Minute,
			Hour,
			Day
		}
	}
}
