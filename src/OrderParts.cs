/*
 * Maps four per-order tables (tax lines, shipping and billing addresses, notes) and the customers
 * table to LINQ to SQL entities. Each child entity holds the order id twice: as a key column and
 * through an EntityRef<Order>. Setting Order copies the order's id into the key and moves the
 * entity from the old order's collection to the new one. Setting the key directly is refused once
 * an order is loaded or assigned. Customer owns an EntitySet<Order> whose add and remove callbacks
 * point each order back at the customer, and every property write raises PropertyChanging before
 * the field changes and PropertyChanged after it, for LINQ to SQL change tracking.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// OrderId is both the whole primary key and the foreign key to the order, so the mapping
	/// identifies at most one row of dbo.OrderTaxLines per order.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderTaxLines")]
	public class OrderTaxLine : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging
		/// notification, so listeners learn only that some property of this entity is about to
		/// change; only PropertyChanged names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OrderId;
		
		/// <summary>
		/// Holds the related order once it is loaded or assigned; until then Entity is null and
		/// HasLoadedOrAssignedValue is false, which is what both setters below test.
		/// </summary>
		private EntityRef<Order> _Order;
		
		public OrderTaxLine()
		{
			this._Order = default(EntityRef<Order>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				// Writing the value already held raises no events.
				if ((this._OrderId != value))
				{
					// Once an order is present the key must come from it, since a different key
					// would disagree with Order, so LINQ to SQL's exception is thrown and neither
					// value changes.
					if (this._Order.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is sent before the field is written, so a tracker can capture the
					// old value, and Changed is sent after.
					this.SendPropertyChanging();
					this._OrderId = value;
					this.SendPropertyChanged("OrderId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderTaxLine", Storage="_Order", ThisKey="OrderId", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				// The second test lets the first assignment through even when it equals the
				// current null, so setting Order = null on a fresh entity still marks the
				// reference assigned and sets the key to 0.
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old order's collection is updated,
						// so if that removal leads back into this setter with null, previousValue
						// is already null, the reference counts as assigned, and the guard above
						// makes the call a no-op.
						this._Order.Entity = null;
						previousValue.OrderTaxLines.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						// Likewise the reference already holds value when the new order's
						// collection is updated, so a call back with the same order stops at the
						// guard.
						value.OrderTaxLines.Add(this);
						// The key is written to the field rather than through OrderId, which would
						// throw now that the reference is assigned; for an order whose OrderId is
						// 42 the key becomes 42, and only the Order change event is raised.
						this._OrderId = value.OrderId;
					}
					else
					{
						// With no order the key falls back to 0.
						this._OrderId = default(int);
					}
					this.SendPropertyChanged("Order");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached; it is virtual, so a subclass may override it.
		/// </summary>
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
				// A new args object per call carries the property name, such as "OrderId" or
				// "Order".
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Same key and reference handling as OrderTaxLine, for dbo.OrderShippingAdd: OrderId is the
	/// only key, so there is at most one row per order, and Order keeps the order's
	/// OrderShippingAdds collection in step.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderShippingAdd")]
	public class OrderShippingAdd : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OrderId;
		
		private EntityRef<Order> _Order;
		
		public OrderShippingAdd()
		{
			this._Order = default(EntityRef<Order>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					// Throws for the same reason as OrderTaxLine.OrderId: once Order is set, the
					// key follows it.
					if (this._Order.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrderId = value;
					this.SendPropertyChanged("OrderId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderShippingAdd", Storage="_Order", ThisKey="OrderId", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared and re-set in the same order as in
						// OrderTaxLine, so calls back from OrderShippingAdds stop at the guard.
						this._Order.Entity = null;
						previousValue.OrderShippingAdds.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						value.OrderShippingAdds.Add(this);
						this._OrderId = value.OrderId;
					}
					else
					{
						this._OrderId = default(int);
					}
					this.SendPropertyChanged("Order");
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

	/// <summary>
	/// Same handling again for dbo.OrderNotes, kept in step with the order's OrderNotes collection;
	/// with OrderId the whole key, each order has at most one row here.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderNotes")]
	public class OrderNote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OrderId;
		
		private EntityRef<Order> _Order;
		
		public OrderNote()
		{
			this._Order = default(EntityRef<Order>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					if (this._Order.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrderId = value;
					this.SendPropertyChanged("OrderId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderNote", Storage="_Order", ThisKey="OrderId", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Order.Entity = null;
						previousValue.OrderNotes.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						value.OrderNotes.Add(this);
						this._OrderId = value.OrderId;
					}
					else
					{
						this._OrderId = default(int);
					}
					this.SendPropertyChanged("Order");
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

	/// <summary>
	/// Same handling for dbo.OrderBillingAdd, except that the key property is spelled Orderid while
	/// the Order side still names its column OrderId.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderBillingAdd")]
	public class OrderBillingAdd : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Orderid;
		
		private EntityRef<Order> _Order;
		
		public OrderBillingAdd()
		{
			this._Order = default(EntityRef<Order>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Orderid", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Orderid
		{
			get
			{
				return this._Orderid;
			}
			set
			{
				if ((this._Orderid != value))
				{
					if (this._Order.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Orderid = value;
					this.SendPropertyChanged("Orderid");
				}
			}
		}
		
		/// <summary>
		/// ThisKey names Orderid on this side and OtherKey names OrderId on Order, which is where
		/// the two spellings are paired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderBillingAdd", Storage="_Order", ThisKey="Orderid", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Order.Entity = null;
						previousValue.OrderBillingAdds.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						value.OrderBillingAdds.Add(this);
						// Copies Order.OrderId into _Orderid, bypassing the Orderid setter as
						// OrderTaxLine does.
						this._Orderid = value.OrderId;
					}
					else
					{
						this._Orderid = default(int);
					}
					this.SendPropertyChanged("Order");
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

	/// <summary>
	/// Parent side of Customer_Order: it holds no reference to check, so cust_id can be changed
	/// freely, and its orders live in an EntitySet.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Customers")]
	public class Customer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cust_id;
		
		private EntitySet<Order> _Orders;
		
		public Customer()
		{
			// The set calls attach_Orders for each order added to it and detach_Orders for each
			// one removed, which is how adding to Orders also updates the order's own Customer.
			this._Orders = new EntitySet<Order>(new Action<Order>(this.attach_Orders), new Action<Order>(this.detach_Orders));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cust_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cust_id
		{
			get
			{
				return this._cust_id;
			}
			set
			{
				if ((this._cust_id != value))
				{
					this.SendPropertyChanging();
					this._cust_id = value;
					this.SendPropertyChanged("cust_id");
				}
			}
		}
		
		/// <summary>
		/// Orders match when their customer_id equals this cust_id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Customer_Order", Storage="_Orders", ThisKey="cust_id", OtherKey="customer_id")]
		public EntitySet<Order> Orders
		{
			get
			{
				return this._Orders;
			}
			set
			{
				// Assign replaces the set's contents with those of value instead of swapping the
				// set object, so the callbacks still run for the orders moved in and out.
				this._Orders.Assign(value);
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
		
		/// <summary>
		/// Raises PropertyChanging on the customer, then points the order at it; detach_Orders does
		/// the same with null.
		/// </summary>
		private void attach_Orders(Order entity)
		{
			this.SendPropertyChanging();
			entity.Customer = this;
		}
		
		private void detach_Orders(Order entity)
		{
			this.SendPropertyChanging();
			entity.Customer = null;
		}
	}
}
