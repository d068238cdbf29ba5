using System;
using System.Collections.Generic;
using System.Linq;

namespace eCommLib.Classes
{
  /// <summary>
  /// Finds where a customer's town lies and which shop-enabled branches are nearest to it.
  /// </summary>
  public static class clsPostalCodes
  {
    public class ClosestBranch
    {
      /// <summary>
      /// BranchInfo.GroupManBranchID: the branch's BranchConnections.ID in the eComm database.
      /// </summary>
      public int GManBranchId { get; set; }
    }

    /// <summary>
    /// The row whose town or postal code matches (town first), or null when neither is found.
    /// </summary>
    public static PostalCode TryToFindTown(string connectionStringF, string town, string postalCode)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        return dbF.PostalCodes.FirstOrDefault(x => x.Town == town)
            ?? dbF.PostalCodes.FirstOrDefault(x => x.Code == postalCode);
      }
    }

    /// <summary>
    /// Active branches whose BranchConnection allows eComm, nearest first by great-circle distance.
    /// </summary>
    public static List<ClosestBranch> GetBranchClosestEcommOnlyList(string connectionStringE, string connectionStringF, double latitude, double longitude)
    {
      List<int> ecommIds;
      using (var dbE = new eCommDataContext(connectionStringE))
      {
        ecommIds = dbE.BranchConnections.Where(x => x.AllowEComm == true).Select(x => x.ID).ToList();
      }
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        return dbF.BranchInfos.Where(x => x.IsActive == true).ToList()
            .Where(x => ecommIds.Contains(x.GroupManBranchID))
            .OrderBy(x => Distance(latitude, longitude, x.latitude, x.longitude))
            .Select(x => new ClosestBranch { GManBranchId = x.GroupManBranchID })
            .ToList();
      }
    }

    /// <summary>
    /// Haversine distance in kilometres.
    /// </summary>
    private static double Distance(double lat1, double lon1, double lat2, double lon2)
    {
      double rad = Math.PI / 180;
      double dLat = (lat2 - lat1) * rad;
      double dLon = (lon2 - lon1) * rad;
      double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
          + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
      return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
    }
  }
}
