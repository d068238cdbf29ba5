/*
 * Maps two tables of the branch database to LINQ to SQL classes: CodeLinksGTB pairs an inventory
 * group with an inventory type, and CodeB holds one entry of a code list chosen by CodeType. Both
 * use the same pattern: private fields hold the column values, and each setter raises
 * PropertyChanging, stores the new value and raises PropertyChanged only when the value differs.
 * BranchDataContext exposes these classes as tables and tracks edits through those events, so rows
 * must be changed through the properties.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Maps dbo.CodeLinksGT. Each row links one inventory group to one inventory type. UpdateInvGTB adds rows
	/// upper-cased and trimmed.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CodeLinksGT")]
	public class CodeLinksGTB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all CodeLinksGTB objects; the changing event carries an empty name, so it
		/// never says which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _InventoryGroup;
		
		private string _InventoryType;
		
		private int _ID;
		
		public CodeLinksGTB()
		{
		}
		
		/// <summary>
		/// Both link columns allow null and up to 100 characters, so a row may lack either side;
		/// this setter stores the value exactly as given, with no case change or trimming.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryGroup", DbType="NVarChar(100)")]
		public string InventoryGroup
		{
			get
			{
				return this._InventoryGroup;
			}
			set
			{
				if ((this._InventoryGroup != value))
				{
					this.SendPropertyChanging();
					this._InventoryGroup = value;
					this.SendPropertyChanged("InventoryGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryType", DbType="NVarChar(100)")]
		public string InventoryType
		{
			get
			{
				return this._InventoryType;
			}
			set
			{
				if ((this._InventoryType != value))
				{
					this.SendPropertyChanging();
					this._InventoryType = value;
					this.SendPropertyChanged("InventoryType");
				}
			}
		}
		
		/// <summary>
		/// The database assigns this key on insert and AutoSync.OnInsert copies it back after
		/// SubmitChanges; a value set on a new object is not sent in the INSERT.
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

	/// <summary>
	/// Maps dbo.Codes: one code of a branch's code lists (group, type, category and others), by CodeType.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Codes")]
	public class CodeB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across CodeB objects; since changing events carry an empty name, a listener must
		/// treat each PropertyChanging as possibly touching any column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _CodeType;
		
		private string _Code1;
		
		private string _CodeText;
		
		private bool _Active;
		
		private string _CodeNo1;
		
		private string _CodeNo2;
		
		private string _CodeNo3;
		
		private string _ModDate;
		
		private int _CoreListTarget;
		
		private string _WebLinkID;
		
		private string _LinkGroup;
		
		public CodeB()
		{
		}
		
		/// <summary>
		/// Identity key, filled by the database and read back after the insert; it is 0 on a CodeB
		/// that has not yet been submitted.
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false makes LINQ to SQL treat null as invalid for CodeType, and the column is
		/// NOT NULL as well, so every code row must name its list.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string CodeType
		{
			get
			{
				return this._CodeType;
			}
			set
			{
				if ((this._CodeType != value))
				{
					this.SendPropertyChanging();
					this._CodeType = value;
					this.SendPropertyChanged("CodeType");
				}
			}
		}
		
		/// <summary>
		/// The property is named Code1 but reads and writes the Code column, so LINQ queries must
		/// use Code1 while raw SQL uses Code; like CodeType, it cannot be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Code", Storage="_Code1", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Code1
		{
			get
			{
				return this._Code1;
			}
			set
			{
				if ((this._Code1 != value))
				{
					this.SendPropertyChanging();
					this._Code1 = value;
					this.SendPropertyChanged("Code1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeText", DbType="NVarChar(100)")]
		public string CodeText
		{
			get
			{
				return this._CodeText;
			}
			set
			{
				if ((this._CodeText != value))
				{
					this.SendPropertyChanging();
					this._CodeText = value;
					this.SendPropertyChanged("CodeText");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new CodeB starts with Active false until it is
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				if ((this._Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		
		/// <summary>
		/// CodeNo1 to CodeNo3 are text columns of up to 50 characters, so comparing or sorting them
		/// is by string, not number: "10" sorts before "9".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeNo1", DbType="NVarChar(50)")]
		public string CodeNo1
		{
			get
			{
				return this._CodeNo1;
			}
			set
			{
				if ((this._CodeNo1 != value))
				{
					this.SendPropertyChanging();
					this._CodeNo1 = value;
					this.SendPropertyChanged("CodeNo1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeNo2", DbType="NVarChar(50)")]
		public string CodeNo2
		{
			get
			{
				return this._CodeNo2;
			}
			set
			{
				if ((this._CodeNo2 != value))
				{
					this.SendPropertyChanging();
					this._CodeNo2 = value;
					this.SendPropertyChanged("CodeNo2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeNo3", DbType="NVarChar(50)")]
		public string CodeNo3
		{
			get
			{
				return this._CodeNo3;
			}
			set
			{
				if ((this._CodeNo3 != value))
				{
					this.SendPropertyChanging();
					this._CodeNo3 = value;
					this.SendPropertyChanged("CodeNo3");
				}
			}
		}
		
		/// <summary>
		/// ModDate is stored as text, not as a date; nothing here parses or checks its format, so
		/// its form depends on whoever writes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModDate", DbType="NVarChar(50)")]
		public string ModDate
		{
			get
			{
				return this._ModDate;
			}
			set
			{
				if ((this._ModDate != value))
				{
					this.SendPropertyChanging();
					this._ModDate = value;
					this.SendPropertyChanged("ModDate");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL: an unset CoreListTarget is 0 and is stored as 0, never as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CoreListTarget", DbType="Int NOT NULL")]
		public int CoreListTarget
		{
			get
			{
				return this._CoreListTarget;
			}
			set
			{
				if ((this._CoreListTarget != value))
				{
					this.SendPropertyChanging();
					this._CoreListTarget = value;
					this.SendPropertyChanged("CoreListTarget");
				}
			}
		}
		
		/// <summary>
		/// WebLinkID and LinkGroup are both optional; WebLinkID holds up to 50 characters and
		/// LinkGroup up to 100.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebLinkID", DbType="NVarChar(50)")]
		public string WebLinkID
		{
			get
			{
				return this._WebLinkID;
			}
			set
			{
				if ((this._WebLinkID != value))
				{
					this.SendPropertyChanging();
					this._WebLinkID = value;
					this.SendPropertyChanged("WebLinkID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkGroup", DbType="NVarChar(100)")]
		public string LinkGroup
		{
			get
			{
				return this._LinkGroup;
			}
			set
			{
				if ((this._LinkGroup != value))
				{
					this.SendPropertyChanging();
					this._LinkGroup = value;
					this.SendPropertyChanged("LinkGroup");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter before its field changes; with no handler attached it does
		/// nothing, so a CodeB used outside a DataContext raises no events.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh arguments carrying the changed property's name on each call; setting Active
		/// from false to true sends "Active" once, and setting it to true again sends nothing.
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
