/*
 * Maps the store-side tables of the e-commerce tools to LINQ to SQL classes: users, supplier items
 * with pictures, categories, tags, a settings row, calibres, store attributes and their terms,
 * shipping classes and postal codes. Every class follows one pattern: private fields hold column
 * values, each property's attribute names its column, SQL type and key role, and each setter
 * raises PropertyChanging, stores the value and raises PropertyChanged only if the value differs.
 * Classes with identity keys get the key from the database on insert, while Attribute,
 * AttributeTerm and ShippingClass carry keys the caller must set.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Maps dbo.eCommUsers: one person who may sign in to the store tools.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.eCommUsers")]
	public class eCommUser : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every eCommUser; the changing event never names the property, so listeners
		/// cannot tell which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _UserName;
		
		private string _Password;
		
		private string _eMail;
		
		private string _Name;
		
		private string _Surname;
		
		public eCommUser()
		{
		}
		
		/// <summary>
		/// Database-assigned key, left out of the INSERT and copied back by AutoSync.OnInsert after
		/// SubmitChanges; a new user reads Id 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// UserName and Password are both NOT NULL with CanBeNull=false, so a user cannot be
		/// submitted with either left null; UserName holds at most 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				// Strings compare by value here, so assigning an equal string raises no events and
				// leaves the user unmodified.
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}
		
		/// <summary>
		/// eMail, Name and Surname are optional; eMail allows up to 255 characters, Name and
		/// Surname 100 each.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_eMail", DbType="NVarChar(255)")]
		public string eMail
		{
			get
			{
				return this._eMail;
			}
			set
			{
				if ((this._eMail != value))
				{
					this.SendPropertyChanging();
					this._eMail = value;
					this.SendPropertyChanged("eMail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Surname", DbType="NVarChar(100)")]
		public string Surname
		{
			get
			{
				return this._Surname;
			}
			set
			{
				if ((this._Surname != value))
				{
					this.SendPropertyChanging();
					this._Surname = value;
					this.SendPropertyChanged("Surname");
				}
			}
		}

		/// <summary>
		/// A DataContext tracking an eCommUser attaches to PropertyChanging; PropertyChanged is
		/// free for other listeners such as data binding.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the exact property name the setter passes, so a listener checking for "eMail" must
		/// match that casing.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps dbo.FromOctoeComm: a supplier item with its pictures, searched by clsImageSearch.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FromOctoeComm")]
	public class FromOctoeComm : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every FromOctoeComm; as in the other classes, the changing event carries no
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _ItemCode;
		
		private string _Description;
		
		private string _InvGroup;
		
		private string _InvType;
		
		private string _InvBrand;
		
		private System.Data.Linq.Binary _Picture;
		
		private System.Data.Linq.Binary _Picture2;
		
		private string _image_type;
		
		private string _file_extension;
		
		public FromOctoeComm()
		{
		}
		
		/// <summary>
		/// Identity key assigned by the database; ItemCode, not Id, is what callers look items up
		/// by, but only Id defines the row for change tracking.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// ItemCode is required and limited to 50 characters; since Id is the key, this mapping
		/// does not stop two rows sharing one ItemCode.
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
		/// Description and the three inventory columns use NVarChar(MAX), so their length is
		/// limited by the server, not by this mapping.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvGroup", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvType", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvBrand", DbType="NVarChar(MAX)")]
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
		
		/// <summary>
		/// SQL Server cannot compare image values for equality, so UpdateCheck.Never keeps the
		/// picture out of the optimistic-concurrency check LINQ to SQL adds to UPDATE and DELETE
		/// statements.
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
				// Picture may be null; replacing a stored picture with null counts as a change and
				// raises both events.
				if ((this._Picture != value))
				{
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}
		
		/// <summary>
		/// Picture2 has the same mapping as Picture: nullable image data, left out of update
		/// checks.
		/// </summary>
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
		/// image_type (up to 50 characters) and file_extension (up to 10) are optional text;
		/// nothing in this class checks them against the picture bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_image_type", DbType="NVarChar(50)")]
		public string image_type
		{
			get
			{
				return this._image_type;
			}
			set
			{
				if ((this._image_type != value))
				{
					this.SendPropertyChanging();
					this._image_type = value;
					this.SendPropertyChanged("image_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_file_extension", DbType="NVarChar(10)")]
		public string file_extension
		{
			get
			{
				return this._file_extension;
			}
			set
			{
				if ((this._file_extension != value))
				{
					this.SendPropertyChanging();
					this._file_extension = value;
					this.SendPropertyChanged("file_extension");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no handler attached this does nothing, so an item built and changed before it is
		/// attached to a context raises no events.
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

	/// <summary>
	/// Maps dbo.Categories: a local product category and, in CatID, the store's id for it (0 while unpublished).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Categories")]
	public class Category : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every Category; the changing event carries an empty name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _CatID;
		
		private string _CatName;
		
		private string _Description;
		
		private string _Display;
		
		private int _ParentID;
		
		private bool _Published;
		
		private bool _Deleted;
		
		public Category()
		{
		}
		
		/// <summary>
		/// Local identity key, assigned by the database on insert and separate from CatID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// CatID is a separate integer from Id and cannot be null; a new Category starts with 0
		/// here, and code matching rows must not confuse the two ids.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatID", DbType="Int NOT NULL")]
		public int CatID
		{
			get
			{
				return this._CatID;
			}
			set
			{
				if ((this._CatID != value))
				{
					this.SendPropertyChanging();
					this._CatID = value;
					this.SendPropertyChanged("CatID");
				}
			}
		}
		
		/// <summary>
		/// CatName is required and limited to 255 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatName", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string CatName
		{
			get
			{
				return this._CatName;
			}
			set
			{
				if ((this._CatName != value))
				{
					this.SendPropertyChanging();
					this._CatName = value;
					this.SendPropertyChanged("CatName");
				}
			}
		}
		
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
		
		/// <summary>
		/// Display is free text of up to 50 characters; no set of allowed values is enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Display", DbType="NVarChar(50)")]
		public string Display
		{
			get
			{
				return this._Display;
			}
			set
			{
				if ((this._Display != value))
				{
					this.SendPropertyChanging();
					this._Display = value;
					this.SendPropertyChanged("Display");
				}
			}
		}
		
		/// <summary>
		/// ParentID is Int NOT NULL, so a category without a parent still stores a number, 0 if
		/// never set; the mapping declares no link to another Category.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentID", DbType="Int NOT NULL")]
		public int ParentID
		{
			get
			{
				return this._ParentID;
			}
			set
			{
				if ((this._ParentID != value))
				{
					this.SendPropertyChanging();
					this._ParentID = value;
					this.SendPropertyChanged("ParentID");
				}
			}
		}
		
		/// <summary>
		/// Published and Deleted are independent bits, both false on a new object, so this class
		/// allows a row to be both published and deleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Published", DbType="Bit NOT NULL")]
		public bool Published
		{
			get
			{
				return this._Published;
			}
			set
			{
				if ((this._Published != value))
				{
					this.SendPropertyChanging();
					this._Published = value;
					this.SendPropertyChanged("Published");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deleted", DbType="Bit NOT NULL")]
		public bool Deleted
		{
			get
			{
				return this._Deleted;
			}
			set
			{
				if ((this._Deleted != value))
				{
					this.SendPropertyChanging();
					this._Deleted = value;
					this.SendPropertyChanged("Deleted");
				}
			}
		}

		/// <summary>
		/// A DataContext that tracks a Category attaches here to learn of edits before they happen.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments with the changed property's name each call, e.g. setting ParentID
		/// from 0 to 5 sends "ParentID" once.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps dbo.Tags: a local product tag and, in TagID, the store's id for it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tags")]
	public class Tag : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every Tag; PropertyChanging is raised with an empty name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _TagID;
		
		private string _TagName;
		
		private string _Slug;
		
		private string _Description;
		
		private bool _Published;
		
		private bool _Deleted;
		
		public Tag()
		{
		}
		
		/// <summary>
		/// Here the identity key is the lowercase id, while TagID holds a separate integer; both
		/// are int, so swapping them compiles without warning.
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
		/// TagID cannot be null and is 0 on a new Tag until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagID", DbType="Int NOT NULL")]
		public int TagID
		{
			get
			{
				return this._TagID;
			}
			set
			{
				if ((this._TagID != value))
				{
					this.SendPropertyChanging();
					this._TagID = value;
					this.SendPropertyChanged("TagID");
				}
			}
		}
		
		/// <summary>
		/// TagName is required, up to 255 characters; Slug and Description are optional and
		/// unbounded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagName", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string TagName
		{
			get
			{
				return this._TagName;
			}
			set
			{
				if ((this._TagName != value))
				{
					this.SendPropertyChanging();
					this._TagName = value;
					this.SendPropertyChanged("TagName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Slug", DbType="NVarChar(MAX)")]
		public string Slug
		{
			get
			{
				return this._Slug;
			}
			set
			{
				if ((this._Slug != value))
				{
					this.SendPropertyChanging();
					this._Slug = value;
					this.SendPropertyChanged("Slug");
				}
			}
		}
		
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
		
		/// <summary>
		/// Published and Deleted start false and are set independently of each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Published", DbType="Bit NOT NULL")]
		public bool Published
		{
			get
			{
				return this._Published;
			}
			set
			{
				if ((this._Published != value))
				{
					this.SendPropertyChanging();
					this._Published = value;
					this.SendPropertyChanged("Published");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Deleted", DbType="Bit NOT NULL")]
		public bool Deleted
		{
			get
			{
				return this._Deleted;
			}
			set
			{
				if ((this._Deleted != value))
				{
					this.SendPropertyChanging();
					this._Deleted = value;
					this.SendPropertyChanged("Deleted");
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
	/// Maps dbo.SysConfig: an identity key and one timestamp, LastWCQtyUpdate.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SysConfig")]
	public class SysConfig : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every SysConfig; the changing event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.DateTime _LastWCQtyUpdate;
		
		public SysConfig()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL: a new SysConfig holds DateTime's default, which is below SQL Server
		/// datetime's range, so an insert fails unless the value is set first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastWCQtyUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime LastWCQtyUpdate
		{
			get
			{
				return this._LastWCQtyUpdate;
			}
			set
			{
				if ((this._LastWCQtyUpdate != value))
				{
					this.SendPropertyChanging();
					this._LastWCQtyUpdate = value;
					this.SendPropertyChanged("LastWCQtyUpdate");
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
	/// Maps dbo.Calibres: a calibre and the store attribute term it is published as.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Calibres")]
	public class Calibre : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every Calibre; the changing event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Calibre1;
		
		private int _AttributeID;
		
		private int _TermID;
		
		public Calibre()
		{
		}
		
		/// <summary>
		/// Identity key assigned by the database and read back after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// A C# member cannot share its enclosing type's name, so the Calibre column is exposed as
		/// Calibre1; LINQ queries use Calibre1, raw SQL uses Calibre.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Calibre", Storage="_Calibre1", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Calibre1
		{
			get
			{
				return this._Calibre1;
			}
			set
			{
				if ((this._Calibre1 != value))
				{
					this.SendPropertyChanging();
					this._Calibre1 = value;
					this.SendPropertyChanged("Calibre1");
				}
			}
		}
		
		/// <summary>
		/// AttributeID and TermID together match the key of an AttributeTerm row, but no
		/// association is declared, so code must join them by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeID", DbType="Int NOT NULL")]
		public int AttributeID
		{
			get
			{
				return this._AttributeID;
			}
			set
			{
				if ((this._AttributeID != value))
				{
					this.SendPropertyChanging();
					this._AttributeID = value;
					this.SendPropertyChanged("AttributeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermID", DbType="Int NOT NULL")]
		public int TermID
		{
			get
			{
				return this._TermID;
			}
			set
			{
				if ((this._TermID != value))
				{
					this.SendPropertyChanging();
					this._TermID = value;
					this.SendPropertyChanged("TermID");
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
	/// Maps dbo.Attributes: a product attribute as the store lists it, keyed by the store's id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Attributes")]
	public class Attribute : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every Attribute; the changing event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AttributeID;
		
		private string _name;
		
		private string _slug;
		
		private string _type;
		
		private string _order_by;
		
		private bool _has_archives;
		
		/// <summary>
		/// Inside namespace eCommLib the bare name Attribute resolves to this class ahead of
		/// System.Attribute from using System, so other code here must write System.Attribute for
		/// the framework type.
		/// </summary>
		public Attribute()
		{
		}
		
		/// <summary>
		/// The key is not generated: AttributeID must be set before insert, and a second Attribute
		/// with an id already tracked or stored makes the insert fail as a duplicate key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int AttributeID
		{
			get
			{
				return this._AttributeID;
			}
			set
			{
				if ((this._AttributeID != value))
				{
					this.SendPropertyChanging();
					this._AttributeID = value;
					this.SendPropertyChanged("AttributeID");
				}
			}
		}
		
		/// <summary>
		/// name and slug allow 255 characters, type and order_by 50; all four may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_slug", DbType="NVarChar(255)")]
		public string slug
		{
			get
			{
				return this._slug;
			}
			set
			{
				if ((this._slug != value))
				{
					this.SendPropertyChanging();
					this._slug = value;
					this.SendPropertyChanged("slug");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_type", DbType="NVarChar(50)")]
		public string type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type != value))
				{
					this.SendPropertyChanging();
					this._type = value;
					this.SendPropertyChanged("type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_order_by", DbType="NVarChar(50)")]
		public string order_by
		{
			get
			{
				return this._order_by;
			}
			set
			{
				if ((this._order_by != value))
				{
					this.SendPropertyChanging();
					this._order_by = value;
					this.SendPropertyChanged("order_by");
				}
			}
		}
		
		/// <summary>
		/// has_archives is Bit NOT NULL, so a new Attribute starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_has_archives", DbType="Bit NOT NULL")]
		public bool has_archives
		{
			get
			{
				return this._has_archives;
			}
			set
			{
				if ((this._has_archives != value))
				{
					this.SendPropertyChanging();
					this._has_archives = value;
					this.SendPropertyChanged("has_archives");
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
	/// Maps dbo.AttributeTerms: one term of a store attribute, keyed by the attribute and the store's term id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AttributeTerms")]
	public class AttributeTerm : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every AttributeTerm; the changing event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AttributeID;
		
		private int _TermID;
		
		private string _name;
		
		private string _slug;
		
		private string _description;
		
		private string _menu_order;
		
		private int _count;
		
		public AttributeTerm()
		{
		}
		
		/// <summary>
		/// AttributeID and TermID together form the key; neither is generated, so both must be set
		/// before insert, and each pair may appear only once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int AttributeID
		{
			get
			{
				return this._AttributeID;
			}
			set
			{
				if ((this._AttributeID != value))
				{
					this.SendPropertyChanging();
					this._AttributeID = value;
					this.SendPropertyChanged("AttributeID");
				}
			}
		}
		
		/// <summary>
		/// Changing either key column on a tracked object changes its identity, which SubmitChanges
		/// rejects; to move a term, remove the row and insert a new one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TermID
		{
			get
			{
				return this._TermID;
			}
			set
			{
				if ((this._TermID != value))
				{
					this.SendPropertyChanging();
					this._TermID = value;
					this.SendPropertyChanged("TermID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_slug", DbType="NVarChar(255)")]
		public string slug
		{
			get
			{
				return this._slug;
			}
			set
			{
				if ((this._slug != value))
				{
					this.SendPropertyChanging();
					this._slug = value;
					this.SendPropertyChanged("slug");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NVarChar(MAX)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
				}
			}
		}
		
		/// <summary>
		/// menu_order is stored as text of up to 20 characters, not as a number, so ordering on it
		/// in a query is by string: "10" comes before "2".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_menu_order", DbType="NVarChar(20)")]
		public string menu_order
		{
			get
			{
				return this._menu_order;
			}
			set
			{
				if ((this._menu_order != value))
				{
					this.SendPropertyChanging();
					this._menu_order = value;
					this.SendPropertyChanged("menu_order");
				}
			}
		}
		
		/// <summary>
		/// count is Int NOT NULL and starts at 0; this class never updates it by itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_count", DbType="Int NOT NULL")]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				if ((this._count != value))
				{
					this.SendPropertyChanging();
					this._count = value;
					this.SendPropertyChanged("count");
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
	/// Maps dbo.ShippingClasses: a store shipping class, keyed by the store's id, flagged for restricted items or not.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ShippingClasses")]
	public class ShippingClass : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every ShippingClass; the changing event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SCId;
		
		private string _name;
		
		private string _slug;
		
		private string _description;
		
		private bool _restricted;
		
		public ShippingClass()
		{
		}
		
		/// <summary>
		/// SCId is the key and is not generated, so callers supply it; an SCId already tracked by
		/// the context or present in the table makes the insert fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SCId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int SCId
		{
			get
			{
				return this._SCId;
			}
			set
			{
				if ((this._SCId != value))
				{
					this.SendPropertyChanging();
					this._SCId = value;
					this.SendPropertyChanged("SCId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(255)")]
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
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_slug", DbType="NVarChar(255)")]
		public string slug
		{
			get
			{
				return this._slug;
			}
			set
			{
				if ((this._slug != value))
				{
					this.SendPropertyChanging();
					this._slug = value;
					this.SendPropertyChanged("slug");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NVarChar(MAX)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
				}
			}
		}
		
		/// <summary>
		/// restricted is a plain bit, false on a new object until set.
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
	/// Maps dbo.PostalCodes: a town or suburb, its postal code and where it lies.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PostalCodes")]
	public class PostalCode : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PostalCode; the changing event carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Town;
		
		private string _Code;
		
		private double _latitude;
		
		private double _longitude;
		
		public PostalCode()
		{
		}
		
		/// <summary>
		/// Identity key assigned by the database; Town and Code, not Id, are what identify a place
		/// to callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Town and Code are both required; Code holds at most 10 characters and is text, so codes
		/// such as "0123" keep their leading zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Town", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Town
		{
			get
			{
				return this._Town;
			}
			set
			{
				if ((this._Town != value))
				{
					this.SendPropertyChanging();
					this._Town = value;
					this.SendPropertyChanged("Town");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// Float NOT NULL maps to double and starts at 0 on a new object; no check here keeps
		/// latitude within ±90 or longitude within ±180.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_latitude", DbType="Float NOT NULL")]
		public double latitude
		{
			get
			{
				return this._latitude;
			}
			set
			{
				// Compared with !=, a NaN value counts as a change every time, since NaN never
				// equals itself, so assigning NaN twice raises the events twice.
				if ((this._latitude != value))
				{
					this.SendPropertyChanging();
					this._latitude = value;
					this.SendPropertyChanged("latitude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_longitude", DbType="Float NOT NULL")]
		public double longitude
		{
			get
			{
				return this._longitude;
			}
			set
			{
				if ((this._longitude != value))
				{
					this.SendPropertyChanging();
					this._longitude = value;
					this.SendPropertyChanged("longitude");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no handler attached this does nothing; otherwise it runs before the coordinate or
		/// text field is overwritten.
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
