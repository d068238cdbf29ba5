/*
 * Reads every site URL row through the data context and returns its id and name as a list sorted
 * by name.
 */
using System.Collections.Generic;
using System.Linq;

namespace eCommLib
{
    public static class clsSiteURLs
    {
       public  class SiteList()
        {
            public int id { get; set; }
            public string name { get; set; }

        }

        public static List<SiteList> GetSiteList(string connectionStringF)
        {
            List<SiteList> result = new List<SiteList>();
            
            using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
            {
                // ToList runs the query inside the using block, so the results are complete before
                // the context is disposed.
                result = db.SiteUrls
                                .Select(x => new SiteList
                                {
                                    id = x.id,
                                    name = x.Name
                                })
                                .OrderBy(x=>x.name)
                                .ToList();
            }

            return result;
        }
    }
}
