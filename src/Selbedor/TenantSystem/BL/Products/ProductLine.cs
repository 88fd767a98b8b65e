using System.Collections.Generic;
using System.Linq;

namespace Selbedor.TenantSystem.BL.Products
{
	/// <summary>
	/// 产品线
	/// </summary>
	public class ProductLine
	{
		#region 字段

		/// <summary>
		/// 当前产品线下的所有产品
		/// </summary>
		private readonly List<Product> _products = new List<Product>();

		/// <summary>
		/// 产品线编号
		/// </summary>
		private int _id;

		/// <summary>
		/// 产品线名称
		/// </summary>
		private string _name;

		/// <summary>
		/// 产品线标题
		/// </summary>
		private string _title;

		/// <summary>
		/// 备注
		/// </summary>
		private string _memo;
		#endregion

		#region 属性
		#region public property

		/// <summary>
		/// 产品线编号
		/// </summary>
		public int Id
		{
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
		/// 产品线名称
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
		/// 产品线标题
		/// </summary>
		public string Title
		{
			get
			{
				return _title;
			}

			set
			{
				_title = value;
			}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string Memo
		{
			get
			{
				return _memo;
			}

			set
			{
				_memo = value;
			}
		}

		/// <summary>
		/// 当前产品线下的所有产品
		/// </summary>
		public Selbedor.TenantSystem.BL.Products.Product[] Products
		{
			get
			{
				// Each call returns a new array. Changing that array does not change this line,
				// but the Product objects in it are shared, not copied.
				return _products.ToArray();
			}

			set
			{
				// The setter replaces the whole list. Null clears it instead of throwing, so
				// assigning null leaves ProductCount at 0.
				_products.Clear();
				if (value != null)
				{
					// AddRange copies the elements, so later changes to the passed array do not
					// reach this line. Null entries inside the array are kept.
					_products.AddRange(value);
				}
			}
		}
		#endregion
		#endregion

		#region 构造函数

		/// <summary>
		/// 不带数据的默认构造函数
		/// </summary>
		public ProductLine()
		{

		}
		/// <summary>
		/// 带数据参数的构造函数
		/// </summary>
		/// <param name="id">产品线ID</param>
		/// <param name="name">产品线名称</param>
		/// <param name="title">产品线标题</param>
		/// <param name="memo">备注</param>
		/// <param name="products">产品线对应的产品集合</param>
		public ProductLine(int id, string name, string title, string memo, IEnumerable<Product> products)
		{
			_id = id;
			_name = name;
			_title = title;
			_memo = memo;
			if (products != null)
			{
				_products.AddRange(products);
			}
		}
		#endregion

		#region 公共方法

		/// <summary>
		/// 添加产品
		/// </summary>
		public void AddProduct(Product product)
		{
			// No null or duplicate check. Adding the same product twice stores it twice and raises
			// ProductCount by 2.
			_products.Add(product);
		}

		#endregion
		/// <summary>
		/// 返回产品个数
		/// </summary>
		public int ProductCount
		{
			get
			{
				// Reads the list count directly, without the array copy that Products makes.
				return _products.Count;
			}
		}
	}
}
