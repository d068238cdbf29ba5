/*
 * Maps each row of dbo.OrderShippingLine to a tracked LINQ to SQL object: a shipping method and
 * its total and tax for one order. Column setters act only on a real change, running hooks and
 * raising events around the store. The OrderId key can be set directly only until the Order
 * reference is loaded or assigned. After that, setting Order keeps the key and the order's
 * OrderShippingLines collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace eCommLib
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderShippingLine")]
	public partial class OrderShippingLine : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object with an empty name, reused for every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		/// <summary>
		/// A plain int column, separate from the identity key id; no association uses it here.
		/// </summary>
		private int _shipping_line_id;
		
		/// <summary>
		/// The foreign key field, named the same as the Order's key it matches.
		/// </summary>
		private int _OrderId;
		
		private string _method_title;
		
		private string _method_id;
		
		private double _total;
		
		private double _total_tax;
		
		/// <summary>
		/// Empty until Order is set or loaded, which is when OrderId stops accepting direct
		/// changes.
		/// </summary>
		private EntityRef<Order> _Order;
		
		partial void OnCreated();
		partial void OnidChanging(int value);
		partial void OnidChanged();
		partial void Onshipping_line_idChanging(int value);
		partial void Onshipping_line_idChanged();
		partial void OnOrderIdChanging(int value);
		partial void OnOrderIdChanged();
		partial void Onmethod_titleChanging(string value);
		partial void Onmethod_titleChanged();
		partial void Onmethod_idChanging(string value);
		partial void Onmethod_idChanged();
		partial void OntotalChanging(double value);
		partial void OntotalChanged();
		partial void Ontotal_taxChanging(double value);
		partial void Ontotal_taxChanged();
		
    public event PropertyChangingEventHandler PropertyChanging;
		
    public event PropertyChangedEventHandler PropertyChanged;

		public OrderShippingLine()
		{
			this._Order = default(EntityRef<Order>);
			OnCreated();
		}
		
		/// <summary>
		/// The database identity fills this in, and AutoSync.OnInsert copies it back after insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shipping_line_id", DbType="Int NOT NULL")]
		public int shipping_line_id
		{
			get
			{
				return this._shipping_line_id;
			}
			set
			{
				if ((this._shipping_line_id != value))
				{
					this.Onshipping_line_idChanging(value);
					this.SendPropertyChanging();
					this._shipping_line_id = value;
					this.SendPropertyChanged("shipping_line_id");
					this.Onshipping_line_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="Int NOT NULL")]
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
					// Throws when an Order is already attached, so the key and the reference
					// cannot disagree.
					if (this._Order.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOrderIdChanging(value);
					this.SendPropertyChanging();
					this._OrderId = value;
					this.SendPropertyChanged("OrderId");
					this.OnOrderIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Starts null but maps to a NOT NULL NVarChar(50) column, so it needs a value before
		/// insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_method_title", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string method_title
		{
			get
			{
				return this._method_title;
			}
			set
			{
				if ((this._method_title != value))
				{
					this.Onmethod_titleChanging(value);
					this.SendPropertyChanging();
					this._method_title = value;
					this.SendPropertyChanged("method_title");
					this.Onmethod_titleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_method_id", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string method_id
		{
			get
			{
				return this._method_id;
			}
			set
			{
				if ((this._method_id != value))
				{
					this.Onmethod_idChanging(value);
					this.SendPropertyChanging();
					this._method_id = value;
					this.SendPropertyChanged("method_id");
					this.Onmethod_idChanged();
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
		/// ThisKey and OtherKey are both OrderId: this row's key matches the Order's key of the
		/// same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Order_OrderShippingLine", Storage="_Order", ThisKey="OrderId", OtherKey="OrderId", IsForeignKey=true)]
		public Order Order
		{
			get
			{
				return this._Order.Entity;
			}
			set
			{
				Order previousValue = this._Order.Entity;
				// The first assignment, even of null, passes this check and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Order.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared first, so a callback from removing this line from the old
						// order's collection sees no change.
						this._Order.Entity = null;
						previousValue.OrderShippingLines.Remove(this);
					}
					this._Order.Entity = value;
					if ((value != null))
					{
						value.OrderShippingLines.Add(this);
						// Set on the field, as the OrderId setter would now throw; no OrderId
						// event is raised.
						this._OrderId = value.OrderId;
					}
					else
					{
						// A null order leaves the key at 0.
						this._OrderId = default(int);
					}
					this.SendPropertyChanged("Order");
				}
			}
		}
		
		/// <summary>
		/// Virtual; nothing is raised when PropertyChanging has no listeners.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
