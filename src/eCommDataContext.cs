#pragma warning disable 1591

namespace eCommLib
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="TelvoZo")]
	public partial class eCommDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One AttributeMappingSource is shared by every instance that does not pass its own; it
		/// reads the mapping attributes on the entity classes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		partial void OnCreated();
		
    /// <summary>
    /// Uses TelvoZoConnectionString from the project settings.
    /// </summary>
    public eCommDataContext() : 
    base(global::eCommLib.Properties.Settings.Default.TelvoZoConnectionString, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Accepts either a connection string or a database file name, as DataContext does.
		/// </summary>
		public eCommDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public eCommDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// The mappingSource parameter hides the static field, so this instance maps with the
		/// source passed in.
		/// </summary>
		public eCommDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public eCommDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Calls GetTable on every access. Queries built on the table run against the connection
		/// only when they are enumerated.
		/// </summary>
		public System.Data.Linq.Table<Inventory> Inventories
		{
			get
			{
				return this.GetTable<Inventory>();
			}
		}

		public System.Data.Linq.Table<BranchInventory> BranchInventories
		{
			get
			{
				return this.GetTable<BranchInventory>();
			}
		}

		public System.Data.Linq.Table<BranchInventoryAlia> BranchInventoryAlias
		{
			get
			{
				return this.GetTable<BranchInventoryAlia>();
			}
		}

		public System.Data.Linq.Table<SystemAdministrator> SystemAdministrators
		{
			get
			{
				return this.GetTable<SystemAdministrator>();
			}
		}

		public System.Data.Linq.Table<AuditTrail> AuditTrails
		{
			get
			{
				return this.GetTable<AuditTrail>();
			}
		}

		public System.Data.Linq.Table<FromOcto> FromOctos
		{
			get
			{
				return this.GetTable<FromOcto>();
			}
		}

		public System.Data.Linq.Table<BranchConnection> BranchConnections
		{
			get
			{
				return this.GetTable<BranchConnection>();
			}
		}

		public System.Data.Linq.Table<BranchInventoryOnly> BranchInventoryOnlies
		{
			get
			{
				return this.GetTable<BranchInventoryOnly>();
			}
		}

		public System.Data.Linq.Table<InventoryQuick> InventoryQuicks
		{
			get
			{
				return this.GetTable<InventoryQuick>();
			}
		}

		public System.Data.Linq.Table<BranchInventoryQuick> BranchInventoryQuicks
		{
			get
			{
				return this.GetTable<BranchInventoryQuick>();
			}
		}

		public System.Data.Linq.Table<BranchConnectionQuick> BranchConnectionQuicks
		{
			get
			{
				return this.GetTable<BranchConnectionQuick>();
			}
		}

		public System.Data.Linq.Table<InventoryOnly> InventoryOnlies
		{
			get
			{
				return this.GetTable<InventoryOnly>();
			}
		}

		public System.Data.Linq.Table<SMSConfig> SMSConfigs
		{
			get
			{
				return this.GetTable<SMSConfig>();
			}
		}
	}
}
#pragma warning restore 1591
