/*
 * Maps rows of the dbo.Inventory table for LINQ to SQL reads against a branch database. The
 * columns are part number, description, barcode, quantities and prices, the group, type and
 * category codes, and the MasterAction flag with its date. Unlike CodeLinksTBB, it raises no
 * change events, and each setter only stores a value that differs from the current one.
 * UpdateInvGTB in clsBranchInfo writes the group, type and category columns, sets MasterAction to
 * 1 and sets LastActionDate to the server time through a raw UPDATE rather than through this
 * class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace eCommLib
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Inventory")]
	public class InventoryBranch
	{
		
		/// <summary>
		/// No member carries IsPrimaryKey, so LINQ to SQL can read rows through this class but will
		/// not submit updates or deletes for them.
		/// </summary>
		private string _PartNumber;
		
		private string _Description;
		
		private string _Barcode;
		
		/// <summary>
		/// Float columns that allow NULL map to Nullable&lt;double&gt;, where null means the row
		/// holds no value, as distinct from 0. The != in the setter is lifted, so null against 5.0
		/// counts as a change and null against null does not.
		/// </summary>
		private System.Nullable<double> _OnHandQty;
		
		private System.Nullable<double> _UnitPrice;

        private System.Nullable<double> _LastReceivedCost;

        private string _InventoryGroup;
		
		private string _InventoryType;
		
		/// <summary>
		/// Holds what clsBranchInfo.UpdateInvGTB receives as brand, the same value that
		/// CodeLinksTBB stores as InventoryBrand.
		/// </summary>
		private string _InventoryCategory;

        /// <summary>
        /// MasterAction and LastActionDate are NOT NULL columns, so they map to a non-nullable bool
        /// and DateTime, and a new instance starts with false and DateTime.MinValue.
        /// </summary>
        private bool _MasterAction;

        private System.DateTime _LastActionDate;

		public InventoryBranch()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(30)")]
		public string PartNumber
		{
			get
			{
				return this._PartNumber;
			}
			set
			{
				if ((this._PartNumber != value))
				{
					this._PartNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this._Description = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NVarChar(30)")]
		public string Barcode
		{
			get
			{
				return this._Barcode;
			}
			set
			{
				if ((this._Barcode != value))
				{
					this._Barcode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandQty", DbType="Float")]
		public System.Nullable<double> OnHandQty
		{
			get
			{
				return this._OnHandQty;
			}
			set
			{
				if ((this._OnHandQty != value))
				{
					this._OnHandQty = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitPrice", DbType="Float")]
		public System.Nullable<double> UnitPrice
		{
			get
			{
				return this._UnitPrice;
			}
			set
			{
				if ((this._UnitPrice != value))
				{
					this._UnitPrice = value;
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastReceivedCost", DbType="Float")]
		public System.Nullable<double> LastReceivedCost
		{
			get
			{
				return this._LastReceivedCost;
			}
			set
			{
				if ((this._LastReceivedCost != value))
				{
					this._LastReceivedCost = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryGroup", DbType="NVarChar(30)")]
		public string InventoryGroup
		{
			get
			{
				return this._InventoryGroup;
			}
			set
			{
				if ((this._InventoryGroup != value))
				{
					this._InventoryGroup = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryType", DbType="NVarChar(50)")]
		public string InventoryType
		{
			get
			{
				return this._InventoryType;
			}
			set
			{
				if ((this._InventoryType != value))
				{
					this._InventoryType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryCategory", DbType="NVarChar(50)")]
		public string InventoryCategory
		{
			get
			{
				return this._InventoryCategory;
			}
			set
			{
				if ((this._InventoryCategory != value))
				{
					this._InventoryCategory = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MasterAction", DbType="Bit NOT NULL")]
		public bool MasterAction
		{
			get
			{
				return this._MasterAction;
			}
			set
			{
				if ((this._MasterAction != value))
				{
					this._MasterAction = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActionDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastActionDate
		{
			get
			{
				return this._LastActionDate;
			}
			set
			{
				if ((this._LastActionDate != value))
				{
					this._LastActionDate = value;
				}
			}
		}
    }
}
