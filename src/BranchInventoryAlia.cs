/*
 * Maps one row of dbo.BranchInventoryAlias, which carries colour, size, alias text and an alias
 * barcode together with its own quantities, AltCost, AltSelling and dates. Column setters compare,
 * raise PropertyChanging, store, then raise PropertyChanged. Three references share the two key
 * fields: BranchInventory writes both BranchID and ItemCode, Inventory writes ItemCode, and
 * BranchConnection writes BranchID. The stored keys are therefore those written by whichever
 * reference was assigned last. Direct key changes throw once any reference that covers that key is
 * loaded or assigned.
 */
namespace eCommLib
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BranchInventoryAlias")]
	public class BranchInventoryAlia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object serves every change notification, since the changing event
		/// carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _BranchID;
		
		private string _ItemCode;
		
		private string _Colour;
		
		private string _Size;
		
		private string _Alias;
		
		private string _AliasBarcode;
		
		private double _OnHandQty;
		
		private double _OnOrderQty;
		
		private double _AltCost;
		
		private double _AltSelling;
		
		private System.DateTime _CreateDate;
		
		private System.DateTime _LastActionDate;
		
		private System.DateTime _LastReceivedDate;
		
		private System.DateTime _LastSellingDate;
		
		private double _ConsOnHandQty;
		
		private EntityRef<BranchInventory> _BranchInventory;
		
		private EntityRef<Inventory> _Inventory;
		
		private EntityRef<BranchConnection> _BranchConnection;

		public BranchInventoryAlia()
		{
			// All three references start neither loaded nor assigned, which is what lets BranchID
			// and ItemCode be set directly on a new object.
			this._BranchInventory = default(EntityRef<BranchInventory>);
			this._Inventory = default(EntityRef<Inventory>);
			this._BranchConnection = default(EntityRef<BranchConnection>);
		}
		
		/// <summary>
		/// The database generates this key; AutoSync.OnInsert copies the new value into _ID after
		/// insert, so it reads 0 before then.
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
					// BranchID is part of two references. If either BranchInventory or
					// BranchConnection is loaded or assigned, a direct change throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._BranchInventory.HasLoadedOrAssignedValue || this._BranchConnection.HasLoadedOrAssignedValue)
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
					// ItemCode is covered by BranchInventory and Inventory. With either one loaded
					// or assigned, change the key by assigning a reference instead.
					if (this._BranchInventory.HasLoadedOrAssignedValue || this._Inventory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ItemCode = value;
					this.SendPropertyChanged("ItemCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Colour", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Colour
		{
			get
			{
				return this._Colour;
			}
			set
			{
				if ((this._Colour != value))
				{
					this.SendPropertyChanging();
					this._Colour = value;
					this.SendPropertyChanged("Colour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Size
		{
			get
			{
				return this._Size;
			}
			set
			{
				if ((this._Size != value))
				{
					this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
				}
			}
		}

		/// <summary>
		/// Alias is NVarChar(MAX), unlike the 50-character text columns around it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Alias", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Alias
		{
			get
			{
				return this._Alias;
			}
			set
			{
				if ((this._Alias != value))
				{
					this.SendPropertyChanging();
					this._Alias = value;
					this.SendPropertyChanged("Alias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AliasBarcode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string AliasBarcode
		{
			get
			{
				return this._AliasBarcode;
			}
			set
			{
				if ((this._AliasBarcode != value))
				{
					this.SendPropertyChanging();
					this._AliasBarcode = value;
					this.SendPropertyChanged("AliasBarcode");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltCost", DbType="Float NOT NULL")]
		public double AltCost
		{
			get
			{
				return this._AltCost;
			}
			set
			{
				if ((this._AltCost != value))
				{
					this.SendPropertyChanging();
					this._AltCost = value;
					this.SendPropertyChanged("AltCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltSelling", DbType="Float NOT NULL")]
		public double AltSelling
		{
			get
			{
				return this._AltSelling;
			}
			set
			{
				if ((this._AltSelling != value))
				{
					this.SendPropertyChanging();
					this._AltSelling = value;
					this.SendPropertyChanged("AltSelling");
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
		/// This is a composite key: BranchID and ItemCode together pick the parent row, and both
		/// are copied when the parent is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BranchInventory_BranchInventoryAlia", Storage="_BranchInventory", ThisKey="BranchID,ItemCode", OtherKey="BranchID,ItemCode", IsForeignKey=true)]
		public BranchInventory BranchInventory
		{
			get
			{
				return this._BranchInventory.Entity;
			}
			set
			{
				BranchInventory previousValue = this._BranchInventory.Entity;
				// A value equal to the current one still goes through while the reference is
				// neither loaded nor assigned, so assigning null first marks it as assigned.
				if (((previousValue != value) 
							|| (this._BranchInventory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removal means that a call back into this
						// setter during the old parent's detach finds null already stored, which
						// ends the recursion.
						this._BranchInventory.Entity = null;
						previousValue.BranchInventoryAlias.Remove(this);
					}
					this._BranchInventory.Entity = value;
					if ((value != null))
					{
						// Adding to the parent's set runs the parent's attach callback, which
						// assigns this property again. Entity already holds the value by then, so
						// that nested call changes nothing.
						value.BranchInventoryAlias.Add(this);
						// Both keys are written to the fields directly, because their setters
						// would throw now that the reference is assigned. Example: a parent with
						// BranchID 3 and ItemCode "A100" gives this row 3 and "A100".
						this._BranchID = value.BranchID;
						this._ItemCode = value.ItemCode;
					}
					else
					{
						// Assigning null resets the keys to 0 and null. Direct key setters still
						// throw afterwards, since the reference remains assigned.
						this._BranchID = default(int);
						this._ItemCode = default(string);
					}
					this.SendPropertyChanged("BranchInventory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Inventory_BranchInventoryAlia", Storage="_Inventory", ThisKey="ItemCode", OtherKey="ItemCode", IsForeignKey=true)]
		public Inventory Inventory
		{
			get
			{
				return this._Inventory.Entity;
			}
			set
			{
				Inventory previousValue = this._Inventory.Entity;
				if (((previousValue != value) 
							|| (this._Inventory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Inventory.Entity = null;
						previousValue.BranchInventoryAlias.Remove(this);
					}
					this._Inventory.Entity = value;
					if ((value != null))
					{
						value.BranchInventoryAlias.Add(this);
						// This writes the same _ItemCode that BranchInventory writes. Example:
						// assigning a BranchInventory with "A100" and then an Inventory with
						// "B200" leaves "B200".
						this._ItemCode = value.ItemCode;
					}
					else
					{
						this._ItemCode = default(string);
					}
					this.SendPropertyChanged("Inventory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BranchConnection_BranchInventoryAlia", Storage="_BranchConnection", ThisKey="BranchID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.BranchInventoryAlias.Remove(this);
					}
					this._BranchConnection.Entity = value;
					if ((value != null))
					{
						value.BranchInventoryAlias.Add(this);
						// This writes the same _BranchID that BranchInventory writes. Example: a
						// BranchInventory with BranchID 3, followed by a BranchConnection with ID
						// 5, leaves 5.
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
				// Fired before any field changes, so a tracker can keep the old values.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A fresh args object carries the name of the property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    }
}
