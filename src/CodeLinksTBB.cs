/*
 * Maps each row of dbo.CodeLinksTB, which pairs an inventory type with a brand, to an object that
 * LINQ to SQL can query and insert. Each setter returns at once when the value is unchanged.
 * Otherwise it raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property name, so a DataContext tracking the object can keep the old value before the write.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace eCommLib
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CodeLinksTB")]
	public class CodeLinksTBB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves every property and every object, so the changing event names no
		/// property and says only that the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _InventoryType;
		
		private string _InventoryBrand;
		
		private int _ID;
		
		public CodeLinksTBB()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryType", DbType="NVarChar(100)")]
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
					this.SendPropertyChanging();
					this._InventoryType = value;
					this.SendPropertyChanged("InventoryType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryBrand", DbType="NVarChar(100)")]
		public string InventoryBrand
		{
			get
			{
				return this._InventoryBrand;
			}
			set
			{
				if ((this._InventoryBrand != value))
				{
					this.SendPropertyChanging();
					this._InventoryBrand = value;
					this.SendPropertyChanged("InventoryBrand");
				}
			}
		}
		
		/// <summary>
		/// The database assigns this identity key, and AutoSync.OnInsert reads it back into _ID
		/// after the insert, so clsBranchInfo.UpdateInvGTB creates links without setting it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    }
}
