/*
 * Reads inventory lookup values and filtered item lists from the eComm database, and keeps the
 * local category, tag, brand, attribute, calibre, shipping-class and GTB tables of the
 * connectionStringF database in step with that inventory and with a remote store reached through
 * RestService. Every method is static and opens its own data context from the connection string it
 * is given, so the class keeps no state between calls; only the REST calls share the static
 * Constants.ApiKey and PubClass.UserName. Lookup lists flow from the inventory queries through
 * TitleCaseString into RefreshLookUps, which creates any missing local rows. The Update…FromEcomm
 * methods take a store list response and link local rows to store ids by name. The AddCategory and
 * AddUpdate methods go the other way, posting a local row and storing the returned id. The on-hand
 * methods read a cutoff, collect published items changed since then, total their branch stock and
 * post each quantity to the store.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace eCommLib.Classes
{
  public static class clsInventoryProcessing
  {
    /// <summary>
    /// Picks the picture condition in GetInventoryList and GetInventoryListB. All adds no
    /// condition. WithImages and WOImages test the item's Picture, and GetInventoryListB also
    /// counts a zero-length picture as no image.
    /// </summary>
    public enum ImageFilter
    {
      All,
      WithImages,
      WOImages
    }
    
    /// <summary>
    /// Maps to a pair of conditions in the inventory list queries. Published needs PublishWeb true
    /// and WCId above 0, Pending needs PublishWeb false and WCId above 0, and Unpublished needs
    /// PublishWeb false and WCId 0. All adds nothing, so an item with PublishWeb true and WCId 0
    /// appears only under All.
    /// </summary>
    public enum PublishedFilter
    {
      Published,
      Pending,
      Unpublished,
      All
    }

    /// <summary>
    /// Chooses which column a lookup query reads. InvGroup, InvTyp, InvBrand and InvCal read
    /// InventoryOnlies rows of branches with AllowEComm set. Colour and Size read
    /// BranchInventoryAlias without any branch condition. GetInvCodeMaintenances and RefreshLookUps
    /// act only on the first three values and fall to their default branch for the rest.
    /// </summary>
    public enum GTBOption
    {
      InvGroup,
      InvTyp,
      InvBrand,
      InvCal,
      Colour,
      Size,

    }
    
    /// <summary>
    /// One distinct lookup value. The lookup queries project into this type before Distinct and
    /// OrderBy, so duplicates are removed and the sort is done on the stored text. The list methods
    /// then replace the text with its TitleCaseString form, which leaves the list order as it was.
    /// </summary>
    public class InvGTB
    {
      public string GTB { get; set; }
    }

    public class InvGroup
    {
      public string Group { get; set; }
    }

    /// <summary>
    /// Row shape of the inventory list queries. GetInventoryList fills only PartNumber, Barcode and
    /// Desc, so OnHand stays 0 and TransDate stays DateTime.MinValue. GetInventoryListB also sets
    /// OnHand to the summed branch stock and TransDate to the latest LastActionDate.
    /// </summary>
    public class InventoryList
    {

      public string PartNumber { get; set; }
      public string Desc { get; set; }
      public string Barcode { get; set; }
      public double OnHand { get; set; }
      public DateTime TransDate { get; set; }
    }

    /// <summary>
    /// Stock and price figures of one item in one branch. GetBranchItems leaves BranchID at 0. Only
    /// GetBranchItemByBranchID sets BranchID, RequiredQty (to 0) and AvailableQty (to the on-hand
    /// quantity).
    /// </summary>
    public class BranchItems
    {
      public int BranchID { get; set; }
      public string BranchCode { get; set; }
      public string Itemcode { get; set; }
      public string Barcode { get; set; }
      public double LastReceivedCost { get; set; }
      public double LastSelling { get; set; }
      public double WebPrice { get; set; }
      public DateTime LastActionDate { get; set; }
      public DateTime LastReceivedDate { get; set; }
      public DateTime LastSellingDate { get; set; }
      public bool IsAlias { get; set; }
      public double OnHand { get; set; }
      public double RequiredQty { get; set; }
      public double AvailableQty { get; set; }
    }

    /// <summary>
    /// One item as returned by GetInvCodeMaintenances. OnHand and ConsOnHand are sums over that
    /// item's rows in branches with AllowEComm set, and LastActionDate is the latest date among
    /// those rows.
    /// </summary>
    public class InvCodeMaintenance
    {
      public string ItemCode { get; set; }
      public string Barcode { get; set; }
      public string Description { get; set; }
      public string InvGroup { get; set; }
      public string InvType { get; set; }
      public string InvBrand { get; set; }
      public bool PublishWeb { get; set; }
      public DateTime LastActionDate { get; set; }
      public int WCId { get; set; }
      public double OnHand { get; set; }
      public double ConsOnHand { get; set; }
    }

    /// <summary>
    /// One pending stock push. id is the Inventory row ID, WCid is the store product id that
    /// UpdateProductOnHandQty posts to, and OnHandQty is filled in afterwards by
    /// GetProductOnHandUpdates.
    /// </summary>
    public class ProductOnHandUpdate
    {
      public int id { get; set; }
      public string Itemcode { get; set; }
      public int WCid { get; set; }
      public int OnHandQty { get; set; }
    }

    /// <summary>
    /// Makes a single attempt with no retry. A GTBOption without a case here leaves the empty list,
    /// so the caller gets an empty result rather than an error.
    /// </summary>
    public static List<InvGTB> GetGTBListOld(string connectionStringE, GTBOption GTBOpt )
    {
      List<InvGTB> returnList = new List<InvGTB>();
      
      using (var dbE = new eCommDataContext(connectionStringE))
      {
        switch (GTBOpt)
        {
          case GTBOption.InvGroup:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvGroup }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.InvTyp:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvType }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.InvBrand:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvBrand }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.InvCal:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvCalibre }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.Colour:
            returnList = dbE.BranchInventoryAlias.Select(x => new InvGTB { GTB = x.Colour }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.Size:
            returnList = dbE.BranchInventoryAlias.Select(x => new InvGTB { GTB = x.Size }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          default:
            break;
        }

      }

      // Runs in memory after the context is closed, so the database sort was done on the raw
      // stored text and is kept as is.
      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }


    /// <summary>
    /// Gives the same result as GetGTBListOld but repeats the whole query when it fails with
    /// SqlException number 1205. Trace: attempt 1 fails, count 1, wait 1 s; attempt 2 fails, count
    /// 2, wait 1 s; attempt 3 fails, count 3, and the exception is rethrown. That is at most three
    /// tries and two seconds of blocked thread. Any other exception leaves at once.
    /// </summary>
    public static List<InvGTB> GetGTBList(string connectionStringE, GTBOption GTBOpt)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      int maxRetries = 3;
      int retryCount = 0;
      bool success = false;

      // The loop ends either through success or through the rethrow below. retryCount never
      // reaches maxRetries without the rethrow firing first.
      while (!success && retryCount < maxRetries)
      {
        try
        {
          // A fresh context on each attempt means a failed attempt leaves no half-read state
          // behind for the next one.
          using (var dbE = new eCommDataContext(connectionStringE))
          {
            switch (GTBOpt)
            {
              case GTBOption.InvGroup:
                returnList = dbE.InventoryOnlies
                              .Where(x => x.BranchConnection.AllowEComm == true)
                              .Select(x => new InvGTB { GTB = x.InvGroup })
                              .Distinct()
                              .OrderBy(x => x.GTB)
                              .ToList();
                break;
              case GTBOption.InvTyp:
                returnList = dbE.InventoryOnlies
                              .Where(x => x.BranchConnection.AllowEComm == true)
                              .Select(x => new InvGTB { GTB = x.InvType })
                              .Distinct()
                              .OrderBy(x => x.GTB)
                              .ToList();
                break;
              case GTBOption.InvBrand:
                returnList = dbE.InventoryOnlies
                              .Where(x => x.BranchConnection.AllowEComm == true)
                              .Select(x => new InvGTB { GTB = x.InvBrand })
                              .Distinct()
                              .OrderBy(x => x.GTB)
                              .ToList();
                break;
              case GTBOption.InvCal:
                returnList = dbE.InventoryOnlies
                              .Where(x => x.BranchConnection.AllowEComm == true)
                              .Select(x => new InvGTB { GTB = x.InvCalibre })
                              .Distinct()
                              .OrderBy(x => x.GTB)
                              .ToList();
                break;
              case GTBOption.Colour:
                returnList = dbE.BranchInventoryAlias
                              .Select(x => new InvGTB { GTB = x.Colour })
                              .Distinct()
                              .OrderBy(x => x.GTB)
                              .ToList();
                break;
              case GTBOption.Size:
                returnList = dbE.BranchInventoryAlias
                              .Select(x => new InvGTB { GTB = x.Size })
                              .Distinct()
                              .OrderBy(x => x.GTB)
                              .ToList();
                break;
              default:
                break;
            }
          }

          // If we reached this point, the operation was successful
          success = true;
        }
        catch (SqlException ex) when (ex.Number == 1205)
        {
          // Counted before the check, so the third failure is the one that rethrows.
          retryCount++;

          // If we have reached the maximum retry count, throw the exception
          if (retryCount >= maxRetries)
          {
            // A bare throw keeps the original SqlException and its stack for the caller.
            throw;
          }

          // Wait for a short period before retrying
          System.Threading.Thread.Sleep(1000);
        }
      }

      // Title-casing runs only after a successful attempt. On the rethrow path this loop is never
      // reached.
      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Gives the same queries and the same result as GetGTBListOld. The InvGroup case tests
    /// AllowEComm directly instead of comparing it with true; since AllowEComm is used there as a
    /// plain bool, the two forms select the same rows.
    /// </summary>
    public static List<InvGTB> GetGTBLookupListOld(string connectionStringE, GTBOption GTBOpt)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        switch (GTBOpt)
        {
          case GTBOption.InvGroup:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm).Select(x => new InvGTB { GTB = x.InvGroup }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.InvTyp:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvType }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.InvBrand:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvBrand }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.InvCal:
            returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvCalibre }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.Colour:
            returnList = dbE.BranchInventoryAlias.Select(x => new InvGTB { GTB = x.Colour }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          case GTBOption.Size:
            returnList = dbE.BranchInventoryAlias.Select(x => new InvGTB { GTB = x.Size }).Distinct().OrderBy(x => x.GTB).ToList();
            break;
          default:
            break;
        }

      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }
    /// <summary>
    /// Uses the same retry rule as GetGTBList: three tries, only SqlException number 1205 retried.
    /// The one-second wait is an awaited Task.Delay, so it does not hold the thread, but each query
    /// attempt itself runs through a synchronous ToList.
    /// </summary>
    public static async Task<List<InvGTB>> GetGTBLookupListAsync(string connectionStringE, GTBOption GTBOpt)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      int maxRetries = 3; // Maximum number of times to retry the operation
      int retryCount = 0;
      bool success = false;

      while (!success && retryCount < maxRetries)
      {
        try
        {
          // Create a new DataContext object for each execution of the operation
          using (var dbE = new eCommDataContext(connectionStringE))
          {
            switch (GTBOpt)
            {
              case GTBOption.InvGroup:
                returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm)
                                        .Select(x => new InvGTB { GTB = x.InvGroup })
                                        .Distinct()
                                        .OrderBy(x => x.GTB)
                                        .ToList();
                break;
              case GTBOption.InvTyp:
                returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true)
                                        .Select(x => new InvGTB { GTB = x.InvType })
                                        .Distinct()
                                        .OrderBy(x => x.GTB)
                                        .ToList();
                break;
              case GTBOption.InvBrand:
                returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true)
                                        .Select(x => new InvGTB { GTB = x.InvBrand })
                                        .Distinct()
                                        .OrderBy(x => x.GTB)
                                        .ToList();
                break;
              case GTBOption.InvCal:
                returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true)
                                        .Select(x => new InvGTB { GTB = x.InvCalibre })
                                        .Distinct()
                                        .OrderBy(x => x.GTB)
                                        .ToList();
                break;
              case GTBOption.Colour:
                returnList = dbE.BranchInventoryAlias.Select(x => new InvGTB { GTB = x.Colour })
                                            .Distinct()
                                            .OrderBy(x => x.GTB)
                                            .ToList();
                break;
              case GTBOption.Size:
                returnList = dbE.BranchInventoryAlias.Select(x => new InvGTB { GTB = x.Size })
                                            .Distinct()
                                            .OrderBy(x => x.GTB)
                                            .ToList();
                break;
              default:
                break;
            }
          }

          // If we reached this point, the operation was successful
          success = true;
        }
        catch (SqlException ex) when (ex.Number == 1205)
        {
          retryCount++;

          // If we have reached the maximum retry count, throw the exception
          if (retryCount >= maxRetries)
          {
            throw;
          }

          // Wait for a short period before retrying
          await Task.Delay(1000);
        }
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Reads the group values used by RefreshLookUps for categories and "G" GTB rows. The value is
    /// limited to AllowEComm branches, made distinct and sorted in the database, then title-cased.
    /// </summary>
    public static List<InvGTB> GetGroupList(string connectionStringE)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm).Select(x => new InvGTB { GTB = x.InvGroup }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Same pattern as GetGroupList for InvType. RefreshLookUps uses it for subcategories and "T"
    /// GTB rows.
    /// </summary>
    public static List<InvGTB> GetTypeList(string connectionStringE)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvType }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Same pattern for InvBrand. RefreshLookUps uses it for tags, brands and "B" GTB rows.
    /// </summary>
    public static List<InvGTB> GetBrandList(string connectionStringE)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.InventoryOnlies.Where(x => x.BranchConnection.AllowEComm == true).Select(x => new InvGTB { GTB = x.InvBrand }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Unlike the lists above, reads Inventories with no AllowEComm condition and returns the
    /// stored text without title-casing. The group match is the database's own equality test, with
    /// no trimming or upper-casing as in GetInventoryList.
    /// </summary>
    public static List<InvGTB> GetDistinctTypeByGroup(string connectionStringE, string InvGroup)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.Inventories.Where(x => x.InvGroup == InvGroup).Select(x => new InvGTB { GTB = x.InvType }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      return returnList;
    }

    /// <summary>
    /// Same as GetDistinctTypeByGroup but returns the distinct brands found within one group.
    /// </summary>
    public static List<InvGTB> GetDistinctBrandByGroup(string connectionStringE, string InvGroup)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.Inventories.Where(x => x.InvGroup == InvGroup).Select(x => new InvGTB { GTB = x.InvBrand }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      return returnList;
    }

    /// <summary>
    /// Returns the distinct brands of items whose InvType equals the given type, using the same
    /// plain equality, no branch condition and no title-casing.
    /// </summary>
    public static List<InvGTB> GetDistinctBrandByType(string connectionStringE, string InvType)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.Inventories.Where(x => x.InvType == InvType).Select(x => new InvGTB { GTB = x.InvBrand }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      return returnList;
    }

    /// <summary>
    /// A "*" argument drops that condition; any other value, including an empty string, is matched
    /// exactly. Example: ("X", "*", "*") keeps only items in group X, then returns the distinct
    /// colours of their alias rows. Items without a BranchInventoryAlias row add nothing, because
    /// the join is an inner join on ItemCode.
    /// </summary>
    public static List<InvGTB> GetColours(string connectionStringE, string InvGroup, string InvType, string InvBrand)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      // Starts from an always-true predicate so each active filter can be ANDed on. With all three
      // arguments "*", every inventory row is joined.
      var predI = PredicateBuilder.True<Inventory>();

      if (InvGroup != "*")
      {
        predI = PredicateBuilder.And<Inventory>(predI, I => I.InvGroup == InvGroup);
      }
      if (InvType != "*")
      {
        predI = PredicateBuilder.And<Inventory>(predI, I => I.InvType == InvType);
      }
      if (InvBrand != "*")
      {
        predI = PredicateBuilder.And<Inventory>(predI, I => I.InvBrand == InvBrand);
      }

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.Inventories
            .Where(predI)
            .Join(dbE.BranchInventoryAlias,
                Inv => Inv.ItemCode,
                BInvA => BInvA.ItemCode,
                (Inv, BInvA) => new InvGTB
                {
                  GTB = BInvA.Colour
                })
          .Distinct()
            .OrderBy(x => x.GTB).ToList();
      }

      return returnList;
    }

    /// <summary>
    /// Same item filters as GetColours, plus a colour filter applied to the alias rows before the
    /// join, so only sizes of matching colours are returned. Example: Colour "*" returns every size
    /// of the filtered items. The result is not title-cased.
    /// </summary>
    public static List<InvGTB> GetZise(string connectionStringE, string InvGroup, string InvType, string InvBrand, string Colour)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      var predI = PredicateBuilder.True<Inventory>();
      var predAlias = PredicateBuilder.True<BranchInventoryAlia>();


      if (InvGroup != "*")
      {
        predI = PredicateBuilder.And<Inventory>(predI, I => I.InvGroup == InvGroup);
      }
      if (InvType != "*")
      {
        predI = PredicateBuilder.And<Inventory>(predI, I => I.InvType == InvType);
      }
      if (InvBrand != "*")
      {
        predI = PredicateBuilder.And<Inventory>(predI, I => I.InvBrand == InvBrand);
      }
      if (Colour != "*")
      {
        predAlias = PredicateBuilder.And<BranchInventoryAlia>(predAlias, I => I.Colour == Colour);
      }

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        returnList = dbE.Inventories
          .Where(predI)
          .Join(dbE.BranchInventoryAlias.Where(predAlias),
              Inv => Inv.ItemCode,
              BInvA => BInvA.ItemCode,
              (Inv, BInvA) => new InvGTB
              {
                GTB = BInvA.Size
              })
          .Distinct()
          .OrderBy(x => x.GTB).ToList();
      }

      return returnList;
    }

    /// <summary>
    /// Builds one predicate over Inventory and runs a single query. Group, Type and Brand count as
    /// wildcards when "*" or empty; otherwise both sides are upper-cased and trimmed, so " ab"
    /// matches "AB". Discontinued is matched exactly, so false excludes discontinued items instead
    /// of including both kinds.
    /// </summary>
    public static async Task<List<InventoryList>> GetInventoryList(string connectionStringE, string Group, string Type, string Brand, bool Discontinued, bool Deleted, bool AllBranches, int BranchID, PublishedFilter publishedFilter, ImageFilter imageFilter, bool MasterOnly)
    {
      try
      {
        var TypePred = PredicateBuilder.True<Inventory>();
        if (Group != "*" && Group != "")
        {
          TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.InvGroup.ToUpper().Trim() == Group.ToUpper().Trim());
        }
        if (Type != "*" && Type != "")
        {
          TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.InvType.ToUpper().Trim() == Type.ToUpper().Trim());
        }
        if (Brand != "*" && Brand != "")
        {
          TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.InvBrand.ToUpper().Trim() == Brand.ToUpper().Trim());
        }
        // With AllBranches false only rows of BranchID are kept. MasterOnly adds a second branch
        // condition on top, so AllBranches false together with a BranchID other than the master
        // branch matches nothing.
        if (AllBranches == false)
        {
          TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.BranchID == BranchID);
        }

        if (MasterOnly)
        {
          // Looks up the master branch with its own database call before the main query is run.
          int MasterBranchID = clsBranchInfo.GetMasterBranchID(connectionStringE);

          TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.BranchID == MasterBranchID);
        }

        switch (publishedFilter)
        {
          case PublishedFilter.Published:
            TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.PublishWeb == true && I.WCId > 0);
            break;
          case PublishedFilter.Pending:
            TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.PublishWeb == false && I.WCId > 0);
            break;
          case PublishedFilter.Unpublished:
            TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.PublishWeb == false && I.WCId == 0);
            break;
          default:
            break;
        }
        switch (imageFilter)
        {
          case ImageFilter.WithImages:
            // Here an empty but non-null picture still counts as having an image.
            // GetInventoryListB also requires a length above 0.
            TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.Picture != null);
            break;
          case ImageFilter.WOImages:
            TypePred = PredicateBuilder.And<Inventory>(TypePred, I => I.Picture == null);
            break;
          default:
            break;
        }


        List<InventoryList> returnList = new List<InventoryList>();

        using (var dbeCom = new eCommDataContext(connectionStringE))
        {

          // Results are ordered by item code. OnHand and TransDate are not projected and keep
          // their defaults.
          returnList = dbeCom.Inventories.Where(TypePred).Where(Inv => Inv.Discountinued == Discontinued).Select(Inv => new InventoryList()
              { PartNumber = Inv.ItemCode, Barcode = Inv.Barcode, Desc = Inv.Description }).OrderBy(x => x.PartNumber).ToList();


        }
        return returnList;
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Aggregates stock across branches instead of listing Inventory rows. Branch rows matching
    /// Discontinued are joined to InventoryQuicks rows that pass the item filters and are not
    /// non-stock items, then to their branch connection, and only AllowEComm branches are kept.
    /// Rows are grouped by item code, barcode and description. Example: an item with 5 in branch 1
    /// and 3 in branch 2, same barcode, yields one row with OnHand 8; with a different barcode in
    /// each branch it yields two rows.
    /// </summary>
    public static async Task<List<InventoryList>> GetInventoryListB(string connectionStringE, string Group, string Type, string Brand, bool Discontinued,
                                                                       bool Deleted, bool AllBranches, int BranchID, PublishedFilter publishedFilter, ImageFilter imageFilter, bool MasterOnly)
    {
      try
      {
        var TypePred = PredicateBuilder.True<InventoryQuick>();
        var BranchPred = PredicateBuilder.True<BranchInventoryQuick>();

        if (Group != "*" && Group != "")
        {
          TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.InvGroup.ToUpper().Trim() == Group.ToUpper().Trim());
        }
        if (Type != "*" && Type != "")
        {
          TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.InvType.ToUpper().Trim() == Type.ToUpper().Trim());
        }
        if (Brand != "*" && Brand != "")
        {
          TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.InvBrand.ToUpper().Trim() == Brand.ToUpper().Trim());
        }

        // The discontinued flag is taken from each branch row, so one item can be discontinued in
        // one branch and listed from another.
        BranchPred = PredicateBuilder.And<BranchInventoryQuick>(BranchPred, I => I.Discountinued == Discontinued);
        TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.NonStockItem == false);



        switch (publishedFilter)
        {
          case PublishedFilter.Published:
            TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.PublishWeb == true && I.WCId > 0);
            break;
          case PublishedFilter.Pending:
            TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.PublishWeb == false && I.WCId > 0);
            break;
          case PublishedFilter.Unpublished:
            TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.PublishWeb == false && I.WCId == 0);
            break;
          default:
            break;
        }
        switch (imageFilter)
        {
          case ImageFilter.WithImages:
            // Requires a stored picture of at least one byte.
            TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, I => I.Picture != null && I.Picture.Length > 0);
            break;
          case ImageFilter.WOImages:
            // Starts from an always-false predicate so the two ORed tests form (Picture is null OR
            // Picture is empty), which is then ANDed onto the item filter. Example: a zero-length
            // picture passes this filter and fails the WithImages one.
            var predImages = PredicateBuilder.False<InventoryQuick>();
            predImages = PredicateBuilder.Or<InventoryQuick>(predImages, I => I.Picture == null);
            predImages = PredicateBuilder.Or<InventoryQuick>(predImages, I => I.Picture.Length == 0);
            TypePred = PredicateBuilder.And<InventoryQuick>(TypePred, predImages);
            break;
          default:
            break;
        }

        List<InventoryList> returnList = new List<InventoryList>();

        using (var dbeCom = new eCommDataContext(connectionStringE))
        {
          // The whole join, filter and grouping is one query, so the sum and the maximum are
          // computed by the database rather than in memory.
          var query = dbeCom.BranchInventoryQuicks
            .Where(BranchPred)
            .Join(dbeCom.InventoryQuicks.Where(TypePred),
              bi => bi.ItemCode,
              inv => inv.ItemCode,
              (bi, inv) => new
              {
                bi,
                inv
              })
            .Join(dbeCom.BranchConnectionQuicks,
              x => x.bi.BranchID,
              bc => bc.ID,
              (x, bc) => new
              {
                x.bi,
                x.inv,
                bc
              })
            .Where(x => x.bc.AllowEComm == true)
            .GroupBy(x => new
            {
              x.bi.ItemCode,
              x.bi.Barcode,
              x.inv.Description
            })
            .Select(g => new InventoryList
            {
              PartNumber = g.Key.ItemCode,
              Barcode = g.Key.Barcode,
              Desc = g.Key.Description,
              OnHand = g.Sum(x => x.bi.OnHandQty),
              TransDate = g.Max(x => x.bi.LastActionDate)
            });



          // The results are read here, while the dbeCom context is still open.
          returnList = query.ToList();

          using (var db = new eCommDataContext(connectionStringE))
          {
            db.Log = Console.Out;
            List<InventoryQuick> test = db.InventoryQuicks.Where(TypePred).Take(10).ToList();
          }

        }

        return returnList;
      }
      catch (Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// Returns the first Inventory row with this item code, or null when there is none; the new
    /// Inventory set first is discarded either way.
    /// </summary>
    public static Inventory GetInventoryItem(string connectionStringE, string Itemcode)
    {
      Inventory item = new Inventory();

      var dbE = new eCommDataContext(connectionStringE);

      item = dbE.Inventories.Where(x => x.ItemCode == Itemcode).FirstOrDefault();
      return item;
    }

    /// <summary>
    /// Returns the BranchCode of the branch linked to the first matching inventory row. With no
    /// match, FirstOrDefault gives null and replaces "NA", so the caller sees null rather than
    /// "NA".
    /// </summary>
    public static string GetInventoryBranchID(string connectionStringE, string Itemcode)
    {
      string branchCode = "NA";

      using (var dbE = new eCommDataContext(connectionStringE))
      {
        branchCode = dbE.Inventories.Where(x => x.ItemCode == Itemcode).Select(x => x.BranchConnection.BranchCode).FirstOrDefault();
      }

      return branchCode;
    }

    /// <summary>
    /// Lists one item's rows in every AllowEComm branch. BranchCode comes from
    /// clsBranchInfo.GetBranchCode, a local method inside the projection, so it is called once for
    /// each returned row. If anything throws, the list is never assigned and the empty list created
    /// at the start is returned.
    /// </summary>
    public static List<BranchItems> GetBranchItems(string connectionStringE, string Itemcode)
    {
      List<BranchItems> returnList = new List<BranchItems>();

      try
      {
        using (var dbE = new eCommDataContext(connectionStringE))
        {
          returnList = dbE.BranchInventories
          .Where(x => x.BranchConnection.AllowEComm == true)
          .Where(x => x.ItemCode == Itemcode)
          .Select(x => new BranchItems()
          {
            Barcode = x.Barcode,
            BranchCode = clsBranchInfo.GetBranchCode(connectionStringE, x.BranchID),
            IsAlias = x.IsAlias,
            Itemcode = x.ItemCode,
            LastActionDate = x.LastActionDate,
            LastReceivedCost = x.LRCost,
            LastReceivedDate = x.LastReceivedDate,
            LastSelling = x.Selling,
            LastSellingDate = x.LastSellingDate,
            WebPrice = x.WebPrice,
            OnHand = x.OnHandQty
          }).ToList();

        }
      }
      catch (Exception)
      {
      }

      return returnList;
    }

    /// <summary>
    /// Reads one branch row with no AllowEComm condition. AvailableQty starts equal to OnHand and
    /// RequiredQty at 0. With no matching row FirstOrDefault returns null. If the query throws, the
    /// blank BranchItems created first is returned instead, with BranchID 0 and empty text.
    /// </summary>
    public static BranchItems GetBranchItemByBranchID(string connectionStringE, int BranchID, string Itemcode)
    {
      BranchItems returnItem = new BranchItems();

      try
      {
        using (var dbE = new eCommDataContext(connectionStringE))
        {
          returnItem = dbE.BranchInventories
          .Where(x => x.BranchID == BranchID)
          .Where(x => x.ItemCode == Itemcode)
          .Select(x => new BranchItems()
          {
            BranchID = x.BranchID,
            Barcode = x.Barcode,
            BranchCode = clsBranchInfo.GetBranchCode(connectionStringE, x.BranchID),
            IsAlias = x.IsAlias,
            Itemcode = x.ItemCode,
            LastActionDate = x.LastActionDate,
            LastReceivedCost = x.LRCost,
            LastReceivedDate = x.LastReceivedDate,
            LastSelling = x.Selling,
            LastSellingDate = x.LastSellingDate,
            WebPrice = x.WebPrice,
            OnHand = x.OnHandQty,
            RequiredQty = 0,
            AvailableQty = x.OnHandQty
          }).FirstOrDefault();

        }
      }
      catch (Exception)
      {
      }

      return returnItem;
    }

    /// <summary>
    /// Filters on the chosen column with trimmed, upper-cased matching. For InvCal, Colour or Size
    /// no condition is added, so every item in an AllowEComm branch is returned. Rows are grouped
    /// by item fields including PublishWeb and WCId, and stock is summed across branches. Any
    /// exception yields the empty list.
    /// </summary>
    public static async Task<List<InvCodeMaintenance>> GetInvCodeMaintenances(string connectionStringE, GTBOption Option, string GTB)
    {
        List<InvCodeMaintenance> returnList = new List<InvCodeMaintenance>();

        using (var dbE = new eCommDataContext(connectionStringE))
        {
            try               
            {
                var InvPred = PredicateBuilder.True<InventoryQuick>();

                switch (Option)
                {
                    case GTBOption.InvGroup:
                        InvPred = PredicateBuilder.And<InventoryQuick>(InvPred, I => I.InvGroup.ToUpper().Trim() == GTB.ToUpper().Trim());
                        break;
                    case GTBOption.InvTyp:
                        InvPred = PredicateBuilder.And<InventoryQuick>(InvPred, I => I.InvType.ToUpper().Trim() == GTB.ToUpper().Trim());
                        break;
                    case GTBOption.InvBrand:
                        InvPred = PredicateBuilder.And<InventoryQuick>(InvPred, I => I.InvBrand.ToUpper().Trim() == GTB.ToUpper().Trim());
                        break;
                    default:
                        break;
                }

                returnList = dbE.BranchInventoryQuicks.Join(dbE.InventoryQuicks.Where(InvPred), bi => bi.ItemCode, inv => inv.ItemCode, (bi, inv) => new { bi, inv }).
                  Join(dbE.BranchConnectionQuicks, x => x.bi.BranchID, bc => bc.ID, (x, bc) => new { x.bi, x.inv, bc })
                  .Where(x => x.bc.AllowEComm == true).GroupBy(x => new { x.bi.ItemCode, x.bi.Barcode, x.inv.Description, x.inv.InvGroup, x.inv.InvType, x.inv.InvBrand, x.inv.PublishWeb, x.inv.WCId })
                  .Select(g => new InvCodeMaintenance()
                  {
                      ItemCode = g.Key.ItemCode,
                      Barcode = g.Key.Barcode,
                      InvBrand = g.Key.InvBrand,
                      InvGroup = g.Key.InvGroup,
                      InvType = g.Key.InvType,
                      Description = g.Key.Description,
                      OnHand = g.Sum(x => x.bi.OnHandQty),
                      ConsOnHand = g.Sum(x => x.bi.ConsOnHandQty),
                      LastActionDate = g.Max(x => x.bi.LastActionDate),
                      PublishWeb = g.Key.PublishWeb,
                      WCId = g.Key.WCId
                  }).ToList();
            }
            catch (Exception)
            {
            }
        }

        return returnList;
    }
    /// <summary>
    /// Checks the whole Inventories table with both sides trimmed and upper-cased, so " ab1 " finds
    /// "AB1".
    /// </summary>
    public static bool IsItemInMasterInventoryByItemCode(string connectionStringE, string ItemCode)
    {

      using (var db = new eCommDataContext(connectionStringE))
      {
        Inventory item = db.Inventories.Where(x => x.ItemCode.Trim().ToUpper() == ItemCode.Trim().ToUpper()).FirstOrDefault();
        if (item == null)
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// The argument is compared with the Barcode column, trimmed and upper-cased on both sides.
    /// </summary>
    public static bool IsItemInMasterInventoryByBarcode(string connectionStringE, string ItemCode)
    {
      using (var db = new eCommDataContext(connectionStringE))
      {
        Inventory item = db.Inventories.Where(x => x.Barcode.Trim().ToUpper() == ItemCode.Trim().ToUpper()).FirstOrDefault();
        if (item == null)
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// Sets the new group on every Inventory row with this item code and stamps LastCodeMDate. If
    /// no row still holds CurrentGroup afterwards, the local category of that name is removed.
    /// Example: moving the last "X" item to "Y" empties X, so the X category is handled below. If
    /// CurrentGroup equals InvGroup the rows keep it and nothing is removed. Every exception is
    /// caught here, so the caller is not told of a failure.
    /// </summary>
    public static void UpdateInventoryGroup(string connectionStringE, string connectionStringF, string ItemCode, string Barcode, string InvGroup, string CurrentGroup)
    {
      bool IsCategoryDlt = false;

      try
      {

        using (var db = new eCommDataContext(connectionStringE))
        {
          db.ExecuteCommand("Update Inventory set InvGroup = {0}, LastCodeMDate = GETDATE() WHERE ItemCode = {1}", InvGroup, ItemCode);


          // Runs after the update in the same context, so the update is already applied when the
          // check is made.
          if (!db.Inventories.Any(x => x.InvGroup == CurrentGroup))
          {
            IsCategoryDlt = true;
          }
        }

        if (IsCategoryDlt)
        {
          using (var dbF = new FeroxeCommDataContext(connectionStringF))
          {
            // If any unpublished row of that name exists, every category row of that name is
            // deleted; otherwise all rows of that name are flagged Deleted instead.
            if (dbF.Categories.Any(x => x.CatName == CurrentGroup && x.Published == false))
            {
              dbF.ExecuteCommand("DELETE From Categories where CatName = {0}", CurrentGroup);
            }
            else
            {
              dbF.ExecuteCommand("UPDATE Categories set Deleted = 1 where CatName = {0}", CurrentGroup);
            }
          }

        }
      }
      catch (Exception)
      {
      }

    }

    /// <summary>
    /// Same flow as UpdateInventoryGroup for InvType, and a type with no items left is also removed
    /// from the Categories table. This method has no try block, so database errors reach the
    /// caller.
    /// </summary>
    public static void UpdateInventoryType(string connectionStringE, string connectionStringF, string ItemCode, string Barcode, string InvType, string CurrentType)
    {
      bool IsCategoryDlt = false;

      using (var db = new eCommDataContext(connectionStringE))
      {
        db.ExecuteCommand("Update Inventory set InvType = {0}, LastCodeMDate = GETDATE() WHERE ItemCode = {1}", InvType, ItemCode);

        if (!db.Inventories.Any(x => x.InvType ==CurrentType))
        {
          IsCategoryDlt = true;
        }

      }

      if (IsCategoryDlt)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          if (dbF.Categories.Any(x => x.CatName == CurrentType && x.Published == false))
          {
            dbF.ExecuteCommand("DELETE From Categories where CatName = {0}", CurrentType);
          }
          else
          {
            dbF.ExecuteCommand("UPDATE Categories set Deleted = 1 where CatName = {0}", CurrentType);
          }
        }

      }
    }

    /// <summary>
    /// Only the item row changes. No tag, brand or GTB row is touched when a brand loses its last
    /// item.
    /// </summary>
    public static void UpdateInventoryBrand(string connectionStringE, string ItemCode, string Barcode, string InvBrand)
    {
      using (var db = new eCommDataContext(connectionStringE))
      {
        db.ExecuteCommand("Update Inventory set InvBrand = {0}, LastCodeMDate = GETDATE() WHERE ItemCode = {1}", InvBrand, ItemCode);
      }

    }

    /// <summary>
    /// Makes sure each current group, type or brand from the eComm database has matching local
    /// rows. Groups become categories with display "default", types become categories with display
    /// "subcategories", and brands become a tag and a brand; each also gets a GTB row of type "G",
    /// "T" or "B". Each existence test and each insert opens its own context, so n values cost up
    /// to 4n or 6n round trips. Other options do nothing.
    /// </summary>
    public static void RefreshLookUps(string connectionStringE, string connectionStringF, GTBOption gTBOption)
    {
      using (var dbE = new eCommDataContext(connectionStringE))
      {

        switch (gTBOption)
        {
          case GTBOption.InvGroup:

            // The values are title-cased by GetGroupList, so the existence tests compare the
            // title-cased text with the stored names.
            foreach (InvGTB item in GetGroupList(connectionStringE))
            {
              if (IsGTInCategories(connectionStringF, item.GTB) == false)
              {
                InsertCategorie(connectionStringF, item.GTB, true);
              }
              if (IsInGTB(connectionStringF, "G", item.GTB) == false)
              {
                InsertGTB(connectionStringF, "G", item.GTB);
              }
            }

            break;
          case GTBOption.InvTyp:

            foreach (InvGTB item in GetTypeList(connectionStringE))
            {
              if (IsGTInCategories(connectionStringF, item.GTB) == false)
              {
                InsertCategorie(connectionStringF, item.GTB, false);
              }
              if (IsInGTB(connectionStringF, "T", item.GTB) == false)
              {
                InsertGTB(connectionStringF, "T", item.GTB);
              }
            }

            break;
          case GTBOption.InvBrand:

            foreach (InvGTB item in GetBrandList(connectionStringE))
            {
              if (IsBInTags(connectionStringF, item.GTB) == false)
              {
                InsertTag(connectionStringF, item.GTB);
              }
              if (IsBInBrands(connectionStringF, item.GTB) == false)
              {
                InsertBrand(connectionStringF, item.GTB);
              }
              if (IsInGTB(connectionStringF, "B", item.GTB) == false)
              {
                InsertGTB(connectionStringF, "B", item.GTB);
              }
            }

            break;
          default:
            break;
        }

      }
    }

    /// <summary>
    /// Matches the name exactly and ignores Published and Deleted, so a soft-deleted category still
    /// counts as present and is not inserted again by RefreshLookUps.
    /// </summary>
    public static bool IsGTInCategories(string connectionStringF, string GT)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        Category cItem = dbF.Categories.Where(CAT => CAT.CatName == GT).FirstOrDefault();
        if (cItem == null)
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// Creates a local-only category. CatID 0 and ParentID 0 mark it as not yet linked to the
    /// store, which is what GetLocalCategories with published false selects. The name doubles as
    /// the description, which AddCategory later sends as the slug.
    /// </summary>
    public static void InsertCategorie(string connectionStringF, string GT, bool IsGroup)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        Category c = new Category();
        c.CatID = 0;
        c.CatName = GT;
        c.Description = GT;
        c.Display = IsGroup == true ? "default" : "subcategories";
        c.ParentID = 0;
        c.Published = false;
        c.Deleted = false;
        dbF.Categories.InsertOnSubmit(c);
        dbF.SubmitChanges();
      }
    }

    /// <summary>
    /// Links local categories to the store list by name. All CatID and ParentID values are first
    /// set to 0, so a local category absent from the response ends up unlinked. Matching rows get
    /// the store id, slug, display and parent and are marked Published; unmatched names are
    /// inserted as new published rows. The reset runs before any row is loaded, so the loaded rows
    /// already carry the zeroed ids.
    /// </summary>
    public static void UpdateCategoriesFromEcomm(string connectionStringF, RestClasses.GetCategoryListResponse response)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        dbF.ExecuteCommand("UPDATE Categories set CatID = 0, ParentID  = 0");

        foreach (var item in response.categories)
        {
          bool submit = true;


          // Stripping "amp;" turns an escaped "&amp;" from the store into "&", so it compares
          // equal to a local name holding a plain "&".
          item.name = item.name.Replace("amp;", "");

          if (dbF.Categories.Any(x => x.CatName == item.name))
          {
            // Repeats until the update is saved, no row is found, or an error other than a change
            // conflict occurs.
            while (submit)
            {
              try
              {
                Category c = dbF.Categories.Where(x => x.CatName == item.name).FirstOrDefault();
                if (c != null)
                {
                  c.CatID = item.id;
                  c.Description = item.slug;
                  c.Display = item.display;
                  c.ParentID = item.parent;
                  c.Published = true;
                  dbF.SubmitChanges();
                }
                submit = false;
              }
              catch (System.Data.Linq.ChangeConflictException)
              {
                // Each conflicting object keeps the values set in this pass and takes the current
                // database values for the other columns. The loop then submits again.
                foreach (System.Data.Linq.ObjectChangeConflict objChangeConflict in dbF.ChangeConflicts)
                {
                  objChangeConflict.Resolve(System.Data.Linq.RefreshMode.KeepChanges);
                }

              }
              catch (Exception)
              {
                submit = false;
              }
            }


          }
          else
          {
            // A new name is stored with its store id and marked published straight away.
            Category c = new Category();
            c.CatID = item.id;
            c.CatName = item.name;
            c.Description = item.slug;
            c.Display = item.display;
            c.ParentID = item.parent;
            c.Published = true;
            c.Deleted = false;

            try
            {
              dbF.Categories.InsertOnSubmit(c);
              dbF.SubmitChanges();

            }
            catch (Exception)
            {
              // The failed insert is taken back, so the next submit in the loop does not repeat it.
              dbF.Categories.DeleteOnSubmit(c);
            }
          }
        }
      }
    }

    /// <summary>
    /// Exact name match with no Published or Deleted condition.
    /// </summary>
    public static bool IsBInTags(string connectionStringF, string B)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        Tag tItem = dbF.Tags.Where(TAG => TAG.TagName == B).FirstOrDefault();
        if (tItem == null)
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// Exact name match on BrandName, with no Published or Deleted condition.
    /// </summary>
    public static bool IsBInBrands(string connectionStringF, string B)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        Brand bItem = dbF.Brands.Where(BRAND => BRAND.BrandName == B).FirstOrDefault();
        if (bItem == null)
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// Returns the first category with this name, or inserts and returns a new unlinked one. A
    /// category created here gets the name as its Display value, unlike InsertCategorie, which sets
    /// "default" or "subcategories".
    /// </summary>
    public static Category GetCategory(string connectionStringF, string CatName)
    {
      Category cItem = new Category();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        cItem = dbF.Categories.Where(x => x.CatName == CatName).FirstOrDefault();

        if (cItem == null)
        {
          Category c = new Category();
          c.Deleted = false;
          c.Description = CatName;
          c.Published = false;
          c.CatID = 0;
          c.CatName = CatName;
          c.Display = CatName;
          c.ParentID = 0;
          dbF.Categories.InsertOnSubmit(c);
          dbF.SubmitChanges();
          cItem = c;
        }
      }

      return cItem;
    }

    /// <summary>
    /// Get-or-create for tags. A created tag uses the name as description and slug, has TagID 0 and
    /// is unpublished.
    /// </summary>
    public static Tag GetTag(string connectionStringF, string TagName)
    {
      Tag tItem = new Tag();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        tItem = dbF.Tags.Where(x => x.TagName == TagName).FirstOrDefault();

        if (tItem == null)
        {
          Tag t = new Tag();
          t.Deleted = false;
          t.Description = TagName;
          t.Published = false;
          t.Slug = TagName;
          t.TagID = 0;
          t.TagName = TagName;
          dbF.Tags.InsertOnSubmit(t);
          dbF.SubmitChanges();
          tItem = t;
        }
      }

      return tItem;
    }
    /// <summary>
    /// Inserts without checking for an existing tag; RefreshLookUps checks with IsBInTags first.
    /// Any insert error is caught and ignored.
    /// </summary>
    public static void InsertTag(string connectionStringF, string B)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        try
        {
          Tag t = new Tag();
          t.Deleted = false;
          t.Description = B;
          t.Published = false;
          t.Slug = B;
          t.TagID = 0;
          t.TagName = B;
          dbF.Tags.InsertOnSubmit(t);
          dbF.SubmitChanges();
        }
        catch (Exception)
        {
        }

      }
    }

    /// <summary>
    /// Inserts without a duplicate check, like InsertTag, and ignores any insert error.
    /// </summary>
    public static void InsertBrand(string connectionStringF, string B)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        try
        {
          Brand b = new Brand();
          b.Deleted = false;
          b.Description = B;
          b.Published = false;
          b.Slug = B;
          b.BrandID = 0;
          b.BrandName = B;
          dbF.Brands.InsertOnSubmit(b);
          dbF.SubmitChanges();
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Get-or-create for brands, with the same defaults as GetTag: name as description and slug,
    /// BrandID 0, unpublished.
    /// </summary>
    public static Brand GetBrand(string connectionStringF, string BrandName)
    {
      Brand bItem = new Brand();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        bItem = dbF.Brands.Where(x => x.BrandName == BrandName).FirstOrDefault();

        if (bItem == null)
        {
          Brand b = new Brand();
          b.Deleted = false;
          b.Description = BrandName;
          b.Published = false;
          b.Slug = BrandName;
          b.BrandID = 0;
          b.BrandName = BrandName;
          dbF.Brands.InsertOnSubmit(b);
          dbF.SubmitChanges();
          bItem = b;
        }
      }

      return bItem;
    }
    /// <summary>
    /// Published here means linked to the store: CatID above 0. The Published flag is not
    /// consulted. Results are sorted by name.
    /// </summary>
    public static async Task<List<Category>> GetLocalCategories(string connectionStringF, bool published)
    {
      List<Category> cItem = new List<Category>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        var pred = PredicateBuilder.True<Category>();

        if (published)
        {
          pred = PredicateBuilder.And<Category>(pred, I => I.CatID > 0);
        }
        else
        {
          pred = PredicateBuilder.And<Category>(pred, I => I.CatID == 0);
        }
        cItem = dbF.Categories.Where(pred).OrderBy(x => x.CatName).ToList();
      }

      return cItem;
    }

    /// <summary>
    /// Unlike categories, tags are split by the Published flag, not by a non-zero TagID.
    /// </summary>
    public static async Task<List<Tag>> GetLocalTags(string connectionStringF, bool published)
    {
      List<Tag> tItem = new List<Tag>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        var pred = PredicateBuilder.True<Tag>();

        if (published)
        {
          pred = PredicateBuilder.And<Tag>(pred, I => I.Published == true);
        }
        else
        {
          pred = PredicateBuilder.And<Tag>(pred, I => I.Published == false);
        }

        tItem = dbF.Tags.Where(pred).OrderBy(x => x.TagName).ToList();
      }

      return tItem;
    }

    /// <summary>
    /// Every TagID is first reset to 0, then each store tag is linked by name (after stripping
    /// "amp;") or inserted as a published tag. Both Description and Slug take the store slug. With
    /// no conflict handling, an exception ends the sync and leaves later tags unlinked.
    /// </summary>
    public static void UpdateTagsFromEcomm(string connectionStringF, RestClasses.GetTagListResponse response)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        dbF.ExecuteCommand("UPDATE Tags set TagID = 0");

        foreach (var item in response.tags)
        {
          item.name = item.name.Replace("amp;", "");
          if (dbF.Tags.Any(x => x.TagName == item.name))
          {

            // The new Tag is replaced by the query result on the next line.
            Tag t = new Tag();

            t = dbF.Tags.Where(x => x.TagName == item.name).FirstOrDefault();

            if (t != null)
            {
              t.TagID = item.id;
              t.Description = item.slug;
              t.Slug = item.slug;
              t.Published = true;
              dbF.SubmitChanges();
            }
          }
          else
          {
            Tag t = new Tag();
            t.TagID = item.id;
            t.Description = item.slug;
            t.Slug = item.slug;
            t.Published = true;
            t.Deleted = false;
            t.TagName = item.name;

            dbF.Tags.InsertOnSubmit(t);
            dbF.SubmitChanges();
          }
        }
      }
    }

    /// <summary>
    /// Same flow as UpdateTagsFromEcomm for brands: every BrandID is reset, then each store brand
    /// is linked by name or inserted as published.
    /// </summary>
    public static void UpdateBrandsFromEcomm(string connectionStringF, RestClasses.GetBrandListResponse response)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        dbF.ExecuteCommand("UPDATE Brands set BrandID = 0");

        foreach (var item in response.brands)
        {
          item.name = item.name.Replace("amp;", "");
          if (dbF.Brands.Any(x => x.BrandName == item.name))
          {

            Brand b = new Brand();

            b = dbF.Brands.Where(x => x.BrandName == item.name).FirstOrDefault();

            if (b != null)
            {
              b.BrandID = item.id;
              b.Description = item.slug;
              b.Slug = item.slug;
              b.Published = true;
              dbF.SubmitChanges();
            }
          }
          else
          {
            Brand b = new Brand();
            b.BrandID = item.id;
            b.Description = item.slug;
            b.Slug = item.slug;
            b.Published = true;
            b.Deleted = false;
            b.BrandName = item.name;

            dbF.Brands.InsertOnSubmit(b);
            dbF.SubmitChanges();
          }
        }
      }
    }
    /// <summary>
    /// Sums stock over every AllowEComm branch with one query per branch. Each branch adds
    /// OnHandQty plus ConsOnHandQty from its first row for the item, and a branch with no row adds
    /// 0. Example: branch A 5+1, branch B none, branch C 2+0 gives 8.
    /// </summary>
    public static double GetProductOnHandQty(string connectionStringE, string ItemCode)
    {
      double totalOnHandQty = 0;

      using (var db = new eCommDataContext(connectionStringE))
      {
        List<BranchConnection> branchConnections = new List<BranchConnection>();
        branchConnections = db.BranchConnections.Where(x => x.AllowEComm == true).ToList();

        foreach (var bc in branchConnections)
        {
          totalOnHandQty += db.BranchInventories.Where(x => x.BranchID == bc.ID && x.ItemCode == ItemCode).Select(x => x.OnHandQty + x.ConsOnHandQty).FirstOrDefault();
        }

      }


      return totalOnHandQty;
    }

    /// <summary>
    /// Returns the store id of the named category, which is 0 both when no row exists and when the
    /// row is not linked yet.
    /// </summary>
    public static int GetProductCategoryID(string connectionStringF, string Category)
    {
      int CatID = 0;

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        CatID = dbF.Categories.Where(x => x.CatName == Category).Select(x => x.CatID).FirstOrDefault();
      }
      return CatID;
    }

    /// <summary>
    /// Looks up the tag whose name equals the brand, since brands are also stored as tags by
    /// RefreshLookUps. 0 means missing or not linked.
    /// </summary>
    public static int GetProductTagID(string connectionStringF, string Brand)
    {
      int TagID = 0;

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        TagID = dbF.Tags.Where(x => x.TagName == Brand).Select(x => x.TagID).FirstOrDefault();
      }
      return TagID;
    }

    /// <summary>
    /// 0 when no brand of that name exists or it is not linked to the store yet.
    /// </summary>
    public static int GetProductBrandID(string connectionStringF, string Brand)
    {
      int BrandID = 0;

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        BrandID = dbF.Brands.Where(x => x.BrandName == Brand).Select(x => x.BrandID).FirstOrDefault();
      }

      return BrandID;
    }
    /// <summary>
    /// Posts the Selected local category to the store and, on success, links the local row by its
    /// Id to the returned store id. For a subcategory the parent is Target.CatID, the store id, so
    /// a Target not yet linked sends parent 0. Name and description are title-cased after encoding,
    /// while the slug is taken from Description and only encoded.
    /// </summary>
    public static async Task<bool> AddCategory(string connectionStringF, Category Target, Category Selected, bool IsSubCategory)
    {
      bool success = false;

      RestClasses.Category category = new RestClasses.Category();

      if (IsSubCategory)
      {
        category.parent = Target.CatID;
        category.display = "subcategories";
      }
      else
      {
        category.parent = 0;
        category.display = "default";
      }

      // "amp;" is removed first, turning "&amp;" into "&". Every "&" then becomes "%26". Example:
      // "A &amp; B" becomes "A & B", then "A %26 B".
      string desc = Selected.Description.Replace("amp;", "");

      // Example: "A & B" becomes "A %26 B", the percent-encoded form of "&".
      desc = desc.Contains("&") ? desc.Replace("&", "%26") : desc;

      category.description = clsStringProcessing.TitleCaseString(desc);
      category.menu_order = 0;

      string CatName = Selected.CatName.Replace("amp;", "");

      CatName = CatName.Contains("&") ? CatName.Replace("&", "%26") : CatName;

      category.name = clsStringProcessing.TitleCaseString(CatName);

      // The slug is built from Description, not from CatName.
      string slug = Selected.Description.Replace("amp;", "");

      slug = slug.Contains("&") ? slug.Replace("&", "%26") : slug;

      category.slug = slug;

      RestClasses.AddCategoryRequest jo = new RestClasses.AddCategoryRequest();
      RestClasses.AddCategoryResponse response = new RestClasses.AddCategoryResponse();

      // Reads the shared static user name, so it must hold the right user before this call.
      jo.ApiKey = Constants.ApiKey;
      jo.UserName = eCommLib.Classes.PubClass.UserName;
      jo.JsonString = Newtonsoft.Json.JsonConvert.SerializeObject(category);
      response = await RestService.AddCategory(jo);

      // A null or failed response leaves the local row untouched and returns false.
      if (response != null && response.CallStatusFlag == RestClasses.CallStatusFlag.Success)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          if (IsSubCategory)
          {
            // ParentID stores the parent's store id, the same kind of value
            // UpdateCategoriesFromEcomm copies from item.parent.
            dbF.ExecuteCommand("UPDATE Categories Set CatID = " + response.category.id.ToString() + " , ParentID = " + Target.CatID.ToString() + ", Published = 1 WHERE Id = " + Selected.Id.ToString() + "");

          }
          else
          {
            dbF.ExecuteCommand("UPDATE Categories Set CatID = " + response.category.id.ToString() + " , ParentID = 0, Published = 1 WHERE Id = " + Selected.Id.ToString() + "");

          }
        }
        success = true;
      }
      else
      {
        success = false;
      }

      return success;

    }

    /// <summary>
    /// Same steps as AddCategory, but calls RestService.AddCategorySync and blocks until it
    /// returns.
    /// </summary>
    public static bool AddCategorySync(string connectionStringF, Category Target, Category Selected, bool IsSubCategory)
    {
      bool success = false;

      RestClasses.Category category = new RestClasses.Category();

      if (IsSubCategory)
      {
        category.parent = Target.CatID;
        category.display = "subcategories";
      }
      else
      {
        category.parent = 0;
        category.display = "default";
      }

      string desc = Selected.Description.Replace("amp;", "");

      desc = desc.Contains("&") ? desc.Replace("&", "%26") : desc;

      category.description = clsStringProcessing.TitleCaseString(desc);
      category.menu_order = 0;

      string CatName = Selected.CatName.Replace("amp;", "");

      CatName = CatName.Contains("&") ? CatName.Replace("&", "%26") : CatName;

      category.name = clsStringProcessing.TitleCaseString(CatName);

      string slug = Selected.Description.Replace("amp;", "");

      slug = slug.Contains("&") ? slug.Replace("&", "%26") : slug;

      category.slug = slug;

      RestClasses.AddCategoryRequest jo = new RestClasses.AddCategoryRequest();
      RestClasses.AddCategoryResponse response = new RestClasses.AddCategoryResponse();

      jo.ApiKey = Constants.ApiKey;
      jo.UserName = eCommLib.Classes.PubClass.UserName;
      jo.JsonString = Newtonsoft.Json.JsonConvert.SerializeObject(category);
      response = RestService.AddCategorySync(jo);

      // A null or failed response leaves the local row untouched and returns false.
      if (response != null && response.CallStatusFlag == RestClasses.CallStatusFlag.Success)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          if (IsSubCategory)
          {
            dbF.ExecuteCommand("UPDATE Categories Set CatID = " + response.category.id.ToString() + " , ParentID = " + Target.CatID.ToString() + ", Published = 1 WHERE Id = " + Selected.Id.ToString() + "");

          }
          else
          {
            dbF.ExecuteCommand("UPDATE Categories Set CatID = " + response.category.id.ToString() + " , ParentID = 0, Published = 1 WHERE Id = " + Selected.Id.ToString() + "");

          }
        }
        success = true;
      }
      else
      {
        success = false;
      }

      return success;

    }
    /// <summary>
    /// Always creates the tag through AddTag, then links the local row by its Id to the returned
    /// store id. A null or failed response leaves the row unchanged and returns false.
    /// </summary>
    public static async Task<bool> AddUpdateTag(string connectionStringF, Tag SelectedTag)
    {
      // The encoding steps below match AddCategory: strip "amp;", encode "&" as "%26", then
      // title-case the name and description.
      bool success = false;

      RestClasses.ProductTag tag = new RestClasses.ProductTag();

      string Name = SelectedTag.TagName.Replace("amp;", "");

      Name = Name.Contains("&") ? Name.Replace("&", "%26") : Name;

      tag.name = clsStringProcessing.TitleCaseString(Name);

      string desc = SelectedTag.Description.Replace("amp;", "");

      desc = desc.Contains("&") ? desc.Replace("&", "%26") : desc;

      tag.description = clsStringProcessing.TitleCaseString(desc);

      // As with categories, the slug comes from Description and is not title-cased.
      string slug = SelectedTag.Description.Replace("amp;", "");

      slug = slug.Contains("&") ? slug.Replace("&", "%26") : slug;

      tag.slug = slug;

      RestClasses.AddTagRequest jo = new RestClasses.AddTagRequest();
      RestClasses.AddTagResponse response = new RestClasses.AddTagResponse();

      jo.ApiKey = Constants.ApiKey;
      jo.UserName = eCommLib.Classes.PubClass.UserName;
      jo.JsonString = Newtonsoft.Json.JsonConvert.SerializeObject(tag);
      response = await RestService.AddTag(jo);

      if (response != null && response.CallStatusFlag == RestClasses.CallStatusFlag.Success)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          // Links the local row by its id column to the returned tag id and marks it published.
          dbF.ExecuteCommand("UPDATE Tags Set TagID = " + response.tag.id.ToString() + " , Published = 1 WHERE Id = " + SelectedTag.id.ToString() + "");
        }
        success = true;
      }
      else
      {
        success = false;
      }

      return success;

    }

    /// <summary>
    /// Always creates the brand through AddBrand, then links the local row by Id. A null or failed
    /// response returns false.
    /// </summary>
    public static async Task<bool> AddUpdateBrand(string connectionStringF, Brand SelectedBrand)
    {
      // Same steps as AddUpdateTag, applied to the brand name and description.
      bool success = false;

      RestClasses.ProductBrand brand = new RestClasses.ProductBrand();

      string Name = SelectedBrand.BrandName.Replace("amp;", "");

      Name = Name.Contains("&") ? Name.Replace("&", "%26") : Name;

      brand.name = clsStringProcessing.TitleCaseString(Name);

      string desc = SelectedBrand.Description.Replace("amp;", "");

      desc = desc.Contains("&") ? desc.Replace("&", "%26") : desc;

      brand.description = clsStringProcessing.TitleCaseString(desc);

      string slug = SelectedBrand.Description.Replace("amp;", "");

      slug = slug.Contains("&") ? slug.Replace("&", "%26") : slug;

      brand.slug = slug;

      RestClasses.AddBrandRequest jo = new RestClasses.AddBrandRequest();
      RestClasses.AddBrandResponse response = new RestClasses.AddBrandResponse();

      jo.ApiKey = Constants.ApiKey;
      jo.UserName = eCommLib.Classes.PubClass.UserName;
      jo.JsonString = Newtonsoft.Json.JsonConvert.SerializeObject(brand);
      response = await RestService.AddBrand(jo);

      if (response != null && response.CallStatusFlag == RestClasses.CallStatusFlag.Success)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          // Links the local brand row by its id column to the returned store id and marks it
          // published.
          dbF.ExecuteCommand("UPDATE Brands Set BrandID = " + response.brand.id.ToString() + " , Published = 1 WHERE Id = " + SelectedBrand.id.ToString() + "");
        }
        success = true;
      }
      else
      {
        success = false;
      }

      return success;

    }

    /// <summary>
    /// Blocking twin of AddUpdateTag: the same payload, sent through RestService.AddTagSync.
    /// </summary>
    public static bool AddUpdateTagSync(string connectionStringF, Tag SelectedTag)
    {
      bool success = false;

      RestClasses.ProductTag tag = new RestClasses.ProductTag();

      string Name = SelectedTag.TagName.Replace("amp;", "");

      Name = Name.Contains("&") ? Name.Replace("&", "%26") : Name;

      tag.name = clsStringProcessing.TitleCaseString(Name);

      string desc = SelectedTag.Description.Replace("amp;", "");

      desc = desc.Contains("&") ? desc.Replace("&", "%26") : desc;

      tag.description = clsStringProcessing.TitleCaseString(desc);

      string slug = SelectedTag.Description.Replace("amp;", "");

      slug = slug.Contains("&") ? slug.Replace("&", "%26") : slug;

      tag.slug = slug;

      RestClasses.AddTagRequest jo = new RestClasses.AddTagRequest();
      RestClasses.AddTagResponse response = new RestClasses.AddTagResponse();

      jo.ApiKey = Constants.ApiKey;
      jo.UserName = eCommLib.Classes.PubClass.UserName;
      jo.JsonString = Newtonsoft.Json.JsonConvert.SerializeObject(tag);
      response = RestService.AddTagSync(jo);

      if (response != null && response.CallStatusFlag == RestClasses.CallStatusFlag.Success)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          dbF.ExecuteCommand("UPDATE Tags Set TagID = " + response.tag.id.ToString() + " , Published = 1 WHERE Id = " + SelectedTag.id.ToString() + "");
        }
        success = true;
      }
      else
      {
        success = false;
      }

      return success;

    }

    /// <summary>
    /// Being async void, it returns to the caller at the first await and the deletions carry on
    /// afterwards, one at a time, with no result reported. Any non-null response resets every
    /// Inventory row with that WCId to unpublished and unlinked; the response's status is not
    /// checked. An id that Convert.ToInt32 cannot parse, or a failed call, skips only that id.
    /// </summary>
    public static async void DeleteProductsFromeComm(string connectionStringE, List<string> ProdIds)
    {
      foreach (var id in ProdIds)
      {
        try
        {
          RestClasses.DeleteProductResponse response = new RestClasses.DeleteProductResponse();
          response = await RestService.SubmitDeleteProduct(id);

          if (response != null)
          {
            using (var dbE = new eCommDataContext(connectionStringE))
            {
              dbE.ExecuteCommand("UPDATE Inventory Set WCId = 0 , PublishWeb = 0 WHERE WCId = " + Convert.ToInt32(id).ToString() + "");
            }

          }
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Also async void. Responses are not inspected and no local tag row is changed.
    /// </summary>
    public static async void DeleteTagsFromeComm(List<string> TagIds)
    {
      foreach (var id in TagIds)
      {
        try
        {
          RestClasses.DeleteTagResponse response = new RestClasses.DeleteTagResponse();
          response = await RestService.SubmitDeleteTag(id);
        }
        catch (Exception)
        {
        }
      }
    }
    /// <summary>
    /// Reads LastWCQtyUpdate from the first SysConfigs row. With no row, FirstOrDefault yields
    /// DateTime.MinValue, which replaces the DateTime.Now set first.
    /// </summary>
    public static DateTime GetLastOnHandUpdate(string connectionStringF)
    {
      DateTime returnDate = DateTime.Now;

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        returnDate = dbF.SysConfigs.Select(x => x.LastWCQtyUpdate).FirstOrDefault();
      }
      return returnDate;
    }

    /// <summary>
    /// Writes to the first SysConfigs row. With no row, s is null and the assignment throws
    /// NullReferenceException.
    /// </summary>
    public static void UpdateLastOnHandUpdate(string connectionStringF, DateTime LastUpdate)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        SysConfig s = dbF.SysConfigs.FirstOrDefault();

        s.LastWCQtyUpdate = LastUpdate;

        dbF.SubmitChanges();
      }
    }

    /// <summary>
    /// Selects published, store-linked items whose LastActionDate is at or after the cutoff, then
    /// fills in each quantity with its own GetProductOnHandQty call. The double total is cast to
    /// int, truncating toward zero: 7.9 becomes 7 and -0.5 becomes 0.
    /// </summary>
    public static async Task<List<ProductOnHandUpdate>> GetProductOnHandUpdates(string connectionStringE, DateTime LastUpdate)
    {
      List<ProductOnHandUpdate> productOnHandUpdates = new List<ProductOnHandUpdate>();

      try
      {
        using (var db = new eCommDataContext(connectionStringE))
        {
          productOnHandUpdates = db.Inventories.Where(x => x.PublishWeb == true && x.WCId > 0 && x.LastActionDate >= LastUpdate).Select(x => new ProductOnHandUpdate()
          {
            id = x.ID,
            Itemcode = x.ItemCode,
            OnHandQty = 0,
            WCid = x.WCId
          }).ToList();

          foreach (var poItem in productOnHandUpdates)
          {
            poItem.OnHandQty = (int)GetProductOnHandQty(connectionStringE, poItem.Itemcode);
          }
        }
      }
      catch (Exception)
      {

        throw;
      }

      return productOnHandUpdates;
    }

    /// <summary>
    /// Posts two fields to the store product WCid. Example: quantity 3 sends "3" and "instock"; 0
    /// or a negative value sends the number and "outofstock". Both values go as strings.
    /// </summary>
    public static async Task<bool> UpdateProductOnHandQty(ProductOnHandUpdate productOnHandUpdate)
    {
      bool success = false;

      List<clsStringProcessing.PropertyItem> propertyItems = new List<clsStringProcessing.PropertyItem>();

      clsStringProcessing.PropertyItem keyA = new clsStringProcessing.PropertyItem();
      keyA.Property = "stock_quantity";
      keyA.PropertyValue = productOnHandUpdate.OnHandQty.ToString();
      keyA.PropertyType = "string";
      propertyItems.Add(keyA);

      clsStringProcessing.PropertyItem keyB = new clsStringProcessing.PropertyItem();
      keyB.Property = "stock_status";
      keyB.PropertyValue = productOnHandUpdate.OnHandQty > 0 ? "instock" : "outofstock";
      keyB.PropertyType = "string";
      propertyItems.Add(keyB);

      string updateJson = clsStringProcessing.GetJsonString(propertyItems);

      RestClasses.GetUpdateProductResponse response = new RestClasses.GetUpdateProductResponse();

      response = await RestService.SubmitProductUpdate(productOnHandUpdate.WCid, updateJson);

      // Success depends on the flag's text being exactly "Success". Any other value, or no
      // response, returns false.
      if (response != null && response.CallStatusFlag.ToString() == "Success")
      {
        success = true;
      }
      else
      {
        success = false;
      }

      return success;
    }

    /// <summary>
    /// Returns every calibre row, sorted by its Calibre1 text.
    /// </summary>
    public static List<Calibre> GetCalibreList(string connectionStringF)
    {
      List<Calibre> returnList = new List<Calibre>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        returnList = dbF.Calibres.OrderBy(x => x.Calibre1).ToList();
      }
      return returnList;
    }

    /// <summary>
    /// Inserts only attributes whose name is not stored yet. Existing rows keep their old
    /// AttributeID and fields even if the store's differ.
    /// </summary>
    public static void UpdateAttributesFromEcomm(string connectionStringF, RestClasses.GetAttributeListResponse response)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        foreach (var item in response.productAttributes)
        {
          if (!dbF.Attributes.Any(x => x.name == item.name))
          {
            eCommLib.Attribute a = new eCommLib.Attribute();
            a.AttributeID = item.id;
            a.has_archives = item.has_archives;
            a.name = item.name;
            a.order_by = item.order_by;
            a.slug = item.slug;
            a.type = item.type;
            dbF.Attributes.InsertOnSubmit(a);
            dbF.SubmitChanges();
          }
        }
      }
    }

    /// <summary>
    /// For each store term, inserts it under AttributeID if that name is new for the attribute,
    /// then links or creates the matching calibre. Calibres match with trimming and upper-casing,
    /// so " abc" links the stored "ABC". Unlike AddAttributeTerm, a calibre with no match is
    /// created here.
    /// </summary>
    public static void UpdateAttributesTermsFromEcomm(string connectionStringF, RestClasses.GetAttributeTermsResponse response, int AttributeID)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        foreach (var item in response.productAttributeTerms)
        {
          if (!dbF.AttributeTerms.Any(x => x.name == item.name && x.AttributeID == AttributeID))
          {
            AttributeTerm a = new AttributeTerm();
            a.AttributeID = AttributeID;
            a.count = item.count;
            a.name = item.name;
            a.description = item.description;
            a.slug = item.slug;
            a.menu_order = item.menu_order.ToString();
            a.TermID = item.id;
            dbF.AttributeTerms.InsertOnSubmit(a);
            dbF.SubmitChanges();
          }

          // Runs for every term, new or already stored, so existing calibres are relinked on each
          // sync.
          if (dbF.Calibres.Any(x => x.Calibre1.ToUpper().Trim() == item.name.ToUpper().Trim()))
          {
            Calibre c = dbF.Calibres.Where(x => x.Calibre1.ToUpper().Trim() == item.name.ToUpper().Trim()).FirstOrDefault();

            c.AttributeID = AttributeID;
            c.TermID = item.id;
            dbF.SubmitChanges();
          }
          else
          {
            Calibre c = new Calibre();
            c.AttributeID = AttributeID;
            c.Calibre1 = item.name;
            c.TermID = item.id;

            dbF.Calibres.InsertOnSubmit(c);
            dbF.SubmitChanges();
          }
        }
      }
    }

    /// <summary>
    /// Trimmed, case-insensitive match on the attribute name; 0 when none is found.
    /// </summary>
    public static int GetAttributeID(string connectionStringF, string calibreDesc)
    {
      int AttributeID = 0;

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        AttributeID = dbF.Attributes.Where(x => x.name.ToUpper().Trim() == calibreDesc.ToUpper().Trim()).Select(x => x.AttributeID).FirstOrDefault();
      }
      return AttributeID;
    }

    /// <summary>
    /// Returns null when nothing matches; the new AttributeTerm created first is replaced.
    /// </summary>
    public static AttributeTerm GetAttributeTermID(string connectionStringF, int AttributeID, string calibreDesc)
    {
      AttributeTerm attributeTerm = new AttributeTerm();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        attributeTerm = dbF.AttributeTerms.Where(x => x.name.ToUpper().Trim() == calibreDesc.ToUpper().Trim() && x.AttributeID == AttributeID).FirstOrDefault();
      }
      return attributeTerm;
    }

    /// <summary>
    /// The local term is inserted without a duplicate check. Only an existing calibre is relinked;
    /// unlike UpdateAttributesTermsFromEcomm, no calibre row is created. A null or failed response
    /// is returned as is, with nothing stored.
    /// </summary>
    public static async Task<RestClasses.AddAttributeTermResponse> AddAttributeTerm(string connectionStringF, int AttributeId, string Calibre)
    {
      RestClasses.ProductAttributeTerm att = new RestClasses.ProductAttributeTerm();

      // The calibre text is sent unchanged as both name and slug, with none of the "&" encoding
      // the category and tag methods apply.
      att.name = Calibre;
      att.menu_order = 0;
      att.slug = Calibre;

      RestClasses.AddAttributeTermRequest jo = new RestClasses.AddAttributeTermRequest();
      RestClasses.AddAttributeTermResponse response = new RestClasses.AddAttributeTermResponse();

      jo.ApiKey = Constants.ApiKey;
      jo.UserName = eCommLib.Classes.PubClass.UserName;
      // The attribute id travels as text in the request rather than inside the JSON body.
      jo.AttributeId = AttributeId.ToString();
      jo.JsonString = Newtonsoft.Json.JsonConvert.SerializeObject(att);
      response = await RestService.AddAttributeTerm(jo);

      if (response != null && response.CallStatusFlag == RestClasses.CallStatusFlag.Success)
      {
        using (var dbF = new FeroxeCommDataContext(connectionStringF))
        {
          AttributeTerm a = new AttributeTerm();
          a.AttributeID = AttributeId;
          a.count = response.productAttributeTerm.count;
          a.description = response.productAttributeTerm.description;
          a.menu_order = response.productAttributeTerm.menu_order.ToString();
          a.name = response.productAttributeTerm.name;
          a.slug = response.productAttributeTerm.slug;
          a.TermID = response.productAttributeTerm.id;
          dbF.AttributeTerms.InsertOnSubmit(a);
          dbF.SubmitChanges();

          if (dbF.Calibres.Any(x => x.Calibre1.ToUpper().Trim() == Calibre.ToUpper().Trim()))
          {
            Calibre c = dbF.Calibres.Where(x => x.Calibre1.ToUpper().Trim() == Calibre.ToUpper().Trim()).FirstOrDefault();

            c.AttributeID = AttributeId;
            c.TermID = response.productAttributeTerm.id;
            dbF.SubmitChanges();
          }

        }
      }

      return response;

    }

    /// <summary>
    /// Returns the group of the first item with this store id, or null when none. Passing 0 matches
    /// an item that is not linked to the store.
    /// </summary>
    public static string GetProductGroupByWCId(string connectionStringE, int WCID)
    {
      eCommDataContext dbE = new eCommDataContext(connectionStringE);

      return dbE.Inventories.Where(x => x.WCId == WCID).Select(x => x.InvGroup).FirstOrDefault();
    }

    /// <summary>
    /// Returns false when no item has this store id, since that is the default for the bool column.
    /// </summary>
    public static bool GetProductIsRestrictedWCId(string connectionStringE, int WCID)
    {

      eCommDataContext dbE = new eCommDataContext(connectionStringE);

      return dbE.Inventories.Where(x => x.WCId == WCID).Select(x => x.restricted).FirstOrDefault();
    }
    /// <summary>
    /// Splits brands by the Published flag, like GetLocalTags, and sorts by name.
    /// </summary>
    public static async Task<List<Brand>> GetLocalBrands(string connectionStringF, bool published)
    {
      List<Brand> bItem = new List<Brand>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        var pred = PredicateBuilder.True<Brand>();

        if (published)
        {
          pred = PredicateBuilder.And<Brand>(pred, I => I.Published == true);
        }
        else
        {
          pred = PredicateBuilder.And<Brand>(pred, I => I.Published == false);
        }

        bItem = dbF.Brands.Where(pred).OrderBy(x => x.BrandName).ToList();
      }

      return bItem;
    }

    /// <summary>
    /// Keyed by store id. Only new classes are inserted, always with restricted false, so a
    /// restricted flag already set on a stored class is kept.
    /// </summary>
    public static void UpdateShippingClassesFromEcomm(string connectionStringF, RestClasses.GetShippingClassListResponse response)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        foreach (var item in response.productShippingClasses)
        {
          if (!dbF.ShippingClasses.Any(x => x.SCId == item.id))
          {
            ShippingClass s = new ShippingClass();
            s.SCId = item.id;
            s.description = item.description;
            s.name = item.name;
            s.slug = item.slug;
            s.restricted = false;
            dbF.ShippingClasses.InsertOnSubmit(s);
            dbF.SubmitChanges();
          }
        }
      }
    }

    /// <summary>
    /// Returns the store id of the first class with the given restricted flag, or 0 when none. With
    /// several matches, no order is imposed on which one is returned.
    /// </summary>
    public static int GetShippingClass(string connectionStringF, bool IsRestricted)
    {
      int SCId = 0;

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        SCId = dbF.ShippingClasses.Where(x => x.restricted == IsRestricted).Select(x => x.SCId).FirstOrDefault();
      }

      return SCId;
    }

    /// <summary>
    /// Returns the slug, not the name, of the first matching class. When none matches, the result
    /// is null and replaces the "" set first.
    /// </summary>
    public static string GetShippingClassName(string connectionStringF, bool IsRestricted)
    {
      string Name = "";

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        Name = dbF.ShippingClasses.Where(x => x.restricted == IsRestricted).Select(x => x.slug).FirstOrDefault();
      }

      return Name;
    }


    /// <summary>
    /// Returns the store product id for the permalink, or 0 when the response or its product is
    /// null.
    /// </summary>
    public static async Task<int> GetProdByPermalink(string permalink)
    {
      int Id = 0;

      RestClasses.GetSingleProductByPermRequest getSingleProductByPermRequest = new RestClasses.GetSingleProductByPermRequest();
      getSingleProductByPermRequest.ApiKey = Constants.ApiKey;
      getSingleProductByPermRequest.UserName = eCommLib.Classes.PubClass.UserName;
      getSingleProductByPermRequest.Permalink = permalink;

      RestClasses.GetSingleProductByPermResponse getSingleProductByPermResponse = new RestClasses.GetSingleProductByPermResponse();

      getSingleProductByPermResponse = await RestService.GetProductByPerm(getSingleProductByPermRequest);

      if (getSingleProductByPermResponse != null && getSingleProductByPermResponse.product != null)
      {
        Id = getSingleProductByPermResponse.product.id;
      }
      else
      {
        Id = 0;
      }

      return Id;
    }

    /// <summary>
    /// Exact match on both the type code and the value. RefreshLookUps uses "G", "T" and "B" for
    /// groups, types and brands.
    /// </summary>
    public static bool IsInGTB(string connectionStringF, string GTBType, string GrTyBr)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        GTB B = dbF.GTBs.Where(tGTB => (tGTB.GTBType == GTBType && tGTB.GTB1 == GrTyBr)).FirstOrDefault();
        if (B == null)
          return false;
        else
          return true;
      }
    }

    /// <summary>
    /// Inserts with no duplicate check; RefreshLookUps calls IsInGTB first.
    /// </summary>
    public static void InsertGTB(string connectionStringF, string GTBType, string GrTyBr)
    {
      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        GTB B = new GTB();
        B.GTBType = GTBType;
        B.GTB1 = GrTyBr;
        dbF.GTBs.InsertOnSubmit(B);
        dbF.SubmitChanges();
      }
    }

    /// <summary>
    /// Reads back the "G" rows that RefreshLookUps stores, made distinct, sorted and then
    /// title-cased like the inventory lists.
    /// </summary>
    public static List<InvGTB> GetGroupListGTB(string connectionStringF)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        returnList = dbF.GTBs.Where(x => x.GTBType == "G").Select(x => new InvGTB { GTB = x.GTB1 }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Reads back the "T" rows in the same way.
    /// </summary>
    public static List<InvGTB> GetTypeListGTB(string connectionStringF)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        returnList = dbF.GTBs.Where(x => x.GTBType == "T").Select(x => new InvGTB { GTB = x.GTB1 }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }

    /// <summary>
    /// Reads back the "B" rows in the same way.
    /// </summary>
    public static List<InvGTB> GetBrandListGTB(string connectionStringF)
    {
      List<InvGTB> returnList = new List<InvGTB>();

      using (var dbF = new FeroxeCommDataContext(connectionStringF))
      {
        returnList = dbF.GTBs.Where(x => x.GTBType == "B").Select(x => new InvGTB { GTB = x.GTB1 }).Distinct().OrderBy(x => x.GTB).ToList();
      }

      foreach (var gtb in returnList)
      {
        gtb.GTB = clsStringProcessing.TitleCaseString(gtb.GTB);
      }

      return returnList;
    }
  }
}
