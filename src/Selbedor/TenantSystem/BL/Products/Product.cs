using System;

namespace Selbedor.TenantSystem.BL.Products
{
	/// <summary>
	/// 产品类
	/// </summary>
	public class Product
	{
		#region 字段
		/// <summary>
		/// 产品ID
		/// </summary>
		private int _id;

		/// <summary>
		/// 产品名称
		/// </summary>
		private string _name;

		/// <summary>
		/// 料号
		/// </summary>
		private string _number;

		/// <summary>
		/// 当前产品的日期
		/// </summary>
		private DateTime _date;

		/// <summary>
		/// 当前产品的产品线
		/// </summary>
		private int _lineId;

		/// <summary>
		/// 类别
		/// </summary>
		private string _category;

		/// <summary>
		/// 版本
		/// </summary>
		private string _version;

		/// <summary>
		/// 程序内部名称
		/// </summary>
		private string _innerName;
		#endregion

		#region 属性
		/// <summary>
		/// 产品ID
		/// </summary>
		public int Id
		{
			// Id is 0 until it is set. Nothing in this class keeps ids unique.
			get
			{
				return _id;
			}

			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// 产品名称
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}

			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// 料号
		/// <para>可能没有料号</para>
		/// </summary>
		public string Number
		{
			// The field starts as null, so code reading Number must handle null as well as empty
			// text.
			get
			{
				return _number;
			}

			set
			{
				_number = value;
			}
		}
		/// <summary>
		/// 当前产品的日期
		/// </summary>
		public DateTime Date
		{
			// DateTime is a value type, so Date is DateTime.MinValue until it is set, never null.
			get
			{
				return _date;
			}

			set
			{
				_date = value;
			}
		}
		/// <summary>
		/// 当前产品的产品线
		/// </summary>
		public int LineId
		{
			// LineId is a plain number. Nothing here checks that it names an existing ProductLine,
			// and it is not linked to the product list that ProductLine keeps.
			get
			{
				return _lineId;
			}

			set
			{
				_lineId = value;
			}
		}
		/// <summary>
		/// 类别
		/// </summary>
		public string Category
		{
			get
			{
				return _category;
			}

			set
			{
				_category = value;
			}
		}
		/// <summary>
		/// 版本
		/// </summary>
		public string Version
		{
			get
			{
				return _version;
			}

			set
			{
				_version = value;
			}
		}
		/// <summary>
		/// 程序内部名称
		/// </summary>
		public string InnerName
		{
			get
			{
				return _innerName;
			}

			set
			{
				_innerName = value;
			}
		}
		#endregion

		#region 计算属性
		/// <summary>
		/// 显示标题
		/// </summary>
		public string Title
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region 公共方法

		/// <summary>
		/// 返回当前产品的名称
		/// </summary>
		public override string ToString()
		{
			// Lists and controls that call ToString show the product name. If Name was never set,
			// this returns null.
			return Name;
		}

		#endregion

		#region 构造函数

		/// <summary>
		/// 默认的构造函数
		/// </summary>
		public Product()
		{

		}

		/// <summary>
		/// 带数据参数的构造函数
		/// </summary>
		/// <param name="id">产品ID</param>
		/// <param name="name">产品名称</param>
		/// <param name="number">料号</param>
		/// <param name="dateTime">当前产品的日期</param>
		/// <param name="lineId">当前产品的产品线</param>
		/// <param name="category">类别</param>
		/// <param name="version">版本</param>
		/// <param name="innername">内部名称</param>
		public Product(int id, string name, string number, int lineId, DateTime dateTime, string category, string version, string innername)
		{
			_id = id;
			_name = name;
			_number = number;
			_lineId = lineId;
			_date = dateTime;
			_category = category;
			_version = version;
			_innerName = innername;
		}
		#endregion
	}
}
