/*
 * Maps three tables for LINQ to SQL. dbo.GTB holds rows of a short type code plus unlimited text.
 * dbo.Brands holds a brand id, name, slug, description and two flags. dbo.SiteUrls is a wide row
 * of connection strings, keys, endpoint URLs, credentials and options. Each class keeps one
 * private field per column, named in its Column attribute's Storage, so loading fills fields
 * without raising events. Setters share one sequence (compare, raise PropertyChanging, assign,
 * raise PropertyChanged), which the DataContext change tracker relies on to capture original
 * values before edits. Only the id columns are generated by the database; the caller must set
 * every other value before SubmitChanges.
 */
namespace eCommLib {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// A GTB row holds an identity id, a GTBType code of up to three characters and the GTB text
	/// itself.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GTB")]
	public class GTB : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared args object with an empty name is used for every pending change to any
		/// property of any GTB.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _GTBType;
		
		private string _GTB1;

		public GTB() {
		}

		/// <summary>
		/// id is an IDENTITY key. It stays 0 on a new object until SubmitChanges inserts the row
		/// and AutoSync.OnInsert copies the generated value back into _id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id {
			get {
				return this._id;
			}
			set {
				if ((this._id != value)) {
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// The column is NVarChar(3) NOT NULL. A code such as "ABCD" is one character too long, and
		/// it or a null is rejected by the database when the change is submitted, not when it is
		/// assigned here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GTBType", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string GTBType {
			get {
				return this._GTBType;
			}
			set {
				if ((this._GTBType != value)) {
					this.SendPropertyChanging();
					this._GTBType = value;
					this.SendPropertyChanged("GTBType");
				}
			}
		}
		
		/// <summary>
		/// C# does not let a member share its enclosing type's name, so the property is called
		/// GTB1. Name="GTB" maps it back to the GTB column, so queries filtering on GTB1 are
		/// translated to SQL on GTB.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GTB", Storage="_GTB1", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string GTB1 {
			get {
				return this._GTB1;
			}
			set {
				// String != compares contents, so assigning an equal string from another source
				// raises no events and leaves the row unchanged.
				if ((this._GTB1 != value)) {
					this.SendPropertyChanging();
					this._GTB1 = value;
					this.SendPropertyChanged("GTB1");
				}
			}
		}
		
		/// <summary>
		/// Raised ahead of any change to id, GTBType or GTB1, before the field is overwritten.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name args; nothing is sent when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args with the property's own name on each call, after the field already
		/// holds the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// A Brands row carries two integer identifiers: id is generated by the database, while BrandID
	/// is an ordinary NOT NULL column that the caller sets.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Brands")]
	public class Brand : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _BrandID;
		
		private string _BrandName;
		
		private string _Slug;
		
		private string _Description;

        private bool _Published;

        private bool _Deleted;

        public Brand() {
		}
		
		/// <summary>
		/// This is an identity key; the generated value is read back after insert, and a value set
		/// beforehand is not included in the INSERT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id {
			get {
				return this._id;
			}
			set {
				if ((this._id != value)) {
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class assigns BrandID, so a new Brand left unset stores 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BrandID", DbType="Int NOT NULL")]
		public int BrandID {
			get {
				return this._BrandID;
			}
			set {
				if ((this._BrandID != value)) {
					this.SendPropertyChanging();
					this._BrandID = value;
					this.SendPropertyChanged("BrandID");
				}
			}
		}
		
		/// <summary>
		/// BrandName, Slug and Description are all NOT NULL, and BrandName is limited to 50
		/// characters. A null in any of them, or a longer name, makes the submit fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BrandName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string BrandName {
			get {
				return this._BrandName;
			}
			set {
				if ((this._BrandName != value)) {
					this.SendPropertyChanging();
					this._BrandName = value;
					this.SendPropertyChanged("BrandName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Slug", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Slug {
			get {
				return this._Slug;
			}
			set {
				if ((this._Slug != value)) {
					this.SendPropertyChanging();
					this._Slug = value;
					this.SendPropertyChanged("Slug");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Description {
			get {
				return this._Description;
			}
			set {
				if ((this._Description != value)) {
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Published and Deleted are independent bits. Setting either only updates its column when
		/// changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Published", DbType="Bit NOT NULL")]
		public bool Published {
			get {
				return this._Published;
			}
			set {
				if ((this._Published != value)) {
					this.SendPropertyChanging();
					this._Published = value;
					this.SendPropertyChanged("Published");
				}
			}
		}
		
		/// <summary>
		/// Setting Deleted never removes the row. Queries over the Brands table still return such
		/// rows unless they filter on this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deleted", DbType="Bit NOT NULL")]
		public bool Deleted {
			get {
				return this._Deleted;
			}
			set {
				if ((this._Deleted != value)) {
					this.SendPropertyChanging();
					this._Deleted = value;
					this.SendPropertyChanged("Deleted");
				}
			}
		}
		
		/// <summary>
		/// Raised before any Brands column property is overwritten, so a tracking DataContext can
		/// keep the row's original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the same shared empty-name args for every property of the brand.
        /// </summary>
        protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Reports which property changed by name, after the new value is stored.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// One SiteUrls row gathers what the program keeps for a site: two connection strings, an API
	/// key, a customer key and secret, two groups of token endpoint URLs each with a user and
	/// password, product, order, branch and base URLs, and option flags. Values are read and
	/// written exactly as stored, with no checking or transformation in this class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SiteUrls")]
	public class SiteUrl : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// Shared empty-name args used for every pending change in this wide row.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _Name;
		
		private string _DORTALIXGroupConnString;
		
		private string _FeroxeCommConnString;
		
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

        public SiteUrl() {
		}

        /// <summary>
        /// Same identity pattern as the other tables: id is 0 on a new object until it is inserted,
        /// then synced back.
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
                    this.SendPropertyChanging();
                    this._id = value;
                    this.SendPropertyChanged("id");
                }
            }
        }
		
		/// <summary>
		/// Every text column in this class is declared NOT NULL, so each of them must hold a
		/// non-null string before a new SiteUrls row can be inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name {
			get {
				return this._Name;
			}
			set {
				if ((this._Name != value)) {
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Both connection strings are stored as plain text columns; this class never opens a
		/// connection with them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DORTALIXGroupConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DORTALIXGroupConnString {
			get {
				return this._DORTALIXGroupConnString;
			}
			set {
				if ((this._DORTALIXGroupConnString != value)) {
					this.SendPropertyChanging();
					this._DORTALIXGroupConnString = value;
					this.SendPropertyChanged("DORTALIXGroupConnString");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeroxeCommConnString", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string FeroxeCommConnString {
			get {
				return this._FeroxeCommConnString;
			}
			set {
				if ((this._FeroxeCommConnString != value)) {
					this.SendPropertyChanging();
					this._FeroxeCommConnString = value;
					this.SendPropertyChanged("FeroxeCommConnString");
				}
			}
		}
		
		/// <summary>
		/// ApiKey is the only length-capped text column here, at 50 characters; the rest are MAX.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApiKey", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ApiKey {
			get {
				return this._ApiKey;
			}
			set {
				if ((this._ApiKey != value)) {
					this.SendPropertyChanging();
					this._ApiKey = value;
					this.SendPropertyChanged("ApiKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ProductURL {
			get {
				return this._ProductURL;
			}
			set {
				if ((this._ProductURL != value)) {
					this.SendPropertyChanging();
					this._ProductURL = value;
					this.SendPropertyChanged("ProductURL");
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string OrderURL {
			get {
				return this._OrderURL;
			}
			set {
				if ((this._OrderURL != value)) {
					this.SendPropertyChanging();
					this._OrderURL = value;
					this.SendPropertyChanged("OrderURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUrl", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string BaseUrl {
			get {
				return this._BaseUrl;
			}
			set {
				if ((this._BaseUrl != value)) {
					this.SendPropertyChanging();
					this._BaseUrl = value;
					this.SendPropertyChanged("BaseUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUploadUrl", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string BaseUploadUrl {
			get {
				return this._BaseUploadUrl;
			}
			set {
				if ((this._BaseUploadUrl != value)) {
					this.SendPropertyChanging();
					this._BaseUploadUrl = value;
					this.SendPropertyChanged("BaseUploadUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerKey", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CustomerKey {
			get {
				return this._CustomerKey;
			}
			set {
				if ((this._CustomerKey != value)) {
					this.SendPropertyChanging();
					this._CustomerKey = value;
					this.SendPropertyChanged("CustomerKey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerSecret", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CustomerSecret {
			get {
				return this._CustomerSecret;
			}
			set {
				if ((this._CustomerSecret != value)) {
					this.SendPropertyChanging();
					this._CustomerSecret = value;
					this.SendPropertyChanged("CustomerSecret");
				}
			}
		}
		
		/// <summary>
		/// The JTW group holds base, token, validate, refresh and upload URLs with a user and
		/// password. The AIJTW group further down has its own base, product, image and token URLs
		/// and credentials. Nothing in this class links the two groups, so each must be set on its
		/// own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWBaseURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWBaseURL {
			get {
				return this._JTWBaseURL;
			}
			set {
				if ((this._JTWBaseURL != value)) {
					this.SendPropertyChanging();
					this._JTWBaseURL = value;
					this.SendPropertyChanged("JTWBaseURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWTokenURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWTokenURL {
			get {
				return this._JTWTokenURL;
			}
			set {
				if ((this._JTWTokenURL != value)) {
					this.SendPropertyChanging();
					this._JTWTokenURL = value;
					this.SendPropertyChanged("JTWTokenURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWTokenValidateURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWTokenValidateURL {
			get {
				return this._JTWTokenValidateURL;
			}
			set {
				if ((this._JTWTokenValidateURL != value)) {
					this.SendPropertyChanging();
					this._JTWTokenValidateURL = value;
					this.SendPropertyChanged("JTWTokenValidateURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWTokenRefreshURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWTokenRefreshURL {
			get {
				return this._JTWTokenRefreshURL;
			}
			set {
				if ((this._JTWTokenRefreshURL != value)) {
					this.SendPropertyChanging();
					this._JTWTokenRefreshURL = value;
					this.SendPropertyChanged("JTWTokenRefreshURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWUploadURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWUploadURL {
			get {
				return this._JTWUploadURL;
			}
			set {
				if ((this._JTWUploadURL != value)) {
					this.SendPropertyChanging();
					this._JTWUploadURL = value;
					this.SendPropertyChanged("JTWUploadURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWUser", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWUser {
			get {
				return this._JTWUser;
			}
			set {
				if ((this._JTWUser != value)) {
					this.SendPropertyChanging();
					this._JTWUser = value;
					this.SendPropertyChanged("JTWUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JTWPassword", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JTWPassword {
			get {
				return this._JTWPassword;
			}
			set {
				if ((this._JTWPassword != value)) {
					this.SendPropertyChanging();
					this._JTWPassword = value;
					this.SendPropertyChanged("JTWPassword");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string BranchURL {
			get {
				return this._BranchURL;
			}
			set {
				if ((this._BranchURL != value)) {
					this.SendPropertyChanging();
					this._BranchURL = value;
					this.SendPropertyChanged("BranchURL");
				}
			}
		}
		
		/// <summary>
		/// The AIJTW group has no validate, refresh or upload URL of its own; it has product and
		/// image URLs instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWBaseURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWBaseURL {
			get {
				return this._AIJTWBaseURL;
			}
			set {
				if ((this._AIJTWBaseURL != value)) {
					this.SendPropertyChanging();
					this._AIJTWBaseURL = value;
					this.SendPropertyChanged("AIJTWBaseURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWProductURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWProductURL {
			get {
				return this._AIJTWProductURL;
			}
			set {
				if ((this._AIJTWProductURL != value)) {
					this.SendPropertyChanging();
					this._AIJTWProductURL = value;
					this.SendPropertyChanged("AIJTWProductURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWImageURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWImageURL {
			get {
				return this._AIJTWImageURL;
			}
			set {
				if ((this._AIJTWImageURL != value)) {
					this.SendPropertyChanging();
					this._AIJTWImageURL = value;
					this.SendPropertyChanged("AIJTWImageURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWTokenURL", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWTokenURL {
			get {
				return this._AIJTWTokenURL;
			}
			set {
				if ((this._AIJTWTokenURL != value)) {
					this.SendPropertyChanging();
					this._AIJTWTokenURL = value;
					this.SendPropertyChanged("AIJTWTokenURL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWUser", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWUser {
			get {
				return this._AIJTWUser;
			}
			set {
				if ((this._AIJTWUser != value)) {
					this.SendPropertyChanging();
					this._AIJTWUser = value;
					this.SendPropertyChanged("AIJTWUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AIJTWPassword", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AIJTWPassword {
			get {
				return this._AIJTWPassword;
			}
			set {
				if ((this._AIJTWPassword != value)) {
					this.SendPropertyChanging();
					this._AIJTWPassword = value;
					this.SendPropertyChanged("AIJTWPassword");
				}
			}
		}
		
		/// <summary>
		/// IsActive, DescrUppercase and IncludeBrands are plain bits, false on a new object. This
		/// class stores them as given and does not act on them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive {
			get {
				return this._IsActive;
			}
			set {
				if ((this._IsActive != value)) {
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescrUppercase", DbType="Bit NOT NULL")]
		public bool DescrUppercase {
			get {
				return this._DescrUppercase;
			}
			set {
				if ((this._DescrUppercase != value)) {
					this.SendPropertyChanging();
					this._DescrUppercase = value;
					this.SendPropertyChanged("DescrUppercase");
				}
			}
		}
		
		/// <summary>
		/// Unlike the other text columns, JWTAuthPlugin is VarChar(MAX) rather than NVarChar, so it
		/// holds non-Unicode text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JWTAuthPlugin", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string JWTAuthPlugin {
			get {
				return this._JWTAuthPlugin;
			}
			set {
				if ((this._JWTAuthPlugin != value)) {
					this.SendPropertyChanging();
					this._JWTAuthPlugin = value;
					this.SendPropertyChanged("JWTAuthPlugin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludeBrands", DbType="Bit NOT NULL")]
		public bool IncludeBrands {
			get {
				return this._IncludeBrands;
			}
			set {
				if ((this._IncludeBrands != value)) {
					this.SendPropertyChanging();
					this._IncludeBrands = value;
					this.SendPropertyChanged("IncludeBrands");
				}
			}
		}
		
		/// <summary>
		/// eCommPriceDisc is a non-nullable Float, so a new object holds 0 unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eCommPriceDisc", DbType="Float NOT NULL")]
		public double eCommPriceDisc {
			get {
				return this._eCommPriceDisc;
			}
			set {
				// Because double != treats NaN as unequal to itself, assigning NaN raises both
				// change events on every set, even when the field already holds NaN.
				if ((this._eCommPriceDisc != value)) {
					this.SendPropertyChanging();
					this._eCommPriceDisc = value;
					this.SendPropertyChanged("eCommPriceDisc");
				}
			}
		}
		
		/// <summary>
		/// Raised before any of the SiteUrls properties is overwritten, giving a tracking
		/// DataContext the chance to keep original values for its concurrency check.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invokes handlers with the shared empty-name args; with none attached the setter only
		/// assigns.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates args with the changed property's name on each call, after the new value is in
		/// the field.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
