/*
 * Two LINQ to SQL entity classes both map rows of dbo.Inventory. Inventory maps every column and
 * raises PropertyChanging before and PropertyChanged after each real change, which DataContext
 * change tracking relies on. It links to child rows through two EntitySets matched on ItemCode,
 * and to a parent BranchConnection through BranchID. InventoryOnly maps a subset of columns with
 * plain setters and no notifications. In both classes the BranchConnection setter keeps the
 * parent's collection and the BranchID key in step, and it locks BranchID against direct edits
 * once the reference is loaded or assigned.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Maps one row of dbo.Inventory: the group's master record of one item, keyed by ID and joined to branch rows on ItemCode.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Inventory")]
	public class Inventory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so setters allocate nothing for it. Listeners learn only that this entity is
		/// about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _ItemCode;
		
		private string _Barcode;
		
		private string _Description;
		
		private string _InvGroup;
		
		private string _InvType;
		
		private string _InvBrand;
		
		private string _InvCalibre;
		
		private bool _Discountinued;
		
		private bool _IsAlias;
		
		private bool _NonStockItem;
		
		private System.Data.Linq.Binary _Picture;
		
		private System.Data.Linq.Binary _Picture2;
		
		private double _WebPrice;
		
		private int _BranchID;
		
		private bool _PublishWeb;
		
		private int _WCId;
		
		private System.DateTime _LastActionDate;
		
		private System.DateTime _LastCodeMDate;
		
		private bool _restricted;
		
		private bool _is_featured;
		
		private string _keywords;
		
		private string _product_description;
		
		private string _product_long_description;
		
		private double _Package_depth;
		
		private double _Package_height;
		
		private double _Package_weight;
		
		private double _Package_width;
		
		private double _Product_depth;
		
		private double _Product_height;
		
		private double _Product_weight;
		
		private double _Product_width;
		
		/// <summary>
		/// The constructor wires attach and detach callbacks into this set. Adding a
		/// BranchInventory to it, or removing one, therefore also updates that child's Inventory
		/// reference.
		/// </summary>
		private EntitySet<BranchInventory> _BranchInventories;
		
		private EntitySet<BranchInventoryAlia> _BranchInventoryAlias;
		
		/// <summary>
		/// Holds the loaded or assigned parent. While HasLoadedOrAssignedValue is false, BranchID
		/// can still be set directly.
		/// </summary>
		private EntityRef<BranchConnection> _BranchConnection;
		
		public Inventory()
		{
			// Each EntitySet gets an attach and a detach delegate from this class, so additions
			// and removals on either collection reach back to the child entity.
			this._BranchInventories = new EntitySet<BranchInventory>(new Action<BranchInventory>(this.attach_BranchInventories), new Action<BranchInventory>(this.detach_BranchInventories));
			this._BranchInventoryAlias = new EntitySet<BranchInventoryAlia>(new Action<BranchInventoryAlia>(this.attach_BranchInventoryAlias), new Action<BranchInventoryAlia>(this.detach_BranchInventoryAlias));
			// A default EntityRef starts with no loaded or assigned value, which keeps the
			// BranchID setter open until BranchConnection is set or loaded.
			this._BranchConnection = default(EntityRef<BranchConnection>);
		}
		
		/// <summary>
		/// Identity primary key. The database generates the value on insert, and AutoSync.OnInsert
		/// copies it back afterwards, so any ID set on a new object before submission is not what
		/// ends up stored.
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
				// Assigning the value already held raises no events, so the entity is not marked
				// as changed. The same guard pattern is used by every column setter below.
				if ((this._ID != value))
				{
					// Changing must be raised before the field is written so a tracker can capture
					// the old state. Changed is raised after the write, carrying the property
					// name.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// ItemCode is the key both EntitySet associations match on. Its setter changes only this
		/// field; rows already held in BranchInventories or BranchInventoryAlias keep their own
		/// ItemCode values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemCode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ItemCode
		{
			get
			{
				return this._ItemCode;
			}
			set
			{
				// For strings the != operator compares contents. So "ab" to "AB" counts as a
				// change, and so does null to an empty string.
				if ((this._ItemCode != value))
				{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvGroup", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvGroup
		{
			get
			{
				return this._InvGroup;
			}
			set
			{
				if ((this._InvGroup != value))
				{
					this.SendPropertyChanging();
					this._InvGroup = value;
					this.SendPropertyChanged("InvGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvType", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvType
		{
			get
			{
				return this._InvType;
			}
			set
			{
				if ((this._InvType != value))
				{
					this.SendPropertyChanging();
					this._InvType = value;
					this.SendPropertyChanged("InvType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvBrand", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvBrand
		{
			get
			{
				return this._InvBrand;
			}
			set
			{
				if ((this._InvBrand != value))
				{
					this.SendPropertyChanging();
					this._InvBrand = value;
					this.SendPropertyChanged("InvBrand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvCalibre", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvCalibre
		{
			get
			{
				return this._InvCalibre;
			}
			set
			{
				if ((this._InvCalibre != value))
				{
					this.SendPropertyChanging();
					this._InvCalibre = value;
					this.SendPropertyChanged("InvCalibre");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NonStockItem", DbType="Bit NOT NULL")]
		public bool NonStockItem
		{
			get
			{
				return this._NonStockItem;
			}
			set
			{
				if ((this._NonStockItem != value))
				{
					this.SendPropertyChanging();
					this._NonStockItem = value;
					this.SendPropertyChanged("NonStockItem");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this image column out of the optimistic concurrency check when
		/// the row is updated. The same applies to Picture2.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Picture", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				if ((this._Picture != value))
				{
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Picture2", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Picture2
		{
			get
			{
				return this._Picture2;
			}
			set
			{
				if ((this._Picture2 != value))
				{
					this.SendPropertyChanging();
					this._Picture2 = value;
					this.SendPropertyChanged("Picture2");
				}
			}
		}
		
		/// <summary>
		/// The comparison is exact double equality. Storing 0.1 + 0.2 over 0.3 therefore raises
		/// both events. Assigning NaN over NaN raises them on every call, because NaN != NaN is
		/// true.
		/// </summary>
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
		
		/// <summary>
		/// BranchID is the foreign key behind the BranchConnection association. It can be changed
		/// directly only while no BranchConnection has been loaded or assigned; after that, change
		/// the relationship through BranchConnection, which writes this field itself.
		/// </summary>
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
					// The guard runs only when the value actually differs, so reassigning the
					// current ID never throws. It also runs before any event, so a failed
					// assignment leaves the entity and its listeners untouched.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PublishWeb", DbType="Bit NOT NULL")]
		public bool PublishWeb
		{
			get
			{
				return this._PublishWeb;
			}
			set
			{
				if ((this._PublishWeb != value))
				{
					this.SendPropertyChanging();
					this._PublishWeb = value;
					this.SendPropertyChanged("PublishWeb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WCId", DbType="Int NOT NULL")]
		public int WCId
		{
			get
			{
				return this._WCId;
			}
			set
			{
				if ((this._WCId != value))
				{
					this.SendPropertyChanging();
					this._WCId = value;
					this.SendPropertyChanged("WCId");
				}
			}
		}
		
		/// <summary>
		/// DateTime inequality compares ticks only. A Local and a Utc value with equal ticks count
		/// as the same and raise no events.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCodeMDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastCodeMDate
		{
			get
			{
				return this._LastCodeMDate;
			}
			set
			{
				if ((this._LastCodeMDate != value))
				{
					this.SendPropertyChanging();
					this._LastCodeMDate = value;
					this.SendPropertyChanged("LastCodeMDate");
				}
			}
		}
		
		/// <summary>
		/// These lowercase property names match their column names as they stand. The name strings
		/// passed to SendPropertyChanged match too, which binding listeners depend on.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_restricted", DbType="Bit NOT NULL")]
		public bool restricted
		{
			get
			{
				return this._restricted;
			}
			set
			{
				if ((this._restricted != value))
				{
					this.SendPropertyChanging();
					this._restricted = value;
					this.SendPropertyChanged("restricted");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_featured", DbType="Bit NOT NULL")]
		public bool is_featured
		{
			get
			{
				return this._is_featured;
			}
			set
			{
				if ((this._is_featured != value))
				{
					this.SendPropertyChanging();
					this._is_featured = value;
					this.SendPropertyChanged("is_featured");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_keywords", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string keywords
		{
			get
			{
				return this._keywords;
			}
			set
			{
				if ((this._keywords != value))
				{
					this.SendPropertyChanging();
					this._keywords = value;
					this.SendPropertyChanged("keywords");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_product_description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string product_description
		{
			get
			{
				return this._product_description;
			}
			set
			{
				if ((this._product_description != value))
				{
					this.SendPropertyChanging();
					this._product_description = value;
					this.SendPropertyChanged("product_description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_product_long_description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string product_long_description
		{
			get
			{
				return this._product_long_description;
			}
			set
			{
				if ((this._product_long_description != value))
				{
					this.SendPropertyChanging();
					this._product_long_description = value;
					this.SendPropertyChanged("product_long_description");
				}
			}
		}
		
		/// <summary>
		/// The package and product dimensions take any double, including zero or negative values.
		/// Each follows the same exact-equality guard as WebPrice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_depth", DbType="Float NOT NULL")]
		public double Package_depth
		{
			get
			{
				return this._Package_depth;
			}
			set
			{
				if ((this._Package_depth != value))
				{
					this.SendPropertyChanging();
					this._Package_depth = value;
					this.SendPropertyChanged("Package_depth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_height", DbType="Float NOT NULL")]
		public double Package_height
		{
			get
			{
				return this._Package_height;
			}
			set
			{
				if ((this._Package_height != value))
				{
					this.SendPropertyChanging();
					this._Package_height = value;
					this.SendPropertyChanged("Package_height");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_weight", DbType="Float NOT NULL")]
		public double Package_weight
		{
			get
			{
				return this._Package_weight;
			}
			set
			{
				if ((this._Package_weight != value))
				{
					this.SendPropertyChanging();
					this._Package_weight = value;
					this.SendPropertyChanged("Package_weight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_width", DbType="Float NOT NULL")]
		public double Package_width
		{
			get
			{
				return this._Package_width;
			}
			set
			{
				if ((this._Package_width != value))
				{
					this.SendPropertyChanging();
					this._Package_width = value;
					this.SendPropertyChanged("Package_width");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_depth", DbType="Float NOT NULL")]
		public double Product_depth
		{
			get
			{
				return this._Product_depth;
			}
			set
			{
				if ((this._Product_depth != value))
				{
					this.SendPropertyChanging();
					this._Product_depth = value;
					this.SendPropertyChanged("Product_depth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_height", DbType="Float NOT NULL")]
		public double Product_height
		{
			get
			{
				return this._Product_height;
			}
			set
			{
				if ((this._Product_height != value))
				{
					this.SendPropertyChanging();
					this._Product_height = value;
					this.SendPropertyChanged("Product_height");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_weight", DbType="Float NOT NULL")]
		public double Product_weight
		{
			get
			{
				return this._Product_weight;
			}
			set
			{
				if ((this._Product_weight != value))
				{
					this.SendPropertyChanging();
					this._Product_weight = value;
					this.SendPropertyChanged("Product_weight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_width", DbType="Float NOT NULL")]
		public double Product_width
		{
			get
			{
				return this._Product_width;
			}
			set
			{
				if ((this._Product_width != value))
				{
					this.SendPropertyChanging();
					this._Product_width = value;
					this.SendPropertyChanged("Product_width");
				}
			}
		}
		
		/// <summary>
		/// The getter returns the live set, loaded on demand by the DataContext. The setter
		/// replaces the set's contents through Assign rather than the set itself, so the attach and
		/// detach callbacks wired in the constructor stay in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Inventory_BranchInventory", Storage="_BranchInventories", ThisKey="ItemCode", OtherKey="ItemCode")]
		public EntitySet<BranchInventory> BranchInventories
		{
			get
			{
				return this._BranchInventories;
			}
			set
			{
				this._BranchInventories.Assign(value);
			}
		}
		
		/// <summary>
		/// Same arrangement as BranchInventories, for BranchInventoryAlia rows sharing this
		/// ItemCode.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Inventory_BranchInventoryAlia", Storage="_BranchInventoryAlias", ThisKey="ItemCode", OtherKey="ItemCode")]
		public EntitySet<BranchInventoryAlia> BranchInventoryAlias
		{
			get
			{
				return this._BranchInventoryAlias;
			}
			set
			{
				this._BranchInventoryAlias.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the foreign-key side of the link to BranchConnection. BranchID on this row must
		/// equal the parent's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BranchConnection_Inventory", Storage="_BranchConnection", ThisKey="BranchID", OtherKey="ID", IsForeignKey=true)]
		public BranchConnection BranchConnection
		{
			get
			{
				return this._BranchConnection.Entity;
			}
			set
			{
				BranchConnection previousValue = this._BranchConnection.Entity;
				// The second condition lets the very first assignment proceed even when it equals
				// the current value, including null. That first assignment marks the reference as
				// assigned, which from then on blocks direct BranchID edits.
				if (((previousValue != value) 
							|| (this._BranchConnection.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This side is cleared first, then the old parent's Inventories drops this
					// entity. Afterwards no stale link remains in either direction.
					if ((previousValue != null))
					{
						this._BranchConnection.Entity = null;
						previousValue.Inventories.Remove(this);
					}
					// The new parent's Inventories gains this entity. BranchID is then copied from
					// the parent's ID straight into the field, bypassing the BranchID setter,
					// which would now throw. For example, assigning a parent whose ID is 7 leaves
					// BranchID at 7.
					this._BranchConnection.Entity = value;
					if ((value != null))
					{
						value.Inventories.Add(this);
						this._BranchID = value.ID;
					}
					else
					{
						// Clearing the parent resets the key to 0, the default for int.
						this._BranchID = default(int);
					}
					// Only "BranchConnection" is announced. No separate notice is raised for
					// BranchID, although its field changed above.
					this.SendPropertyChanged("BranchConnection");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this before writing. With no subscribers it does nothing; otherwise
		/// it passes the shared empty-name args. It is virtual, so a subclass can change how the
		/// notice is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, each call allocates new args that carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the BranchInventories set when a child is added. This parent raises its
		/// changing notice first, then the child's Inventory is pointed here.
		/// </summary>
		private void attach_BranchInventories(BranchInventory entity)
		{
			this.SendPropertyChanging();
			entity.Inventory = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set. The child's Inventory reference is cleared after
		/// this parent's changing notice.
		/// </summary>
		private void detach_BranchInventories(BranchInventory entity)
		{
			this.SendPropertyChanging();
			entity.Inventory = null;
		}
		
		/// <summary>
		/// Mirrors attach_BranchInventories for the alias collection.
		/// </summary>
		private void attach_BranchInventoryAlias(BranchInventoryAlia entity)
		{
			this.SendPropertyChanging();
			entity.Inventory = this;
		}
		
		/// <summary>
		/// Mirrors detach_BranchInventories for the alias collection.
		/// </summary>
		private void detach_BranchInventoryAlias(BranchInventoryAlia entity)
		{
			this.SendPropertyChanging();
			entity.Inventory = null;
		}
	}

	/// <summary>
	/// Read-only subset of dbo.Inventory, like BranchInventoryOnly. It carries the key only because
	/// BranchConnection.InventoryOnlies needs an entity at its other end; nothing submits it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Inventory")]
	public class InventoryOnly
	{
		
		private int _ID;
		
		private string _ItemCode;
		
		private string _Barcode;
		
		private string _InvGroup;
		
		private string _InvType;
		
		private string _InvBrand;
		
		private string _InvCalibre;
		
		private int _BranchID;
		
		/// <summary>
		/// This is the only association on this class. No EntitySets exist here, so the class has
		/// no attach or detach callbacks.
		/// </summary>
		private EntityRef<BranchConnection> _BranchConnection;
		
		public InventoryOnly()
		{
			this._BranchConnection = default(EntityRef<BranchConnection>);
		}
		
		/// <summary>
		/// Same identity key mapping as Inventory.ID, read from the same table.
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
				// The setters here only store a differing value. This class implements neither
				// notification interface, so no change events are raised for any property.
				if ((this._ID != value))
				{
					this._ID = value;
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
					this._ItemCode = value;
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
					this._Barcode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvGroup", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvGroup
		{
			get
			{
				return this._InvGroup;
			}
			set
			{
				if ((this._InvGroup != value))
				{
					this._InvGroup = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvType", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvType
		{
			get
			{
				return this._InvType;
			}
			set
			{
				if ((this._InvType != value))
				{
					this._InvType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvBrand", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvBrand
		{
			get
			{
				return this._InvBrand;
			}
			set
			{
				if ((this._InvBrand != value))
				{
					this._InvBrand = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvCalibre", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string InvCalibre
		{
			get
			{
				return this._InvCalibre;
			}
			set
			{
				if ((this._InvCalibre != value))
				{
					this._InvCalibre = value;
				}
			}
		}
		
		/// <summary>
		/// Foreign key for the BranchConnection_InventoryOnly association, with the same lock rule
		/// as Inventory.BranchID.
		/// </summary>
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
					// Once a parent is loaded or assigned, the key can change only through the
					// BranchConnection property.
					if (this._BranchConnection.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this._BranchID = value;
				}
			}
		}
		
		/// <summary>
		/// Follows the same steps as Inventory.BranchConnection but raises no events. It keeps the
		/// parent's InventoryOnlies collection, not Inventories, in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BranchConnection_InventoryOnly", Storage="_BranchConnection", ThisKey="BranchID", OtherKey="ID", IsForeignKey=true)]
		public BranchConnection BranchConnection
		{
			get
			{
				return this._BranchConnection.Entity;
			}
			set
			{
				BranchConnection previousValue = this._BranchConnection.Entity;
				// As in Inventory, the first assignment always proceeds so that the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._BranchConnection.HasLoadedOrAssignedValue == false)))
				{
					// The old link is cleared on this side before this entity is removed from the
					// previous parent's InventoryOnlies.
					if ((previousValue != null))
					{
						this._BranchConnection.Entity = null;
						previousValue.InventoryOnlies.Remove(this);
					}
					// The key is copied into the field rather than through the BranchID setter,
					// since that setter would now throw.
					this._BranchConnection.Entity = value;
					if ((value != null))
					{
						value.InventoryOnlies.Add(this);
						this._BranchID = value.ID;
					}
					else
					{
						// A null parent leaves BranchID at 0.
						this._BranchID = default(int);
					}
				}
			}
		}
	}
}
