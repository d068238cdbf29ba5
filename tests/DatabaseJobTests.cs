/*
 * Exercises the user, branch, site and audit helpers against three databases. The web database
 * holds users, branch info and site URLs; the eComm database holds branch connections and the
 * audit trail; a branch database holds inventory codes. The constructor resets eCommUsers,
 * BranchInfo and SiteUrls and adds two users, and each test clears any other table it uses. Every
 * helper takes a connection string and opens its own context, so the tests write through one
 * context and read back through the helpers or through a fresh context.
 */
using System;
using System.Linq;
using eCommLib;
using Xunit;

/// <summary>
/// Users, branches, sites and the audit trail, through the SQL Server stand-in.
/// </summary>
public class DatabaseJobTests
{
    public DatabaseJobTests()
    {
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            TestDb.Clear(f, "eCommUsers", "BranchInfo", "SiteUrls");
            f.eCommUsers.InsertOnSubmit(new eCommUser { UserName = "jdoe", Password = "s3cret", eMail = "jd@example.com", Name = "John", Surname = "Doe" });
            f.eCommUsers.InsertOnSubmit(new eCommUser { UserName = "asmith", Password = "pw", eMail = "as@example.com", Name = "Anna", Surname = "Smith" });
            f.SubmitChanges();
        }
    }

    [Fact]
    public void Users_FoundByNameAndPassword()
    {
        Assert.True(clsUsers.CheckUserName(TestDb.F, "jdoe"));
        Assert.False(clsUsers.CheckUserName(TestDb.F, "nobody"));
        // User name lookups trim and ignore case: ' JDOE ' finds the stored password, and
        // AuthenticateUser accepts 'JDoe'.
        Assert.Equal("s3cret", clsUsers.GetUserPassword(TestDb.F, " JDOE "));
        Assert.True(clsUsers.AuthenticateUser(TestDb.F, "JDoe", "s3cret"));
        Assert.False(clsUsers.AuthenticateUser(TestDb.F, "jdoe", "wrong"));
        int id = clsUsers.GetUserID(TestDb.F, "asmith");
        Assert.Equal("asmith", clsUsers.GetUser(TestDb.F, id).UserName);
        Assert.Equal(id, clsUsers.GetUser(TestDb.F, "asmith").Id);
        Assert.Equal("jd@example.com", clsUsers.GetUserEmail(TestDb.F, "jdoe"));
        // GetUserList puts name plus surname into UserName and sorts by that full name, so the
        // user added second comes first.
        Assert.Equal(new[] { "Anna Smith", "John Doe" }, clsUsers.GetUserList(TestDb.F).Select(u => u.UserName));
    }

    [Fact]
    public void Branches_ListCodesAndMaster()
    {
        int masterId, otherId;
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            f.BranchInfos.InsertOnSubmit(TestDb.Row(new BranchInfo { BranchName = "Zeerust" }));
            f.BranchInfos.InsertOnSubmit(TestDb.Row(new BranchInfo { BranchName = "Alberton" }));
            f.SubmitChanges();
        }
        // Branches come back sorted by name, not in the order they were inserted.
        Assert.Equal(new[] { "Alberton", "Zeerust" }, clsBranchInfo.GetBranchList(TestDb.F).Select(b => b.BranchName));

        // The master's local connection points at a network whose first part differs from the
        // machine's own address: 198 when the machine is on 192, otherwise 192.
        string local = NETDNS.GetLocalIP();
        var parts = local.Split('.');
        string otherNet = (parts[0] == "192" ? "198" : "192") + ".0.2.7";
        using (var e = new eCommDataContext(TestDb.E))
        {
            TestDb.Clear(e, "BranchInventoryAlias", "BranchInventory", "Inventory", "BranchConnections");
            var master = TestDb.Row(new BranchConnection { BranchCode = "MAIN", IsMaster = true, ConnectionString = TestDb.B, ConnectionStringLocal = "Data Source=" + otherNet + ",1433;Initial Catalog=Branch" });
            var other = TestDb.Row(new BranchConnection { BranchCode = "OTHER" });
            // OTHER is inserted before MAIN, so GetMasterBranchID has to select on IsMaster rather
            // than take the first row.
            e.BranchConnections.InsertAllOnSubmit(new[] { other, master });
            e.SubmitChanges();
            masterId = master.ID; otherId = other.ID;
        }
        Assert.Equal("OTHER", clsBranchInfo.GetBranchCode(TestDb.E, otherId).Trim());
        // An unknown branch id gives null, not an exception.
        Assert.Null(clsBranchInfo.GetBranchCode(TestDb.E, 9999));
        Assert.Equal(masterId, clsBranchInfo.GetMasterBranchID(TestDb.E));
        // Because the local address is on another network, the master's ConnectionString is
        // returned instead of ConnectionStringLocal.
        Assert.Equal(TestDb.B, clsBranchInfo.GetMasterBranchConnString(TestDb.E, masterId));
    }

    [Fact]
    public void UpdateInvGTB_AddsCodesLinksAndRewritesInventory()
    {
        using (var b = new BranchDataContext(TestDb.B))
        {
            // Codes, both link tables and Inventory are emptied so that the counts asserted below
            // are exact.
            TestDb.Clear(b, "Codes", "CodeLinksGT", "CodeLinksTB", "Inventory");
            b.CodeBs.InsertOnSubmit(TestDb.Row(new CodeB { CodeType = "InventoryGroup", Code1 = "TOOLS", Active = true }));
            b.SubmitChanges();
            // Rows are inserted with raw SQL so that each starts in group OLD with MasterAction 0
            // and an old action date.
            b.ExecuteCommand("INSERT INTO Inventory (PartNumber, Barcode, InventoryGroup, MasterAction, LastActionDate) VALUES ({0}, {1}, 'OLD', 0, {2})", "P1", "111", new DateTime(2020, 1, 1));
            b.ExecuteCommand("INSERT INTO Inventory (PartNumber, Barcode, InventoryGroup, MasterAction, LastActionDate) VALUES ({0}, {1}, 'OLD', 0, {2})", "P2", "222", new DateTime(2020, 1, 1));
            b.ExecuteCommand("INSERT INTO Inventory (PartNumber, Barcode, InventoryGroup, MasterAction, LastActionDate) VALUES ('P3', NULL, 'OLD', 0, '2020-01-01'), ('P4', NULL, 'OLD', 0, '2020-01-01'), ('P5', '', 'OLD', 0, '2020-01-01')");
        }
        // The group is trimmed and upper-cased into Codes, while type and category are stored as
        // passed. One link row is made per pair. The item is matched by part number P1 and also by
        // barcode 222, which belongs to P2.
        clsBranchInfo.UpdateInvGTB(TestDb.B, "P1", " tools ", "Saws", "Acme", "222");
        // The same values in another case add no new Codes or link rows, but the inventory rows
        // take this call's text as passed, so they end up lowercase.
        clsBranchInfo.UpdateInvGTB(TestDb.B, "P1", "tools", "saws", "acme", "222");
        // A null barcode: the item's row by part number alone, no row without a barcode; an unknown part number changes nothing.
        clsBranchInfo.UpdateInvGTB(TestDb.B, "P3", "tools", "saws", "acme", null);
        clsBranchInfo.UpdateInvGTB(TestDb.B, "P9", "tools", "saws", "acme", null);
        using (var b = new BranchDataContext(TestDb.B))
        {
            Assert.Equal(new[] { "InventoryCategory:Acme", "InventoryGroup:TOOLS", "InventoryType:Saws" },
                b.CodeBs.OrderBy(c => c.CodeType).Select(c => c.CodeType + ":" + c.Code1).ToArray());
            Assert.Equal("TOOLS/SAWS", b.CodeLinksGTBs.Select(l => l.InventoryGroup + "/" + l.InventoryType).Single());
            Assert.Equal("SAWS/ACME", b.CodeLinksTBBs.Select(l => l.InventoryType + "/" + l.InventoryBrand).Single());
            var rows = b.ExecuteQuery<InventoryBranch>("SELECT * FROM Inventory ORDER BY PartNumber").ToList();
            // P1 (by part number), P2 (by barcode 222) and P3 (by part number) are rewritten and
            // flagged with MasterAction; P4 and P5, with no barcode or an empty one, keep their
            // old values.
            Assert.Equal(new[] { "P1 tools/saws/acme True", "P2 tools/saws/acme True", "P3 tools/saws/acme True", "P4 OLD// False", "P5 OLD// False" },
                rows.Select(r => r.PartNumber + " " + r.InventoryGroup + "/" + r.InventoryType + "/" + r.InventoryCategory + " " + r.MasterAction));
        }
        // The group fits Codes (100) but not the branch Inventory's InventoryGroup (30): the error reaches the caller.
        Assert.ThrowsAny<Exception>(() => clsBranchInfo.UpdateInvGTB(TestDb.B, "P1", "GARDEN TOOLS AND OUTDOOR EQUIPMENT", "saws", "acme", "222"));
    }

    [Fact]
    public void GetSiteList_SortedByName()
    {
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            f.SiteUrls.InsertOnSubmit(TestDb.Row(new SiteUrl { Name = "Shop B" }));
            f.SiteUrls.InsertOnSubmit(TestDb.Row(new SiteUrl { Name = "Shop A" }));
            f.SubmitChanges();
        }
        // The list is sorted by name whatever the insertion order.
        Assert.Equal(new[] { "Shop A", "Shop B" }, clsSiteURLs.GetSiteList(TestDb.F).Select(s => s.name));
    }

    [Fact]
    public void AuditTrail_LogWritesARow()
    {
        using (var e = new eCommDataContext(TestDb.E))
        {
            // Only AuditTrail is cleared, so Single below sees just the row that this test writes.
            TestDb.Clear(e, "AuditTrail");
        }
        // The enum values are stored by their names, as the joined string below shows.
        new clsAuditTrail().Log(DateTime.Now, "jdoe", clsAuditTrail.FunctionType.User, clsAuditTrail.ActionType.InvChangeGroup,
            "P1", clsAuditTrail.ObjectType.Inventory, "Saw", "OLD", "TOOLS");
        using (var e = new eCommDataContext(TestDb.E))
        {
            var row = e.AuditTrails.Single();
            Assert.Equal("jdoe|User|InvChangeGroup|P1|Inventory|Saw|OLD|TOOLS", string.Join("|", row.UserName, row.FunctionType, row.ActionType, row.ObjectID, row.ObjectType, row.ObjectName, row.OldValue, row.NewValue));
            // The stored time is only checked to be within five minutes of now, not checked for
            // equality.
            Assert.True(Math.Abs((DateTime.Now - row.DateAndTime).TotalMinutes) < 5);
        }
    }
}
