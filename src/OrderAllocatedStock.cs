/*
 * Maps each row of dbo.OrderAllocatedStock to an object that LINQ to SQL can load, track and save:
 * one allocation of stock to an order, with its branch, selling, pick, courier and back-order
 * columns. Every column property returns its private field, and its setter acts only on a real
 * change, in a fixed order: Changing hook, PropertyChanging, store, PropertyChanged, Changed hook.
 * The Order reference and the OrderID key share state. Once Order has been loaded or assigned,
 * OrderID can change only through Order, whose setter also keeps the order's OrderAllocatedStocks
 * collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace eCommLib
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderAllocatedStock")]
	public partial class OrderAllocatedStock : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed with every PropertyChanging
		/// event, so raising it allocates nothing. A listener cannot tell from these args which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each ColumnAttribute names its backing field through Storage, so rows read from the
		/// database are written straight into these fields without running the setters, hooks or
		/// events.
		/// </summary>
		private int _id;
		
		private int _OrderID;
		
		/// <summary>
		/// Like every string field here, it starts null. Its column is NOT NULL with
		/// CanBeNull=false, so a value must be set before the row is inserted. This column holds at
		/// most 15 characters.
		/// </summary>
		private string _allocataionType;
		
		/// <summary>
		/// A plain int column; nothing in this class links it to fromBranchCode.
		/// </summary>
		private int _fromBranchID;
		
		private string _fromBranchCode;
		
		/// <summary>
		/// The double fields map to SQL Float columns.
		/// </summary>
		private double _LastSelling;
		
		private int _orderLineID;
		
		private int _quantity;
		
		private string _sku;
		
		private double _TotalSelling;
		
		private string _branch_request_no;
		
		private bool _invoice_created;
		
		private string _invoice_reference;
		
		/// <summary>
		/// The DateTime fields start at DateTime.MinValue, in year 1. SQL Server's DateTime columns
		/// accept no year before 1753, so the DateTime NOT NULL columns need a real value before
		/// insert. The Date columns accept year 1.
		/// </summary>
		private System.DateTime _date_picked;
		
		private bool _picked;
		
		private bool _received_from_branch;
		
		private bool _ship_direct_to_client;
		
		private System.DateTime _date_from_branch;
		
		private bool _packed_for_courier;
		
		private bool _courier_picked_up;
		
		private string _courier_reference;
		
		private System.DateTime _date_courier_pickup;
		
		private System.DateTime _date_delivered;
		
		private bool _is_backorder;
		
		private bool _backorder_placed;
		
		private string _back_ordered_from;
		
		private string _backorder_reference;
		
		private bool _backorder_received;
		
		private System.DateTime _bo_received_date;
		
		/// <summary>
		/// Holds the related Order and records whether it has been loaded or assigned. That flag
		/// decides whether OrderID may still be set directly.
		/// </summary>
		private EntityRef<Order> _Order;
		
		/// <summary>
		/// These hooks have no body here, and a hook that has no body anywhere in the class does
		/// nothing. A Changing hook receives the incoming value while the old one is still stored;
		/// a Changed hook runs after PropertyChanged.
		/// </summary>
		partial void OnCreated();
		partial void OnidChanging(int value);
		partial void OnidChanged();
		partial void OnOrderIDChanging(int value);
		partial void OnOrderIDChanged();
		partial void OnallocataionTypeChanging(string value);
		partial void OnallocataionTypeChanged();
		partial void OnfromBranchIDChanging(int value);
		partial void OnfromBranchIDChanged();
		partial void OnfromBranchCodeChanging(string value);
		partial void OnfromBranchCodeChanged();
		partial void OnLastSellingChanging(double value);
		partial void OnLastSellingChanged();
		partial void OnorderLineIDChanging(int value);
		partial void OnorderLineIDChanged();
		partial void OnquantityChanging(int value);
		partial void OnquantityChanged();
		partial void OnskuChanging(string value);
		partial void OnskuChanged();
		partial void OnTotalSellingChanging(double value);
		partial void OnTotalSellingChanged();
		partial void Onbranch_request_noChanging(string value);
		partial void Onbranch_request_noChanged();
		partial void Oninvoice_createdChanging(bool value);
		partial void Oninvoice_createdChanged();
		partial void Oninvoice_referenceChanging(string value);
		partial void Oninvoice_referenceChanged();
		partial void Ondate_pickedChanging(System.DateTime value);
		partial void Ondate_pickedChanged();
		partial void OnpickedChanging(bool value);
		partial void OnpickedChanged();
		partial void Onreceived_from_branchChanging(bool value);
		partial void Onreceived_from_branchChanged();
		partial void Onship_direct_to_clientChanging(bool value);
		partial void Onship_direct_to_clientChanged();
		partial void Ondate_from_branchChanging(System.DateTime value);
		partial void Ondate_from_branchChanged();
		partial void Onpacked_for_courierChanging(bool value);
		partial void Onpacked_for_courierChanged();
		partial void Oncourier_picked_upChanging(bool value);
		partial void Oncourier_picked_upChanged();
		partial void Oncourier_referenceChanging(string value);
		partial void Oncourier_referenceChanged();
		partial void Ondate_courier_pickupChanging(System.DateTime value);
		partial void Ondate_courier_pickupChanged();
		partial void Ondate_deliveredChanging(System.DateTime value);
		partial void Ondate_deliveredChanged();
		partial void Onis_backorderChanging(bool value);
		partial void Onis_backorderChanged();
		partial void Onbackorder_placedChanging(bool value);
		partial void Onbackorder_placedChanged();
		partial void Onback_ordered_fromChanging(string value);
		partial void Onback_ordered_fromChanged();
		partial void Onbackorder_referenceChanging(string value);
		partial void Onbackorder_referenceChanged();
		partial void Onbackorder_receivedChanging(bool value);
		partial void Onbackorder_receivedChanged();
		partial void Onbo_received_dateChanging(System.DateTime value);
		partial void Onbo_received_dateChanged();
		
    /// <summary>
    /// Raised before a column value or the Order reference changes. LINQ to SQL change tracking
    /// listens to this event so it can keep the original values before the first edit.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;
		
    /// <summary>
    /// Raised after a value has changed, with the property's name.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Starts with an empty EntityRef, so no Order counts as loaded or assigned, and OrderID
		/// can be set directly until Order is first set. OnCreated runs last, after the field is in
		/// place.
		/// </summary>
		public OrderAllocatedStock()
		{
			this._Order = default(EntityRef<Order>);
			OnCreated();
		}

		/// <summary>
		/// The database identity fills in this primary key. AutoSync.OnInsert reads the new value
		/// back into _id after an insert, so a new object reports 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Assigning the value already stored raises no events and runs no hooks.
				if ((this._id != value))
				{
					// The hook and PropertyChanging run while the old value is still in the field,
					// so listeners can read it; PropertyChanged and the Changed hook see the new
					// value.
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderID", DbType="Int NOT NULL")]
        public int OrderID
        {
            get
            {
                return this._OrderID;
            }
            set
            {
                // As elsewhere, setting the same key again does nothing, even when an Order is
                // attached.
                if (_OrderID != value)
                {
                    // Once the Order reference is loaded or assigned, changing only the key would
                    // make it disagree with that Order. The setter therefore throws, and the
                    // change must go through the Order property.
                    if (this._Order.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnOrderIDChanging(value);
                    this.SendPropertyChanging();
                    this._OrderID = value;
                    this.SendPropertyChanged("OrderID");
                    this.OnOrderIDChanged();
                }
            }
        }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_allocataionType", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string allocataionType
		{
			get
			{
				return this._allocataionType;
			}
			set
			{
				// Strings are compared by value, so assigning an equal but separate string raises
				// nothing. Assigning null over null also raises nothing.
				if ((this._allocataionType != value))
				{
					this.OnallocataionTypeChanging(value);
					this.SendPropertyChanging();
					this._allocataionType = value;
					this.SendPropertyChanged("allocataionType");
					this.OnallocataionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fromBranchID", DbType="Int NOT NULL")]
		public int fromBranchID
		{
			get
			{
				return this._fromBranchID;
			}
			set
			{
				if ((this._fromBranchID != value))
				{
					this.OnfromBranchIDChanging(value);
					this.SendPropertyChanging();
					this._fromBranchID = value;
					this.SendPropertyChanged("fromBranchID");
					this.OnfromBranchIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Holds at most 10 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fromBranchCode", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string fromBranchCode
		{
			get
			{
				return this._fromBranchCode;
			}
			set
			{
				if ((this._fromBranchCode != value))
				{
					this.OnfromBranchCodeChanging(value);
					this.SendPropertyChanging();
					this._fromBranchCode = value;
					this.SendPropertyChanged("fromBranchCode");
					this.OnfromBranchCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastSelling", DbType="Float NOT NULL")]
		public double LastSelling
		{
			get
			{
				return this._LastSelling;
			}
			set
			{
				// A double compared with != treats NaN as unequal to itself, so assigning NaN
				// while NaN is stored still raises both events and both hooks.
				if ((this._LastSelling != value))
				{
					this.OnLastSellingChanging(value);
					this.SendPropertyChanging();
					this._LastSelling = value;
					this.SendPropertyChanged("LastSelling");
					this.OnLastSellingChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain int column. This class has no association through it, so no check ties it to a
		/// line item.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_orderLineID", DbType="Int NOT NULL")]
		public int orderLineID
		{
			get
			{
				return this._orderLineID;
			}
			set
			{
				if ((this._orderLineID != value))
				{
					this.OnorderLineIDChanging(value);
					this.SendPropertyChanging();
					this._orderLineID = value;
					this.SendPropertyChanged("orderLineID");
					this.OnorderLineIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as given; no range check is made, so zero or a negative count is accepted here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_quantity", DbType="Int NOT NULL")]
		public int quantity
		{
			get
			{
				return this._quantity;
			}
			set
			{
				if ((this._quantity != value))
				{
					this.OnquantityChanging(value);
					this.SendPropertyChanging();
					this._quantity = value;
					this.SendPropertyChanged("quantity");
					this.OnquantityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sku", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string sku
		{
			get
			{
				return this._sku;
			}
			set
			{
				if ((this._sku != value))
				{
					this.OnskuChanging(value);
					this.SendPropertyChanging();
					this._sku = value;
					this.SendPropertyChanged("sku");
					this.OnskuChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as given; nothing in this class computes it from quantity and LastSelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSelling", DbType="Float NOT NULL")]
		public double TotalSelling
		{
			get
			{
				return this._TotalSelling;
			}
			set
			{
				if ((this._TotalSelling != value))
				{
					this.OnTotalSellingChanging(value);
					this.SendPropertyChanging();
					this._TotalSelling = value;
					this.SendPropertyChanged("TotalSelling");
					this.OnTotalSellingChanged();
				}
			}
		}
		
		/// <summary>
		/// Holds at most 50 characters, like the other NVarChar(50) reference columns below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branch_request_no", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string branch_request_no
		{
			get
			{
				return this._branch_request_no;
			}
			set
			{
				if ((this._branch_request_no != value))
				{
					this.Onbranch_request_noChanging(value);
					this.SendPropertyChanging();
					this._branch_request_no = value;
					this.SendPropertyChanged("branch_request_no");
					this.Onbranch_request_noChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoice_created", DbType="Bit NOT NULL")]
		public bool invoice_created
		{
			get
			{
				return this._invoice_created;
			}
			set
			{
				if ((this._invoice_created != value))
				{
					this.Oninvoice_createdChanging(value);
					this.SendPropertyChanging();
					this._invoice_created = value;
					this.SendPropertyChanged("invoice_created");
					this.Oninvoice_createdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoice_reference", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string invoice_reference
		{
			get
			{
				return this._invoice_reference;
			}
			set
			{
				if ((this._invoice_reference != value))
				{
					this.Oninvoice_referenceChanging(value);
					this.SendPropertyChanging();
					this._invoice_reference = value;
					this.SendPropertyChanged("invoice_reference");
					this.Oninvoice_referenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_picked", DbType="DateTime NOT NULL")]
		public System.DateTime date_picked
		{
			get
			{
				return this._date_picked;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and raises nothing.
				if ((this._date_picked != value))
				{
					this.Ondate_pickedChanging(value);
					this.SendPropertyChanging();
					this._date_picked = value;
					this.SendPropertyChanged("date_picked");
					this.Ondate_pickedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_picked", DbType="Bit NOT NULL")]
		public bool picked
		{
			get
			{
				return this._picked;
			}
			set
			{
				if ((this._picked != value))
				{
					this.OnpickedChanging(value);
					this.SendPropertyChanging();
					this._picked = value;
					this.SendPropertyChanged("picked");
					this.OnpickedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_received_from_branch", DbType="Bit NOT NULL")]
		public bool received_from_branch
		{
			get
			{
				return this._received_from_branch;
			}
			set
			{
				if ((this._received_from_branch != value))
				{
					this.Onreceived_from_branchChanging(value);
					this.SendPropertyChanging();
					this._received_from_branch = value;
					this.SendPropertyChanged("received_from_branch");
					this.Onreceived_from_branchChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ship_direct_to_client", DbType="Bit NOT NULL")]
		public bool ship_direct_to_client
		{
			get
			{
				return this._ship_direct_to_client;
			}
			set
			{
				if ((this._ship_direct_to_client != value))
				{
					this.Onship_direct_to_clientChanging(value);
					this.SendPropertyChanging();
					this._ship_direct_to_client = value;
					this.SendPropertyChanged("ship_direct_to_client");
					this.Onship_direct_to_clientChanged();
				}
			}
		}
		
		/// <summary>
		/// A SQL Date column, which stores no time of day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_from_branch", DbType="Date NOT NULL")]
		public System.DateTime date_from_branch
		{
			get
			{
				return this._date_from_branch;
			}
			set
			{
				if ((this._date_from_branch != value))
				{
					this.Ondate_from_branchChanging(value);
					this.SendPropertyChanging();
					this._date_from_branch = value;
					this.SendPropertyChanged("date_from_branch");
					this.Ondate_from_branchChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_packed_for_courier", DbType="Bit NOT NULL")]
		public bool packed_for_courier
		{
			get
			{
				return this._packed_for_courier;
			}
			set
			{
				if ((this._packed_for_courier != value))
				{
					this.Onpacked_for_courierChanging(value);
					this.SendPropertyChanging();
					this._packed_for_courier = value;
					this.SendPropertyChanged("packed_for_courier");
					this.Onpacked_for_courierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_courier_picked_up", DbType="Bit NOT NULL")]
		public bool courier_picked_up
		{
			get
			{
				return this._courier_picked_up;
			}
			set
			{
				if ((this._courier_picked_up != value))
				{
					this.Oncourier_picked_upChanging(value);
					this.SendPropertyChanging();
					this._courier_picked_up = value;
					this.SendPropertyChanged("courier_picked_up");
					this.Oncourier_picked_upChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_courier_reference", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string courier_reference
		{
			get
			{
				return this._courier_reference;
			}
			set
			{
				if ((this._courier_reference != value))
				{
					this.Oncourier_referenceChanging(value);
					this.SendPropertyChanging();
					this._courier_reference = value;
					this.SendPropertyChanged("courier_reference");
					this.Oncourier_referenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_courier_pickup", DbType="DateTime NOT NULL")]
		public System.DateTime date_courier_pickup
		{
			get
			{
				return this._date_courier_pickup;
			}
			set
			{
				if ((this._date_courier_pickup != value))
				{
					this.Ondate_courier_pickupChanging(value);
					this.SendPropertyChanging();
					this._date_courier_pickup = value;
					this.SendPropertyChanged("date_courier_pickup");
					this.Ondate_courier_pickupChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date_delivered", DbType="DateTime NOT NULL")]
		public System.DateTime date_delivered
		{
			get
			{
				return this._date_delivered;
			}
			set
			{
				if ((this._date_delivered != value))
				{
					this.Ondate_deliveredChanging(value);
					this.SendPropertyChanging();
					this._date_delivered = value;
					this.SendPropertyChanged("date_delivered");
					this.Ondate_deliveredChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_is_backorder", DbType="Bit NOT NULL")]
		public bool is_backorder
		{
			get
			{
				return this._is_backorder;
			}
			set
			{
				if ((this._is_backorder != value))
				{
					this.Onis_backorderChanging(value);
					this.SendPropertyChanging();
					this._is_backorder = value;
					this.SendPropertyChanged("is_backorder");
					this.Onis_backorderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_backorder_placed", DbType="Bit NOT NULL")]
		public bool backorder_placed
		{
			get
			{
				return this._backorder_placed;
			}
			set
			{
				if ((this._backorder_placed != value))
				{
					this.Onbackorder_placedChanging(value);
					this.SendPropertyChanging();
					this._backorder_placed = value;
					this.SendPropertyChanged("backorder_placed");
					this.Onbackorder_placedChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX), so unlike the 50-character reference columns this one has no fixed length
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_back_ordered_from", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string back_ordered_from
		{
			get
			{
				return this._back_ordered_from;
			}
			set
			{
				if ((this._back_ordered_from != value))
				{
					this.Onback_ordered_fromChanging(value);
					this.SendPropertyChanging();
					this._back_ordered_from = value;
					this.SendPropertyChanged("back_ordered_from");
					this.Onback_ordered_fromChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_backorder_reference", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string backorder_reference
		{
			get
			{
				return this._backorder_reference;
			}
			set
			{
				if ((this._backorder_reference != value))
				{
					this.Onbackorder_referenceChanging(value);
					this.SendPropertyChanging();
					this._backorder_reference = value;
					this.SendPropertyChanged("backorder_reference");
					this.Onbackorder_referenceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_backorder_received", DbType="Bit NOT NULL")]
		public bool backorder_received
		{
			get
			{
				return this._backorder_received;
			}
			set
			{
				if ((this._backorder_received != value))
				{
					this.Onbackorder_receivedChanging(value);
					this.SendPropertyChanging();
					this._backorder_received = value;
					this.SendPropertyChanged("backorder_received");
					this.Onbackorder_receivedChanged();
				}
			}
		}
		
		/// <summary>
		/// Also a Date column, so any time of day is not stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bo_received_date", DbType="Date NOT NULL")]
		public System.DateTime bo_received_date
		{
			get
			{
				return this._bo_received_date;
			}
			set
			{
				if ((this._bo_received_date != value))
				{
					this.Onbo_received_dateChanging(value);
					this.SendPropertyChanging();
					this._bo_received_date = value;
					this.SendPropertyChanged("bo_received_date");
					this.Onbo_received_dateChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins this row's OrderID to the Order's OrderId key. IsForeignKey marks this side as the
		/// one that holds the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderAllocatedStock", Storage="_Order", ThisKey="OrderID", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				// Returns whatever Order the EntityRef holds, which is null when none is set.
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				// Goes on when a different order is given, or when the reference was never loaded
				// or assigned. So the first assignment, even of null, marks the reference as
				// assigned and locks OrderID.
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					// Order has no partial Changing hook, so only the event is raised.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old order's
						// collection. If that removal calls back into this setter, the nested call
						// sees nothing to change and stops.
						this._Order.Entity = null;
						previousValue.OrderAllocatedStocks.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new order's collection keeps both sides of the
						// relation in step.
						value.OrderAllocatedStocks.Add(this);
						// Writes the key field directly, because the OrderID setter would now
						// throw. For example, assigning an Order whose OrderId is 42 sets OrderID
						// to 42 with no OrderID event or hook.
						this._OrderID = value.OrderId;
					}
					else
					{
						// Clearing the order resets the key to 0.
						this._OrderID = default(int);
					}
					// Only Order is reported as changed, even though OrderID may have changed too.
					this.SendPropertyChanged("Order");
				}
			}
		}

		/// <summary>
		/// Virtual, so a subclass can change how the event is raised. It does nothing when no one
		/// listens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args on each call, carrying the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
