namespace eCommLib {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	
	
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="eCommSitesConfig")]
	public class SitesConfigDataContext : System.Data.Linq.DataContext {
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public SitesConfigDataContext() : 
				base(global::eCommLib.Properties.Settings.Default.eCommSitesConfigConnectionString, mappingSource) {

        }
		
		public SitesConfigDataContext(string connection) : 
				base(connection, mappingSource) {

        }
		
		public SitesConfigDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {

        }
		
		public SitesConfigDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {

        }
		
		public SitesConfigDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {

        }        

		public System.Data.Linq.Table<SiteUrlGroup> SiteUrlGroups {
			get {
				return this.GetTable<SiteUrlGroup>();
			}
		}
	}
}
