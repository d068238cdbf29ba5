/*
 * Maps one row of the dbo.SiteUrls table to an object through LINQ to SQL attributes, holding a
 * site's name, two connection strings, an API key, a set of endpoint URLs and credentials, several
 * on/off flags and a numeric discount. Every property setter follows the same pattern: it compares
 * the new value with the backing field and, only when they differ, raises PropertyChanging, stores
 * the value, then raises PropertyChanged with the property's name. A DataContext that tracks this
 * entity relies on that order: the changing event lets it record the row's original values before
 * the field is overwritten, and the changed event marks the row for the next submit.
 */
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;


namespace eCommLib
{
	/// <summary>
	/// The table name here must match the database table exactly, because LINQ to SQL builds its
	/// SELECT, INSERT and UPDATE statements from it and from the column attributes below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SiteUrls")]
	public class SiteUrlGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name serves every PropertyChanging
		/// notification, so no allocation happens per change. Handlers of that event cannot tell
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each Storage value in the column attributes names one of these fields. LINQ to SQL
		/// writes the field directly when it loads a row, so loading does not run the setters or
		/// raise any change events.
		/// </summary>
		private int _id;
		
		private string _Name;
		
		private string _ElmeRoConnString;
		
		private string _RenrovanCommConnString;
		
		private string _ApiKey;
		
		private string _ProductURL;
		
		private string _OrderURL;
		
		private string _BaseUrl;
		
		private string _BaseUploadUrl;
		
		private string _CustomerKey;
		
		private string _CustomerSecret;
		
		private string _JTWBaseURL;
		
		private string _JTWTokenURL;
		
		private string _JTWTokenValidateURL;
		
		private string _JTWTokenRefreshURL;
		
		private string _JTWUploadURL;
		
		private string _JTWUser;
		
		private string _JTWPassword;
		
		private string _BranchURL;
		
		private string _AIJTWBaseURL;
		
		private string _AIJTWProductURL;
		
		private string _AIJTWImageURL;
		
		private string _AIJTWTokenURL;
		
		private string _AIJTWUser;
		
		private string _AIJTWPassword;
		
		private bool _IsActive;
		
		private bool _DescrUppercase;
		
		private string _JWTAuthPlugin;
		
		private bool _IncludeBrands;

		private double _eCommPriceDisc;
		
		/// <summary>
		/// Leaves every field at its default: id 0, strings null, bools false and eCommPriceDisc 0.
		/// Each string column is declared NOT NULL, so all of them must be assigned before the
		/// object is inserted, or the database rejects the row.
		/// </summary>
		public SiteUrlGroup()
		{
		}
		
		/// <summary>
		/// Because the column is an identity and IsDbGenerated is set, the value is left out of the
		/// INSERT and comes from the database. AutoSync.OnInsert copies the generated key back into
		/// _id once the insert is submitted, so a new object reads 0 until then.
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
				// Comparing before assigning keeps an unchanged value from marking the row dirty.
				// For strings, != compares contents, so assigning an equal string held in a
				// different instance raises no events.
				if ((this._id != value))
				{
					// Must run before the assignment; if the order were swapped, the tracker would
					// capture the new value as the original and the edit would never reach the
					// database.
					this.SendPropertyChanging();
					this._id = value;
					// The name passed here has to match the property name exactly, because
					// listeners identify the changed property by this string.
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// The column is declared NOT NULL, so a null assigned here is only rejected when the
		/// change is submitted, not at the moment of assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElmeRoConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ElmeRoConnString
		{
			get
			{
				return this._ElmeRoConnString;
			}
			set
			{
				if ((this._ElmeRoConnString != value))
				{
					this.SendPropertyChanging();
					this._ElmeRoConnString = value;
					this.SendPropertyChanged("ElmeRoConnString");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenrovanCommConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string RenrovanCommConnString
		{
			get
			{
				return this._RenrovanCommConnString;
			}
			set
			{
				if ((this._RenrovanCommConnString != value))
				{
					this.SendPropertyChanging();
					this._RenrovanCommConnString = value;
					this.SendPropertyChanged("RenrovanCommConnString");
				}
			}
		}
		
		/// <summary>
		/// Only this text column is limited to 50 characters. Longer values exceed the column's
		/// declared width and fail when submitted, while the NVarChar(MAX) columns have no such
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApiKey", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ApiKey
		{
			get
			{
				return this._ApiKey;
			}
			set
			{
				if ((this._ApiKey != value))
				{
					this.SendPropertyChanging();
					this._ApiKey = value;
					this.SendPropertyChanged("ApiKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ProductURL
		{
			get
			{
				return this._ProductURL;
			}
			set
			{
				if ((this._ProductURL != value))
				{
					this.SendPropertyChanging();
					this._ProductURL = value;
					this.SendPropertyChanged("ProductURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string OrderURL
		{
			get
			{
				return this._OrderURL;
			}
			set
			{
				if ((this._OrderURL != value))
				{
					this.SendPropertyChanging();
					this._OrderURL = value;
					this.SendPropertyChanged("OrderURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUrl", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string BaseUrl
		{
			get
			{
				return this._BaseUrl;
			}
			set
			{
				if ((this._BaseUrl != value))
				{
					this.SendPropertyChanging();
					this._BaseUrl = value;
					this.SendPropertyChanged("BaseUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUploadUrl", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string BaseUploadUrl
		{
			get
			{
				return this._BaseUploadUrl;
			}
			set
			{
				if ((this._BaseUploadUrl != value))
				{
					this.SendPropertyChanging();
					this._BaseUploadUrl = value;
					this.SendPropertyChanged("BaseUploadUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerKey", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CustomerKey
		{
			get
			{
				return this._CustomerKey;
			}
			set
			{
				if ((this._CustomerKey != value))
				{
					this.SendPropertyChanging();
					this._CustomerKey = value;
					this.SendPropertyChanged("CustomerKey");
				}
			}
		}
		
		/// <summary>
		/// Stored and returned as plain text like every other string here. Nothing in this class
		/// encodes or hides the value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerSecret", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CustomerSecret
		{
			get
			{
				return this._CustomerSecret;
			}
			set
			{
				if ((this._CustomerSecret != value))
				{
					this.SendPropertyChanging();
					this._CustomerSecret = value;
					this.SendPropertyChanged("CustomerSecret");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWBaseURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWBaseURL
		{
			get
			{
				return this._JTWBaseURL;
			}
			set
			{
				if ((this._JTWBaseURL != value))
				{
					this.SendPropertyChanging();
					this._JTWBaseURL = value;
					this.SendPropertyChanged("JTWBaseURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWTokenURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWTokenURL
		{
			get
			{
				return this._JTWTokenURL;
			}
			set
			{
				if ((this._JTWTokenURL != value))
				{
					this.SendPropertyChanging();
					this._JTWTokenURL = value;
					this.SendPropertyChanged("JTWTokenURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWTokenValidateURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWTokenValidateURL
		{
			get
			{
				return this._JTWTokenValidateURL;
			}
			set
			{
				if ((this._JTWTokenValidateURL != value))
				{
					this.SendPropertyChanging();
					this._JTWTokenValidateURL = value;
					this.SendPropertyChanged("JTWTokenValidateURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWTokenRefreshURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWTokenRefreshURL
		{
			get
			{
				return this._JTWTokenRefreshURL;
			}
			set
			{
				if ((this._JTWTokenRefreshURL != value))
				{
					this.SendPropertyChanging();
					this._JTWTokenRefreshURL = value;
					this.SendPropertyChanged("JTWTokenRefreshURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWUploadURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWUploadURL
		{
			get
			{
				return this._JTWUploadURL;
			}
			set
			{
				if ((this._JTWUploadURL != value))
				{
					this.SendPropertyChanging();
					this._JTWUploadURL = value;
					this.SendPropertyChanged("JTWUploadURL");
				}
			}
		}
		
		/// <summary>
		/// The JTW and AIJTW groups below each have their own URLs and user/password pair, and each
		/// is tracked separately like every other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWUser", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWUser
		{
			get
			{
				return this._JTWUser;
			}
			set
			{
				if ((this._JTWUser != value))
				{
					this.SendPropertyChanging();
					this._JTWUser = value;
					this.SendPropertyChanged("JTWUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWPassword", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWPassword
		{
			get
			{
				return this._JTWPassword;
			}
			set
			{
				if ((this._JTWPassword != value))
				{
					this.SendPropertyChanging();
					this._JTWPassword = value;
					this.SendPropertyChanged("JTWPassword");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string BranchURL
		{
			get
			{
				return this._BranchURL;
			}
			set
			{
				if ((this._BranchURL != value))
				{
					this.SendPropertyChanging();
					this._BranchURL = value;
					this.SendPropertyChanged("BranchURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWBaseURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWBaseURL
		{
			get
			{
				return this._AIJTWBaseURL;
			}
			set
			{
				if ((this._AIJTWBaseURL != value))
				{
					this.SendPropertyChanging();
					this._AIJTWBaseURL = value;
					this.SendPropertyChanged("AIJTWBaseURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWProductURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWProductURL
		{
			get
			{
				return this._AIJTWProductURL;
			}
			set
			{
				if ((this._AIJTWProductURL != value))
				{
					this.SendPropertyChanging();
					this._AIJTWProductURL = value;
					this.SendPropertyChanged("AIJTWProductURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWImageURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWImageURL
		{
			get
			{
				return this._AIJTWImageURL;
			}
			set
			{
				if ((this._AIJTWImageURL != value))
				{
					this.SendPropertyChanging();
					this._AIJTWImageURL = value;
					this.SendPropertyChanged("AIJTWImageURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWTokenURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWTokenURL
		{
			get
			{
				return this._AIJTWTokenURL;
			}
			set
			{
				if ((this._AIJTWTokenURL != value))
				{
					this.SendPropertyChanging();
					this._AIJTWTokenURL = value;
					this.SendPropertyChanged("AIJTWTokenURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWUser", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWUser
		{
			get
			{
				return this._AIJTWUser;
			}
			set
			{
				if ((this._AIJTWUser != value))
				{
					this.SendPropertyChanging();
					this._AIJTWUser = value;
					this.SendPropertyChanged("AIJTWUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWPassword", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWPassword
		{
			get
			{
				return this._AIJTWPassword;
			}
			set
			{
				if ((this._AIJTWPassword != value))
				{
					this.SendPropertyChanging();
					this._AIJTWPassword = value;
					this.SendPropertyChanged("AIJTWPassword");
				}
			}
		}
		
		/// <summary>
		/// A Bit NOT NULL column maps to a non-nullable bool, so a row loaded from the database
		/// always has a definite true or false here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrUppercase", DbType="Bit NOT NULL")]
		public bool DescrUppercase
		{
			get
			{
				return this._DescrUppercase;
			}
			set
			{
				if ((this._DescrUppercase != value))
				{
					this.SendPropertyChanging();
					this._DescrUppercase = value;
					this.SendPropertyChanged("DescrUppercase");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other text columns, this one is declared VarChar rather than NVarChar, so it
		/// is stored as non-Unicode text in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JWTAuthPlugin", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JWTAuthPlugin
		{
			get
			{
				return this._JWTAuthPlugin;
			}
			set
			{
				if ((this._JWTAuthPlugin != value))
				{
					this.SendPropertyChanging();
					this._JWTAuthPlugin = value;
					this.SendPropertyChanged("JWTAuthPlugin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludeBrands", DbType="Bit NOT NULL")]
		public bool IncludeBrands
		{
			get
			{
				return this._IncludeBrands;
			}
			set
			{
				if ((this._IncludeBrands != value))
				{
					this.SendPropertyChanging();
					this._IncludeBrands = value;
					this.SendPropertyChanged("IncludeBrands");
				}
			}
		}

		/// <summary>
		/// Float maps to a double, and the != test below is an exact comparison. For example, 0.1 +
		/// 0.2 compared with a stored 0.3 counts as different, and the row is marked changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eCommPriceDisc", DbType="Float NOT NULL")]
		public double eCommPriceDisc
		{
			get
			{
				return this._eCommPriceDisc;
			}
			set
			{
				// NaN is never equal to itself, so assigning NaN when the field already holds NaN
				// still raises both events and marks the row changed.
				if ((this._eCommPriceDisc != value))
				{
					this.SendPropertyChanging();
					this._eCommPriceDisc = value;
					this.SendPropertyChanged("eCommPriceDisc");
				}
			}
		}
		
		/// <summary>
		/// A tracking DataContext subscribes to this event; other subscribers receive the shared
		/// args with an empty property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a subclass can add behaviour before a change. An override that skips this
		/// base call stops the tracker from seeing the original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Without a subscriber the event field is null, and invoking it would throw, so the
			// call is skipped.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, this creates fresh args carrying the real property
		/// name, so handlers can react to the specific column that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Runs only after the backing field already holds the new value, so a handler that
				// reads the property sees the updated value.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
