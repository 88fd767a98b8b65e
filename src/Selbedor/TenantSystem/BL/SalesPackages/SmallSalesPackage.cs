/*
 * Holds a sales package's id, name, description and state, and gives display text: the name as
 * both title and string form, and the state as its enum description.
 */
namespace Selbedor.TenantSystem.BL.SalesPackages
{
	public class SmallSalesPackage
	{
		private int _id;

		private string _name;

		private string _description;

		private SalesPackageState _state;

		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public SalesPackageState State
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		public string Title
		{
			get
			{
				return this.Name;
			}
		}

		/// <summary>
		/// Worked out on each read through EnumHelper, so it is the [Description] of State, its
		/// name if it has none, or null for a value not defined in SalesPackageState.
		/// </summary>
		public string StateDesc
		{
			get
			{
				return SmallSalesPackage.GetStateDescription(this._state);
			}
		}

		public SmallSalesPackage()
		{
		}

		public SmallSalesPackage(int id, string name, string description, SalesPackageState state)
		{
			this._id = id;
			this._name = name;
			this._description = description;
			this._state = state;
		}

		/// <summary>
		/// Returns Name directly, so it is null when no name was set.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}

		private static string GetStateDescription(SalesPackageState state)
		{
			return Miscellaneous.EnumHelper.GetEnumDescription(typeof(SalesPackageState), state);
		}

	}
}
