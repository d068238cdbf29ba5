/*
 * Maps each row of dbo.OrderLineItems to a tracked LINQ to SQL object: a product line of an order,
 * with its quantity, tax class, price and total columns. Each column setter follows the same
 * change-only pattern of partial hooks and PropertyChanging and PropertyChanged events. The
 * OrderID key is locked once the Order reference is loaded or assigned, and setting Order keeps
 * the order's OrderLineItems collection and the key in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace eCommLib
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderLineItems")]
	public partial class OrderLineItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty property name, reused for every PropertyChanging event so that
		/// no allocation occurs.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL fills these fields through each Storage name when loading rows, bypassing
		/// setters, hooks and events.
		/// </summary>
		private int _id;
		
		private int _OrderID;
		
		/// <summary>
		/// Starts null, yet its column is NOT NULL with CanBeNull=false, so it and the other string
		/// fields must be set before insert.
		/// </summary>
		private string _name;
		
		private int _product_id;

		private int _variation_id;
		
		private int _quantity;
		
		private string _tax_class;
		
		/// <summary>
		/// None of the money fields is computed from another here; each is stored exactly as set,
		/// as a SQL Float.
		/// </summary>
		private double _subtotal;

		private double _subtotal_tax;
		
		private double _total;

		private double _total_tax;
		
		private string _sku;

		private double _price;
		
		/// <summary>
		/// Empty until Order is loaded or assigned; only while it stays empty can OrderID be set
		/// directly.
		/// </summary>
		private EntityRef<Order> _Order;
		
		partial void OnCreated();
		partial void OnidChanging(int value);
		partial void OnidChanged();
		partial void OnOrderIDChanging(int value);
		partial void OnOrderIDChanged();
		partial void OnnameChanging(string value);
		partial void OnnameChanged();
		partial void Onproduct_idChanging(int value);
		partial void Onproduct_idChanged();
		partial void Onvariation_idChanging(int value);
		partial void Onvariation_idChanged();
		partial void OnquantityChanging(int value);
		partial void OnquantityChanged();
		partial void Ontax_classChanging(string value);
		partial void Ontax_classChanged();
		partial void OnsubtotalChanging(double value);
		partial void OnsubtotalChanged();
		partial void Onsubtotal_taxChanging(double value);
		partial void Onsubtotal_taxChanged();
		partial void OntotalChanging(double value);
		partial void OntotalChanged();
		partial void Ontotal_taxChanging(double value);
		partial void Ontotal_taxChanged();
		partial void OnskuChanging(string value);
		partial void OnskuChanged();
		partial void OnpriceChanging(double value);
		partial void OnpriceChanged();
		
    public event PropertyChangingEventHandler PropertyChanging;
		
    public event PropertyChangedEventHandler PropertyChanged;

		public OrderLineItem()
		{
			this._Order = default(EntityRef<Order>);
			OnCreated();
		}

		/// <summary>
		/// A database identity key, read back into _id after insert by AutoSync.OnInsert; it is 0
		/// on a new object until then.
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
				// Assigning the stored value raises no events and runs no hooks.
				if ((this._id != value))
				{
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
				if ((this._OrderID != value))
				{
					// With an Order already loaded or assigned, changing the key alone throws; set
					// Order instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.OnnameChanging(value);
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
					this.OnnameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_product_id", DbType="Int NOT NULL")]
		public int product_id
		{
			get
			{
				return this._product_id;
			}
			set
			{
				if ((this._product_id != value))
				{
					this.Onproduct_idChanging(value);
					this.SendPropertyChanging();
					this._product_id = value;
					this.SendPropertyChanged("product_id");
					this.Onproduct_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_variation_id", DbType="Int NOT NULL")]
		public int variation_id
		{
			get
			{
				return this._variation_id;
			}
			set
			{
				if ((this._variation_id != value))
				{
					this.Onvariation_idChanging(value);
					this.SendPropertyChanging();
					this._variation_id = value;
					this.SendPropertyChanged("variation_id");
					this.Onvariation_idChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tax_class", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string tax_class
		{
			get
			{
				return this._tax_class;
			}
			set
			{
				if ((this._tax_class != value))
				{
					this.Ontax_classChanging(value);
					this.SendPropertyChanging();
					this._tax_class = value;
					this.SendPropertyChanged("tax_class");
					this.Ontax_classChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subtotal", DbType="Float NOT NULL")]
		public double subtotal
		{
			get
			{
				return this._subtotal;
			}
			set
			{
				if ((this._subtotal != value))
				{
					this.OnsubtotalChanging(value);
					this.SendPropertyChanging();
					this._subtotal = value;
					this.SendPropertyChanged("subtotal");
					this.OnsubtotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subtotal_tax", DbType="Float NOT NULL")]
		public double subtotal_tax
		{
			get
			{
				return this._subtotal_tax;
			}
			set
			{
				if ((this._subtotal_tax != value))
				{
					this.Onsubtotal_taxChanging(value);
					this.SendPropertyChanging();
					this._subtotal_tax = value;
					this.SendPropertyChanged("subtotal_tax");
					this.Onsubtotal_taxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_total", DbType="Float NOT NULL")]
		public double total
		{
			get
			{
				return this._total;
			}
			set
			{
				if ((this._total != value))
				{
					this.OntotalChanging(value);
					this.SendPropertyChanging();
					this._total = value;
					this.SendPropertyChanged("total");
					this.OntotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_total_tax", DbType="Float NOT NULL")]
		public double total_tax
		{
			get
			{
				return this._total_tax;
			}
			set
			{
				if ((this._total_tax != value))
				{
					this.Ontotal_taxChanging(value);
					this.SendPropertyChanging();
					this._total_tax = value;
					this.SendPropertyChanged("total_tax");
					this.Ontotal_taxChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the 50-character SKU column of OrderAllocatedStock, this one is NVarChar(MAX).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sku", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_price", DbType="Float NOT NULL")]
		public double price
		{
			get
			{
				return this._price;
			}
			set
			{
				// A NaN price never equals itself, so assigning NaN over NaN still raises the
				// events.
				if ((this._price != value))
				{
					this.OnpriceChanging(value);
					this.SendPropertyChanging();
					this._price = value;
					this.SendPropertyChanged("price");
					this.OnpriceChanged();
				}
			}
		}
		
		/// <summary>
		/// Links OrderID to the Order's OrderId key, with this side holding the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderLineItem", Storage="_Order", ThisKey="OrderID", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				// The first assignment, even of null, goes through and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal from the old order's OrderLineItems, so a call
						// back into this setter finds no change.
						this._Order.Entity = null;
						previousValue.OrderLineItems.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						value.OrderLineItems.Add(this);
						// Written to the field directly since the OrderID setter would throw now.
						// An Order with OrderId 7 gives OrderID 7, with no OrderID event.
						this._OrderID = value.OrderId;
					}
					else
					{
						// With no order, the key drops back to 0.
						this._OrderID = default(int);
					}
					this.SendPropertyChanged("Order");
				}
			}
		}

		/// <summary>
		/// Virtual; raises PropertyChanging only when a listener is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args with the property name on each call.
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
