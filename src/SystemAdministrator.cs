/*
 * Maps one row of dbo.SystemAdministrators: a login name and password, a personal name and email,
 * outgoing mail server settings, an API key and two flags. The class has no references to other
 * tables. Each setter therefore only compares, raises PropertyChanging, stores and raises
 * PropertyChanged, and a tracker listening to these events learns which columns changed. Values
 * are held exactly as given, and no setter checks or transforms them.
 */
namespace eCommLib
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SystemAdministrators")]
	public class SystemAdministrator : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves all notifications, because the changing event passes an empty
		/// property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AdminId;
		
		private string _UserName;
		
		private string _Password;
		
		private string _Name;
		
		private string _Surname;
		
		private string _Email;
		
		private string _SMTPServer;
		
		private int _SMTPServerPort;
		
		private bool _SMTPrequireAuth;
		
		private string _SMTPUser;
		
		private string _SMTPPassword;
		
		private bool _SMTPSSL;
		
		private string _ApiKey;
		
		private bool _IsActive;
		
		private bool _IsAdmin;
		
		public SystemAdministrator()
		{
		}
		
		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert copies it back after
		/// insert; a new object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdminId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int AdminId
		{
			get
			{
				return this._AdminId;
			}
			set
			{
				if ((this._AdminId != value))
				{
					this.SendPropertyChanging();
					this._AdminId = value;
					this.SendPropertyChanged("AdminId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				// String != compares by value. On a new object every string field is null, so
				// assigning null raises no event. Each of these columns is NOT NULL, so each needs
				// a non-null value before insert.
				if ((this._UserName != value))
				{
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 50 characters, and the setter stores the string exactly as
		/// passed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Surname", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		/// <summary>
		/// SMTPServer, SMTPUser and SMTPPassword are NVarChar(MAX), with no length limit from the
		/// mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTPServer", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string SMTPServer
		{
			get
			{
				return this._SMTPServer;
			}
			set
			{
				if ((this._SMTPServer != value))
				{
					this.SendPropertyChanging();
					this._SMTPServer = value;
					this.SendPropertyChanged("SMTPServer");
				}
			}
		}
		
		/// <summary>
		/// The port is a plain int with no range check; a new object holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTPServerPort", DbType="Int NOT NULL")]
		public int SMTPServerPort
		{
			get
			{
				return this._SMTPServerPort;
			}
			set
			{
				if ((this._SMTPServerPort != value))
				{
					this.SendPropertyChanging();
					this._SMTPServerPort = value;
					this.SendPropertyChanged("SMTPServerPort");
				}
			}
		}
		
		/// <summary>
		/// Like SMTPSSL, this flag is false on a new object until assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTPrequireAuth", DbType="Bit NOT NULL")]
		public bool SMTPrequireAuth
		{
			get
			{
				return this._SMTPrequireAuth;
			}
			set
			{
				if ((this._SMTPrequireAuth != value))
				{
					this.SendPropertyChanging();
					this._SMTPrequireAuth = value;
					this.SendPropertyChanged("SMTPrequireAuth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTPUser", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string SMTPUser
		{
			get
			{
				return this._SMTPUser;
			}
			set
			{
				if ((this._SMTPUser != value))
				{
					this.SendPropertyChanging();
					this._SMTPUser = value;
					this.SendPropertyChanged("SMTPUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTPPassword", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string SMTPPassword
		{
			get
			{
				return this._SMTPPassword;
			}
			set
			{
				if ((this._SMTPPassword != value))
				{
					this.SendPropertyChanging();
					this._SMTPPassword = value;
					this.SendPropertyChanged("SMTPPassword");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SMTPSSL", DbType="Bit NOT NULL")]
		public bool SMTPSSL
		{
			get
			{
				return this._SMTPSSL;
			}
			set
			{
				if ((this._SMTPSSL != value))
				{
					this.SendPropertyChanging();
					this._SMTPSSL = value;
					this.SendPropertyChanged("SMTPSSL");
				}
			}
		}

		/// <summary>
		/// The key is limited to 50 characters by the column type; nothing here generates or checks
		/// it.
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
		
		/// <summary>
		/// IsActive and IsAdmin are separate columns, and no setter ties one to the other.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAdmin", DbType="Bit NOT NULL")]
		public bool IsAdmin
		{
			get
			{
				return this._IsAdmin;
			}
			set
			{
				if ((this._IsAdmin != value))
				{
					this.SendPropertyChanging();
					this._IsAdmin = value;
					this.SendPropertyChanged("IsAdmin");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Raised before the field changes, so a tracker can record the old values.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object names the property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
    }
}
