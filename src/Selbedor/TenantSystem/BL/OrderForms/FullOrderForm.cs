using System;
using Selbedor.TenantSystem.BL.SalesPackages;

namespace Selbedor.TenantSystem.BL.OrderForms
{
	/// <summary>
	/// 完整订单. 包含更多更详细的信息,一般不用于数据传输.
	/// </summary>
	public class FullOrderForm : OrderForm
	{
		#region 字段

		/// <summary>
		/// 购买人姓名
		/// </summary>
		private string _userName;

		/// <summary>
		/// 套餐名称
		/// </summary>
		private string _packageName;

		/// <summary>
		/// 套餐价格
		/// </summary>
		private SalesPackagePrice _packagePrice;
		#endregion

		#region 属性

		/// <summary>
		/// 购买人姓名
		/// </summary>
		public string UserName
		{
			// Buyer name, package name and package price add to the order data held by OrderForm.
			// They are read and written only through these properties.
			get
			{
				return _userName;
			}

			set
			{
				// Stored without any check, so a null or empty name is kept as given.
				_userName = value;
			}
		}

		/// <summary>
		/// 套餐名称
		/// </summary>
		public string PackageName
		{
			get
			{
				return _packageName;
			}

			set
			{
				_packageName = value;
			}
		}

		/// <summary>
		/// 套餐价格
		/// </summary>
		public SalesPackagePrice PackagePrice
		{
			// The setter keeps the SalesPackagePrice reference it is given, not a copy. Later
			// changes to that instance show up through this order. Null is accepted.
			get
			{
				return _packagePrice;
			}

			set
			{
				_packagePrice = value;
			}
		}

		/// <summary>
		/// 可发送条数: the pieces that the order bought
		/// </summary>
		public int CanSendCount
		{
			get { return Packagecount; }
		}

		/// <summary>
		/// 已发送条数: the pieces used so far
		/// </summary>
		public int HasSendCount
		{
			get { return UsedPiece; }
		}
		#endregion

		#region 构造函数

		/// <summary>
		/// 无参构造函数.不建议使用
		/// </summary>
		public FullOrderForm()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="id">订单编号</param>
		/// <param name="userid">用户ID</param>
		/// <param name="userName">用户名称</param>
		/// <param name="packageid">套餐ID</param>
		/// <param name="packageName">套餐名称</param>
		/// <param name="packagecount">套餐数量</param>
		/// <param name="packagePrice">套餐价格</param>
		/// <param name="priceid">套餐价格ID</param>
		/// <param name="pricememo">套餐价格说明</param>
		/// <param name="saleprice">卖出价格(以分为单位)</param>
		/// <param name="settlementprice">结算价格</param>
		/// <param name="createDate">创建日期</param>
		/// <param name="effectivedate">启用日期</param>
		/// <param name="expirydate">到期日期</param>
		/// <param name="usedPiece">消费订阅数量</param>
		/// <param name="isValid">当前是否有效</param>
		/// <param name="ordermemo">订单说明</param>
		public FullOrderForm(int id, string userid, string userName, int packageid, string packageName, int packagecount,
			SalesPackagePrice packagePrice, int priceid, string pricememo, int saleprice, int settlementprice,
			DateTime createDate, DateTime effectivedate, DateTime trialexpirydate, DateTime expirydate, int usedPiece, bool isValid, string ordermemo)
			: base(id, userid, packageid, packagecount, priceid, pricememo, saleprice, settlementprice, createDate, effectivedate, trialexpirydate, expirydate, usedPiece, isValid, ordermemo)
		{
			_userName = userName;
			_packageName = packageName;
			_packagePrice = packagePrice;
		}
		#endregion
	}
}
