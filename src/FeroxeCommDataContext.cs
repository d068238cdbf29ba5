/*
 * Exposes the tables of the LINQ to SQL database mapped as RenrovanComm, each as a typed Table
 * property that callers query, or add rows to before SubmitChanges. Every constructor passes a
 * mapping source to the DataContext base. Unless the caller supplies its own, that is the shared
 * attribute mapping, so the Table and Column attributes on the entity classes decide which tables
 * and columns the generated SQL uses.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="RenrovanComm")]
	public partial class FeroxeCommDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One instance is shared by every context, so the model built from the entity attributes
		/// can be reused. The two constructors that take a MappingSource ignore it and use the
		/// caller's mapping instead.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// The string is handed unchanged to the DataContext base, which accepts either a
		/// connection string or a database file path.
		/// </summary>
		public FeroxeCommDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public FeroxeCommDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public FeroxeCommDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public FeroxeCommDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each property calls GetTable on every access. Queries built on the result run only when
		/// enumerated, and rows added to it are written on the next SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<eCommUser> eCommUsers
		{
			get
			{
				return this.GetTable<eCommUser>();
			}
		}
		
		public System.Data.Linq.Table<BranchInfo> BranchInfos
		{
			get
			{
				return this.GetTable<BranchInfo>();
			}
		}
		
		public System.Data.Linq.Table<SiteUrl> SiteUrls
		{
			get
			{
				return this.GetTable<SiteUrl>();
			}
		}
		
		public System.Data.Linq.Table<FromOctoeComm> FromOctoeComms
		{
			get
			{
				return this.GetTable<FromOctoeComm>();
			}
		}
		
		public System.Data.Linq.Table<Category> Categories
		{
			get
			{
				return this.GetTable<Category>();
			}
		}
		
		public System.Data.Linq.Table<Tag> Tags
		{
			get
			{
				return this.GetTable<Tag>();
			}
		}
		
		public System.Data.Linq.Table<Brand> Brands
		{
			get
			{
				return this.GetTable<Brand>();
			}
		}
		
		public System.Data.Linq.Table<GTB> GTBs
		{
			get
			{
				return this.GetTable<GTB>();
			}
		}
		
		public System.Data.Linq.Table<SysConfig> SysConfigs
		{
			get
			{
				return this.GetTable<SysConfig>();
			}
		}
		
		public System.Data.Linq.Table<Calibre> Calibres
		{
			get
			{
				return this.GetTable<Calibre>();
			}
		}
		
		public System.Data.Linq.Table<Attribute> Attributes
		{
			get
			{
				return this.GetTable<Attribute>();
			}
		}
		
		public System.Data.Linq.Table<AttributeTerm> AttributeTerms
		{
			get
			{
				return this.GetTable<AttributeTerm>();
			}
		}
		
		public System.Data.Linq.Table<ShippingClass> ShippingClasses
		{
			get
			{
				return this.GetTable<ShippingClass>();
			}
		}
		
		public System.Data.Linq.Table<PostalCode> PostalCodes
		{
			get
			{
				return this.GetTable<PostalCode>();
			}
		}
	}
}
