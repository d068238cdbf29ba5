using System;
using System.Configuration;
using System.Linq;
using eCommLib;
using eCommLib.Classes;
using eCommLib.RestClasses;

// A caller of eCommLib: sets what the library reads, puts a branch and two stock items into the
// databases (as a caller's own data would be there), then reads them back and asks the store for
// its categories. Run it with the stand-ins started (see the README).
class Example
{
    static void Main()
    {
        string connF = ConfigurationManager.ConnectionStrings["eCommLib.Properties.Settings.RenrovanCommConnectionString"].ConnectionString;
        Constants.ProductURL = "http://127.0.0.1:5080/store/product/";
        Constants.ApiKey = "stub-api-key-0001";
        PubClass.UserName = "example";

        // eCommDataContext's own constructor reads the TelvoZo connection string from the settings.
        string connE;
        using (var dbE = new eCommDataContext())
        {
            connE = dbE.Connection.ConnectionString;
            if (!dbE.BranchConnections.Any(x => x.BranchCode == "EXAMPLE"))
            {
                var branch = Blank(new BranchConnection { BranchName = "Example Branch", BranchCode = "EXAMPLE", AllowEComm = true });
                branch.Inventories.Add(Blank(new Inventory { ItemCode = "EX-1", Description = "Claw hammer", InvGroup = "HAND TOOLS", InvType = "HAMMERS" }));
                branch.Inventories.Add(Blank(new Inventory { ItemCode = "EX-2", Description = "Drill", InvGroup = "POWER TOOLS", InvType = "DRILLS" }));
                dbE.BranchConnections.InsertOnSubmit(branch);
                dbE.SubmitChanges();
            }
        }
        using (var dbF = new FeroxeCommDataContext(connF))
        {
            if (!dbF.BranchInfos.Any(x => x.BranchName == "Example Branch"))
            {
                dbF.BranchInfos.InsertOnSubmit(Blank(new BranchInfo { BranchName = "Example Branch", IsActive = true }));
                dbF.SubmitChanges();
            }
        }

        Console.WriteLine("Branches: " + string.Join(", ", clsBranchInfo.GetBranchList(connF).Select(b => b.BranchName)));
        Console.WriteLine("Groups: " + string.Join(", ", clsInventoryProcessing.GetGTBList(connE, clsInventoryProcessing.GTBOption.InvGroup).Select(g => g.GTB)));
        var categories = RestService.GetCategoryList(new GetCategoryListRequest { ApiKey = Constants.ApiKey, UserName = PubClass.UserName }).Result;
        Console.WriteLine("Categories: " + (categories == null ? "(no answer from the store)" : string.Join(", ", categories.categories.Select(c => c.name))));
    }

    // The tables' text and date columns are NOT NULL: give every one left unset a value.
    static T Blank<T>(T row)
    {
        foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite))
        {
            if (p.PropertyType == typeof(string) && p.GetValue(row) == null) p.SetValue(row, "");
            if (p.PropertyType == typeof(DateTime) && (DateTime)p.GetValue(row) == default(DateTime)) p.SetValue(row, DateTime.Today);
        }
        return row;
    }
}
