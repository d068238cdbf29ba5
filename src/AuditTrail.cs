/*
 * Maps two tables to LINQ to SQL classes: AuditTrail holds one logged action with the user, the
 * object acted on, the machine it came from and the values before and after, and SMSConfig holds
 * only its key. Each class keeps column values in private fields. Each setter compares the new
 * value with the stored one and, only if they differ, raises PropertyChanging, stores the value,
 * then raises PropertyChanged with the property's name. A DataContext tracking these objects
 * learns of edits through those events, so values must be changed through the properties, not the
 * fields.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Maps dbo.AuditTrail: one row per action that clsAuditTrail.Log records.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AuditTrail")]
	public class AuditTrail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance shared by every AuditTrail; PropertyChanging is raised with an empty
		/// property name, so a handler learns that some column is about to change but not which
		/// one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _DateAndTime;
		
		private string _UserName;
		
		private string _FunctionType;
		
		private string _ActionType;
		
		private string _ObjectID;
		
		private string _ObjectType;
		
		private string _ObjectName;
		
		private string _OldValue;
		
		private string _NewValue;
		
		private string _HostName;
		
		private string _IPAddress;
		
		public AuditTrail()
		{
		}
		
		/// <summary>
		/// The database fills this identity key: LINQ to SQL leaves it out of the INSERT and,
		/// through AutoSync.OnInsert, copies the new value into _ID once SubmitChanges has added
		/// the row, so a new object reads 0 until then.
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
					// Raised before the field changes, so a change tracker listening through
					// INotifyPropertyChanging can record the old state first; writing _ID directly
					// would skip this and the change would go unseen.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and a value type: an unset DateAndTime keeps DateTime's default, which is below
		/// the smallest value SQL Server's datetime accepts, so it must be set before the row is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateAndTime", DbType="DateTime NOT NULL")]
		public System.DateTime DateAndTime
		{
			get
			{
				return this._DateAndTime;
			}
			set
			{
				// Equal values leave the object untouched and raise no events, so assigning the
				// same time twice marks nothing as changed.
				if ((this._DateAndTime != value))
				{
					this.SendPropertyChanging();
					this._DateAndTime = value;
					this.SendPropertyChanged("DateAndTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable text of up to 255 characters; a longer value is not cut here, and the database
		/// rejects it when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(255)")]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FunctionType", DbType="NVarChar(255)")]
		public string FunctionType
		{
			get
			{
				return this._FunctionType;
			}
			set
			{
				if ((this._FunctionType != value))
				{
					this.SendPropertyChanging();
					this._FunctionType = value;
					this.SendPropertyChanged("FunctionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActionType", DbType="NVarChar(255)")]
		public string ActionType
		{
			get
			{
				return this._ActionType;
			}
			set
			{
				if ((this._ActionType != value))
				{
					this.SendPropertyChanging();
					this._ActionType = value;
					this.SendPropertyChanged("ActionType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectID", DbType="NVarChar(255)")]
		public string ObjectID
		{
			get
			{
				return this._ObjectID;
			}
			set
			{
				if ((this._ObjectID != value))
				{
					this.SendPropertyChanging();
					this._ObjectID = value;
					this.SendPropertyChanged("ObjectID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectType", DbType="NVarChar(255)")]
		public string ObjectType
		{
			get
			{
				return this._ObjectType;
			}
			set
			{
				if ((this._ObjectType != value))
				{
					this.SendPropertyChanging();
					this._ObjectType = value;
					this.SendPropertyChanged("ObjectType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectName", DbType="NVarChar(255)")]
		public string ObjectName
		{
			get
			{
				return this._ObjectName;
			}
			set
			{
				if ((this._ObjectName != value))
				{
					this.SendPropertyChanging();
					this._ObjectName = value;
					this.SendPropertyChanged("ObjectName");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) gives OldValue and NewValue no length limit in this mapping, unlike the
		/// 255-character columns around them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OldValue", DbType="NVarChar(MAX)")]
		public string OldValue
		{
			get
			{
				return this._OldValue;
			}
			set
			{
				if ((this._OldValue != value))
				{
					this.SendPropertyChanging();
					this._OldValue = value;
					this.SendPropertyChanged("OldValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewValue", DbType="NVarChar(MAX)")]
		public string NewValue
		{
			get
			{
				return this._NewValue;
			}
			set
			{
				if ((this._NewValue != value))
				{
					this.SendPropertyChanging();
					this._NewValue = value;
					this.SendPropertyChanged("NewValue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HostName", DbType="NVarChar(255)")]
		public string HostName
		{
			get
			{
				return this._HostName;
			}
			set
			{
				if ((this._HostName != value))
				{
					this.SendPropertyChanging();
					this._HostName = value;
					this.SendPropertyChanged("HostName");
				}
			}
		}
		
		/// <summary>
		/// Only 50 characters wide, the narrowest column here; an overlong string fails at the
		/// database, not in this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPAddress", DbType="NVarChar(50)")]
		public string IPAddress
		{
			get
			{
				return this._IPAddress;
			}
			set
			{
				if ((this._IPAddress != value))
				{
					this.SendPropertyChanging();
					this._IPAddress = value;
					this.SendPropertyChanged("IPAddress");
				}
			}
		}

		/// <summary>
		/// Both events start with no handlers; a DataContext that begins tracking the object
		/// attaches to PropertyChanging.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter just before it stores a value; with no handler attached it does
		/// nothing, and an override that skips it stops tracking listeners hearing of the change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, builds fresh arguments on each call so handlers receive the
		/// changed property's name, e.g. setting UserName sends "UserName".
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
	/// Maps dbo.SMSConfig with only its identity key; through this class a row can be inserted or
	/// found, but it carries no other column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SMSConfig")]
	public class SMSConfig : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Same nameless changing arguments as AuditTrail's, held in a separate static field
		/// because each class declares its own.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		public SMSConfig()
		{
		}
		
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
}
