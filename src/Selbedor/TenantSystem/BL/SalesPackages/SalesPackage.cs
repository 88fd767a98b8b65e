/*
 * Extends SmallSalesPackage, which receives id, name, description and state, with a list of
 * products and a list of prices. The package owns both lists: the array properties return copies,
 * their setters replace the whole list, and the Add and Remove methods change it in place,
 * matching by Id on removal.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selbedor.TenantSystem.BL.SalesPackages
{
	/// <summary>
	/// 销售套餐
	/// </summary>
	public class SalesPackage : SmallSalesPackage
	{
		#region Fields

		/// <summary>
		/// 销售套餐的产品列表
		/// </summary>
		private readonly List<Selbedor.TenantSystem.BL.Products.Product> _products = new List<Selbedor.TenantSystem.BL.Products.Product>();

		/// <summary>
		/// 销售套餐的价格列表
		/// </summary>
		private readonly List<SalesPackagePrice> _prices = new List<SalesPackagePrice>();
		#endregion

		#region Properties
		/// <summary>
		/// 销售套餐的产品列表
		/// </summary>
		public Selbedor.TenantSystem.BL.Products.Product[] Products
		{
			get
			{
				// ToArray makes a copy, so editing the returned array leaves the package
				// unchanged.
				return _products.ToArray();
			}

			set
			{
				// Clearing first makes the setter replace rather than append; assigning null
				// leaves the list empty.
				_products.Clear();
				if (value != null)
				{
					_products.AddRange(value);
				}
			}
		}

		/// <summary>
		/// 销售套餐的价格列表
		/// </summary>
		public SalesPackagePrice[] Prices
		{
			get
			{
				return _prices.ToArray();
			}

			set
			{
				_prices.Clear();
				if (value != null)
				{
					_prices.AddRange(value);
				}
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// 添加价格
		/// </summary>
		public void AddSalesPackagePrice(SalesPackagePrice price)
		{
			_prices.Add(price);
		}

		/// <summary>
		/// 移除一个价格
		/// </summary>
		/// <param name="id">价格ID</param>
		public void RemoveSalesPackagePrice(int id)
		{
			// Removes every price with this Id, so duplicates all go at once; an Id with no match
			// changes nothing.
			_prices.RemoveAll(p => p.Id == id);
		}

		/// <summary>
		/// 添加产品
		/// </summary>
		public void AddProduct(Selbedor.TenantSystem.BL.Products.Product product)
		{
			// There is no duplicate check, so the same product can be added twice, and
			// RemoveProduct will then drop both.
			_products.Add(product);
		}

		/// <summary>
		/// 移除一个产品
		/// </summary>
		/// <param name="id">产品ID</param>
		public void RemoveProduct(int id)
		{
			_products.RemoveAll(p => p.Id == id);
		}

		#endregion

		#region 构造函数
		public SalesPackage()
		{

		}
		public SalesPackage(int id, string name, string description, SalesPackageState state, IEnumerable<Products.Product> products, IEnumerable<SalesPackagePrice> prices)
			: base(id, name, description, state)
		{
			if (products != null)
			{
				_products.AddRange(products);
			}
			if (prices != null)
			{
				_prices.AddRange(prices);
			}
		}
		#endregion
	}
}
