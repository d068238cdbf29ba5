/*
 * Maps one row of dbo.FromOcto onto a LINQ to SQL entity: an identity key, a required item code,
 * optional text, three bit flags, nullable package and product dimensions, and two image columns.
 * Every setter follows the same steps: it skips a value equal to the current one, raises
 * PropertyChanging before writing the field, and raises PropertyChanged after it. The DataContext
 * listens to PropertyChanging to keep the original values for change tracking. That order lets
 * updates and concurrency checks compare against the loaded state. When rows are loaded, LINQ to
 * SQL writes the private fields named in Storage directly, so no change events fire during
 * materialization.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Maps dbo.FromOcto: one item as the supplier describes it, matched to Inventory by item code or barcode.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FromOcto")]
	public class FromOcto : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every pending change, so no
		/// allocation is made per set. The listener only learns that some property of this object
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _ItemCode;
		
		private string _Description;
		
		private string _product_description;
		
		private string _keywords;
		
		private bool _is_featured;
		
		private bool _PublishWeb;
		
		private bool _restricted;
		
		private double? _Package_depth;
		
		private double? _Package_height;
		
		private double? _Package_weight;
		
		private double? _Package_width;
		
		private double? _Product_depth;
		
		private double? _Product_height;
		
		private double? _Product_weight;
		
		private double? _Product_width;
		
		private System.Data.Linq.Binary _Picture;
		
		private System.Data.Linq.Binary _Picture2;
		
		public FromOcto()
		{
		}
		
		/// <summary>
		/// The database assigns ID from an IDENTITY column, and a value set here before insert is
		/// not sent. After SubmitChanges inserts the row, AutoSync.OnInsert reads the new value
		/// back into _ID, so until then a new object holds 0.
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
					// PropertyChanging must go out before the field is assigned, so a tracker can
					// copy the old value first. Assigning the value ID already holds skips all
					// three steps and leaves the row unmodified.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false mirrors the NOT NULL column, so ItemCode must hold a string of at most
		/// 50 characters before the row is submitted.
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
				if ((this._ItemCode != value))
				{
					this.SendPropertyChanging();
					this._ItemCode = value;
					this.SendPropertyChanged("ItemCode");
				}
			}
		}
		
		/// <summary>
		/// Description and product_description are separate NVarChar(MAX) columns. Either may be
		/// null and is stored as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_product_description", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_keywords", DbType="NVarChar(MAX)")]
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
		
		/// <summary>
		/// The three Bit NOT NULL flags map to plain bools, so a new object sends false for each
		/// one unless it is set.
		/// </summary>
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
		
		/// <summary>
		/// The dimensions and weights are nullable Float columns, and null stores SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_depth", DbType="Float")]
		public double? Package_depth
		{
			get
			{
				return this._Package_depth;
			}
			set
			{
				// The lifted != treats null to 0 as a change and null to null as no change. NaN is
				// unequal to itself, so assigning NaN raises the events every time.
				if ((this._Package_depth != value))
				{
					this.SendPropertyChanging();
					this._Package_depth = value;
					this.SendPropertyChanged("Package_depth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_height", DbType="Float")]
		public double? Package_height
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_weight", DbType="Float")]
		public double? Package_weight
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Package_width", DbType="Float")]
		public double? Package_width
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_depth", DbType="Float")]
		public double? Product_depth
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_height", DbType="Float")]
		public double? Product_height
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_weight", DbType="Float")]
		public double? Product_weight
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Product_width", DbType="Float")]
		public double? Product_width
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
		/// Image columns use UpdateCheck.Never because SQL Server cannot compare image values in
		/// the WHERE clause of an optimistic concurrency check. The other columns keep the default
		/// check, so an update still ends in a change conflict if any of them changed in the
		/// database after loading.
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
		/// Raised before any mapped property changes; a DataContext attaches here to learn which
		/// objects may need saving.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived entity can alter how notices go out. With no handlers attached,
		/// setters just assign the field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, each call allocates new args carrying the property's own
		/// name, which listeners such as data bindings use to refresh that one value.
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
