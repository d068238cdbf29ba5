/*
 * Maps one row of dbo.BranchInventory to an object for LINQ to SQL, holding per-branch stock
 * quantities, prices, dates and flags for an item code. Each column setter takes the same path:
 * compare with the stored value, raise PropertyChanging, write the field, then raise
 * PropertyChanged with the property name, so a change tracker listening to these events learns of
 * each real change. The foreign keys BranchID and ItemCode are kept in step with the
 * BranchConnection and Inventory references. The alias collection links back to this row through
 * attach and detach callbacks. Once a reference is loaded or assigned, its key can change only by
 * assigning the reference again.
 */
namespace eCommLib
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BranchInventory")]
	public class BranchInventory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves every object and every change, because the changing event carries an
		/// empty property name and needs no per-call allocation.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _BranchID;
		
		private string _ItemCode;
		
		private string _Barcode;
		
		private double _LRCost;
		
		private double _Selling;
		
		private double _WebPrice;
		
		private double _OnOrderQty;
		
		private double _OnHandQty;
		
		private double _ReOrderQty;
		
		private bool _Discountinued;
		
		private System.DateTime _CreateDate;
		
		private System.DateTime _LastActionDate;
		
		private System.DateTime _LastReceivedDate;
		
		private System.DateTime _LastSellingDate;
		
		private System.DateTime _SpecialPriceFromDate;
		
		private System.DateTime _SpecialPriceToDate;
		
		private double _SpecialPrice;
		
		private bool _Clearance;
		
		private bool _IsAlias;
		
		private bool _Expired;
		
		private double _ConsOnHandQty;
		
		/// <summary>
		/// Child alias rows whose BranchID and ItemCode pair matches this row's pair.
		/// </summary>
		private EntitySet<BranchInventoryAlia> _BranchInventoryAlias;
		
		private EntityRef<Inventory> _Inventory;
		
		private EntityRef<BranchConnection> _BranchConnection;

		public BranchInventory()
		{
			// Adding a child to this set runs attach_BranchInventoryAlias, and removing one runs
			// detach_BranchInventoryAlias; both set or clear the child's back-reference. The set
			// must exist before any alias is loaded or added, which is why it is built here.
			this._BranchInventoryAlias = new EntitySet<BranchInventoryAlia>(new Action<BranchInventoryAlia>(this.attach_BranchInventoryAlias), new Action<BranchInventoryAlia>(this.detach_BranchInventoryAlias));
			// A default EntityRef is neither loaded nor assigned, which is what lets BranchID and
			// ItemCode be set directly on a new object.
			this._Inventory = default(EntityRef<Inventory>);
			this._BranchConnection = default(EntityRef<BranchConnection>);
		}
		
		/// <summary>
		/// The primary key is filled by the database: AutoSync.OnInsert reads the generated value
		/// back into _ID after an insert, so a new object holds 0 until then.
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
				// Events fire only when the value differs, so assigning the current ID again
				// raises nothing.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", DbType="Int NOT NULL")]
		public int BranchID
		{
			get
			{
				return this._BranchID;
			}
			set
			{
				if ((this._BranchID != value))
				{
					// Once BranchConnection is loaded or assigned, BranchID mirrors that entity's
					// ID, so a direct change would make the two disagree; the setter throws
					// ForeignKeyReferenceAlreadyHasValueException instead. To move the row to
					// another branch, assign BranchConnection.
					if (this._BranchConnection.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemCode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ItemCode
		{
			get
			{
				return this._ItemCode;
			}
			set
			{
				if ((this._ItemCode != value))
				{
					// The same rule applies to Inventory: while that reference is loaded or
					// assigned, ItemCode changes only by assigning a different Inventory.
					if (this._Inventory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemCode = value;
					this.SendPropertyChanged("ItemCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Barcode = value;
					this.SendPropertyChanged("Barcode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LRCost", DbType="Float NOT NULL")]
		public double LRCost
		{
			get
			{
				return this._LRCost;
			}
			set
			{
				// The double != operator treats NaN as unequal to itself, so storing NaN over NaN
				// still raises both events.
				if ((this._LRCost != value))
				{
					this.SendPropertyChanging();
					this._LRCost = value;
					this.SendPropertyChanged("LRCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Selling", DbType="Float NOT NULL")]
		public double Selling
		{
			get
			{
				return this._Selling;
			}
			set
			{
				if ((this._Selling != value))
				{
					this.SendPropertyChanging();
					this._Selling = value;
					this.SendPropertyChanged("Selling");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebPrice", DbType="Float NOT NULL")]
		public double WebPrice
		{
			get
			{
				return this._WebPrice;
			}
			set
			{
				if ((this._WebPrice != value))
				{
					this.SendPropertyChanging();
					this._WebPrice = value;
					this.SendPropertyChanged("WebPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnOrderQty", DbType="Float NOT NULL")]
		public double OnOrderQty
		{
			get
			{
				return this._OnOrderQty;
			}
			set
			{
				if ((this._OnOrderQty != value))
				{
					this.SendPropertyChanging();
					this._OnOrderQty = value;
					this.SendPropertyChanged("OnOrderQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandQty", DbType="Float NOT NULL")]
		public double OnHandQty
		{
			get
			{
				return this._OnHandQty;
			}
			set
			{
				if ((this._OnHandQty != value))
				{
					this.SendPropertyChanging();
					this._OnHandQty = value;
					this.SendPropertyChanged("OnHandQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReOrderQty", DbType="Float NOT NULL")]
		public double ReOrderQty
		{
			get
			{
				return this._ReOrderQty;
			}
			set
			{
				if ((this._ReOrderQty != value))
				{
					this.SendPropertyChanging();
					this._ReOrderQty = value;
					this.SendPropertyChanged("ReOrderQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Discountinued", DbType="Bit NOT NULL")]
		public bool Discountinued
		{
			get
			{
				return this._Discountinued;
			}
			set
			{
				if ((this._Discountinued != value))
				{
					this.SendPropertyChanging();
					this._Discountinued = value;
					this.SendPropertyChanged("Discountinued");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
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
					this.SendPropertyChanging();
					this._LastActionDate = value;
					this.SendPropertyChanged("LastActionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastReceivedDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastReceivedDate
		{
			get
			{
				return this._LastReceivedDate;
			}
			set
			{
				if ((this._LastReceivedDate != value))
				{
					this.SendPropertyChanging();
					this._LastReceivedDate = value;
					this.SendPropertyChanged("LastReceivedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSellingDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastSellingDate
		{
			get
			{
				return this._LastSellingDate;
			}
			set
			{
				if ((this._LastSellingDate != value))
				{
					this.SendPropertyChanging();
					this._LastSellingDate = value;
					this.SendPropertyChanged("LastSellingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialPriceFromDate", DbType="DateTime NOT NULL")]
		public System.DateTime SpecialPriceFromDate
		{
			get
			{
				return this._SpecialPriceFromDate;
			}
			set
			{
				if ((this._SpecialPriceFromDate != value))
				{
					this.SendPropertyChanging();
					this._SpecialPriceFromDate = value;
					this.SendPropertyChanged("SpecialPriceFromDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialPriceToDate", DbType="DateTime NOT NULL")]
		public System.DateTime SpecialPriceToDate
		{
			get
			{
				return this._SpecialPriceToDate;
			}
			set
			{
				if ((this._SpecialPriceToDate != value))
				{
					this.SendPropertyChanging();
					this._SpecialPriceToDate = value;
					this.SendPropertyChanged("SpecialPriceToDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SpecialPrice", DbType="Float NOT NULL")]
		public double SpecialPrice
		{
			get
			{
				return this._SpecialPrice;
			}
			set
			{
				if ((this._SpecialPrice != value))
				{
					this.SendPropertyChanging();
					this._SpecialPrice = value;
					this.SendPropertyChanged("SpecialPrice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Clearance", DbType="Bit NOT NULL")]
		public bool Clearance
		{
			get
			{
				return this._Clearance;
			}
			set
			{
				if ((this._Clearance != value))
				{
					this.SendPropertyChanging();
					this._Clearance = value;
					this.SendPropertyChanged("Clearance");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAlias", DbType="Bit NOT NULL")]
		public bool IsAlias
		{
			get
			{
				return this._IsAlias;
			}
			set
			{
				if ((this._IsAlias != value))
				{
					this.SendPropertyChanging();
					this._IsAlias = value;
					this.SendPropertyChanged("IsAlias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Expired", DbType="Bit NOT NULL")]
		public bool Expired
		{
			get
			{
				return this._Expired;
			}
			set
			{
				if ((this._Expired != value))
				{
					this.SendPropertyChanging();
					this._Expired = value;
					this.SendPropertyChanged("Expired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsOnHandQty", DbType="Float NOT NULL")]
		public double ConsOnHandQty
		{
			get
			{
				return this._ConsOnHandQty;
			}
			set
			{
				if ((this._ConsOnHandQty != value))
				{
					this.SendPropertyChanging();
					this._ConsOnHandQty = value;
					this.SendPropertyChanged("ConsOnHandQty");
				}
			}
		}
		
		/// <summary>
		/// A child belongs here only when both BranchID and ItemCode match, so changing either key
		/// on this row detaches the link by value.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BranchInventory_BranchInventoryAlia", Storage="_BranchInventoryAlias", ThisKey="BranchID,ItemCode", OtherKey="BranchID,ItemCode")]
		public EntitySet<BranchInventoryAlia> BranchInventoryAlias
		{
			get
			{
				return this._BranchInventoryAlias;
			}
			set
			{
				// Assign replaces the set's contents with the given rows. The attach and detach
				// callbacks run as rows enter and leave, so each child's back-reference and keys
				// follow.
				this._BranchInventoryAlias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Inventory_BranchInventory", Storage="_Inventory", ThisKey="ItemCode", OtherKey="ItemCode", IsForeignKey=true)]
		public Inventory Inventory
		{
			get
			{
				return this._Inventory.Entity;
			}
			set
			{
				Inventory previousValue = this._Inventory.Entity;
				// The second test lets the first assignment through even when it equals the
				// current Entity, for example null on a fresh object, and that marks the reference
				// as assigned.
				if (((previousValue != value) 
							|| (this._Inventory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old parent's
						// collection. Any call back into this setter during that removal then
						// finds the previous value already null, with nothing left to undo.
						this._Inventory.Entity = null;
						previousValue.BranchInventories.Remove(this);
					}
					this._Inventory.Entity = value;
					if ((value != null))
					{
						// The key is copied straight into _ItemCode. Going through the ItemCode
						// setter would throw, because the reference now counts as assigned.
						value.BranchInventories.Add(this);
						this._ItemCode = value.ItemCode;
					}
					else
					{
						// Assigning null leaves ItemCode null, although its column is NOT NULL.
						// The ItemCode setter still throws afterwards, since the reference counts
						// as assigned, so the key can only be restored by assigning an Inventory.
						this._ItemCode = default(string);
					}
					this.SendPropertyChanged("Inventory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BranchConnection_BranchInventory", Storage="_BranchConnection", ThisKey="BranchID", OtherKey="ID", IsForeignKey=true)]
		public BranchConnection BranchConnection
		{
			get
			{
				return this._BranchConnection.Entity;
			}
			set
			{
				BranchConnection previousValue = this._BranchConnection.Entity;
				if (((previousValue != value) 
							|| (this._BranchConnection.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._BranchConnection.Entity = null;
						previousValue.BranchInventories.Remove(this);
					}
					this._BranchConnection.Entity = value;
					if ((value != null))
					{
						value.BranchInventories.Add(this);
						// Example: assigning a BranchConnection whose ID is 7 stores 7 in
						// _BranchID, and assigning null stores 0.
						this._BranchID = value.ID;
					}
					else
					{
						this._BranchID = default(int);
					}
					this.SendPropertyChanged("BranchConnection");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Raised before any field changes, so a tracker can capture the old values; no
				// property name is passed.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this one needs the property name, so a new args
				// object is built on each call.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_BranchInventoryAlias(BranchInventoryAlia entity)
		{
			// Marks this parent as changing before the link is made. Setting the child's reference
			// makes its setter copy this row's BranchID and ItemCode into the child, so an added
			// alias takes on this row's keys.
			this.SendPropertyChanging();
			entity.BranchInventory = this;
		}
		
		private void detach_BranchInventoryAlias(BranchInventoryAlia entity)
		{
			this.SendPropertyChanging();
			// Clearing the child's reference makes its setter reset the child's BranchID to 0 and
			// its ItemCode to null.
			entity.BranchInventory = null;
		}
    }
}
