/*
 * Opens the branch database through LINQ to SQL and exposes three of its tables as queryable,
 * change-tracked collections; each constructor needs a connection string or connection, and
 * SubmitChanges on the context writes tracked edits back.
 */
namespace eCommLib
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Branch")]
	public partial class BranchDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One attribute-based mapping shared by every context built without its own source, so the
		/// model is read from the attributes once and reused.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public BranchDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public BranchDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public BranchDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public BranchDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<CodeLinksGTB> CodeLinksGTBs
		{
			get
			{
				return this.GetTable<CodeLinksGTB>();
			}
		}
		
		public System.Data.Linq.Table<CodeLinksTBB> CodeLinksTBBs
		{
			get
			{
				return this.GetTable<CodeLinksTBB>();
			}
		}
		
		public System.Data.Linq.Table<CodeB> CodeBs
		{
			get
			{
				return this.GetTable<CodeB>();
			}
		}
	}
}
