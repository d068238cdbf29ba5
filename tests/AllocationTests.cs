/*
 * Seeds one item, SAW, at four branches with known stock, prices and positions, then checks how
 * StockChecker.AllocateStock picks branches for an order from Sandton. The constructor refills the
 * eComm tables first, then the branch-info and postal tables, and stores the new branch ids in
 * fields, so every test starts from the same rows. AllocateStock returns a per-branch dictionary
 * of allocated lines plus a list of what no branch could supply, and each test traces both against
 * the seeded quantities.
 */
using System.Linq;
using eCommLib;
using eCommLib.Classes;
using Xunit;

/// <summary>
/// StockChecker.AllocateStock and clsPostalCodes, on branches around Johannesburg.
/// </summary>
public class AllocationTests
{
    /// <summary>
    /// Database ids of the seeded branches, filled in by SubmitChanges in the constructor; the
    /// tests use them as keys into the allocation dictionary.
    /// </summary>
    int near, middle, far, closed;

    public AllocationTests()
    {
        using (var e = new eCommDataContext(TestDb.E))
        {
            // The tables are emptied first so that ids, sums and orderings depend only on the rows
            // seeded below.
            TestDb.Clear(e, "BranchInventoryAlias", "BranchInventory", "Inventory", "BranchConnections");
            // SHUT is the only branch with AllowEComm false, yet it holds the most stock at the
            // lowest price, so an allocation that reached it would show in the assertions.
            var bc = new[] { "NEAR", "MID", "FAR", "SHUT" }.Select(c => TestDb.Row(new BranchConnection { BranchCode = c, AllowEComm = c != "SHUT" })).ToArray();
            e.BranchConnections.InsertAllOnSubmit(bc);
            e.SubmitChanges();
            // The ids can only be read after SubmitChanges, once the inserted rows have them.
            near = bc[0].ID; middle = bc[1].ID; far = bc[2].ID; closed = bc[3].ID;
            e.Inventories.InsertOnSubmit(TestDb.Row(new Inventory { ItemCode = "SAW", BranchID = near }));
            // Stock open to eComm orders totals 3 + 4 + 1 = 8 units, in increasing price order
            // 100, 110, 120; SHUT's 50 units at 90 are never counted.
            foreach (var (id, qty, price) in new[] { (near, 3.0, 100.0), (middle, 4.0, 110.0), (far, 1.0, 120.0), (closed, 50.0, 90.0) })
                e.BranchInventories.InsertOnSubmit(TestDb.Row(new BranchInventory { BranchID = id, ItemCode = "SAW", OnHandQty = qty, Selling = price }));
            e.SubmitChanges();
        }
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            TestDb.Clear(f, "BranchInfo", "PostalCodes");
            // Sandton is the customer's town: NEAR is in Randburg, MID in Pretoria, FAR in Durban,
            // SHUT (no eComm) in Sandton itself.
            f.BranchInfos.InsertAllOnSubmit(new[] { (far, -29.86, 31.02), (near, -26.09, 28.00), (middle, -25.75, 28.19), (closed, -26.10, 28.05) }
                .Select(b => TestDb.Row(new BranchInfo { BranchName = "B" + b.Item1, GroupManBranchID = b.Item1, latitude = b.Item2, longitude = b.Item3, IsActive = true })));
            // Postal code 2196 belongs to Sandton, so the town can be found by its name or by its
            // code.
            f.PostalCodes.InsertOnSubmit(new PostalCode { Town = "Sandton", Code = "2196", latitude = -26.107, longitude = 28.056 });
            f.SubmitChanges();
        }
    }

    /// <summary>
    /// One order line for SAW; the line id 7 lets the tests check that allocated lines keep the id
    /// of the line they came from.
    /// </summary>
    static Order OrderOf(int qty)
    {
        var order = new Order();
        order.OrderLineItems.Add(new OrderLineItem { id = 7, sku = "SAW", quantity = qty });
        return order;
    }

    [Fact]
    public void PostalCodes_FindTownAndNearestShopBranches()
    {
        Assert.Equal("Sandton", clsPostalCodes.TryToFindTown(TestDb.F, "Nowhere", "2196").Town);
        Assert.Null(clsPostalCodes.TryToFindTown(TestDb.F, "Nowhere", "0000"));
        var town = clsPostalCodes.TryToFindTown(TestDb.F, "sandton", "");
        // SHUT is left out although it lies nearest, and the other branches come back sorted by
        // distance: Randburg, Pretoria, Durban. The town lookup above matches 'sandton' in any
        // case, with an empty code.
        Assert.Equal(new[] { near, middle, far }, clsPostalCodes.GetBranchClosestEcommOnlyList(TestDb.E, TestDb.F, town.latitude, town.longitude).Select(b => b.GManBranchId));
    }

    [Fact]
    public void Allocate_NearestBranchCoversLine()
    {
        // 2 units fit within NEAR's 3, so the whole line comes from the nearest branch at its
        // price: 2 x 100 = 200.
        var (alloc, rest) = StockChecker.AllocateStock(TestDb.E, TestDb.F, "Sandton", "", OrderOf(2));
        var line = alloc[near].Single();
        Assert.Equal((2, 100.0, 200.0, 7), (line.quantity, line.price, line.total, line.id));
        Assert.Single(alloc);
        Assert.Empty(rest);
    }

    [Fact]
    public void Allocate_SplitsAcrossBranchesAtEachPrice()
    {
        // 5 units: NEAR gives all 3 of its units (3 x 100 = 300) and MID the remaining 2 at its
        // own price of 110, so FAR is never reached.
        var (alloc, rest) = StockChecker.AllocateStock(TestDb.E, TestDb.F, "Sandton", "", OrderOf(5));
        Assert.Equal((3, 300.0), (alloc[near][0].quantity, alloc[near][0].total));
        Assert.Equal((2, 110.0), (alloc[middle][0].quantity, alloc[middle][0].price));
        Assert.False(alloc.ContainsKey(far));
        Assert.Empty(rest);
    }

    [Fact]
    public void Allocate_ShortfallGoesToUnallocated()
    {
        // 10 units: 3 + 4 + 1 = 8 are allocated over the eComm branches, and the 2 left over go to
        // the second list under the same sku.
        var (alloc, rest) = StockChecker.AllocateStock(TestDb.E, TestDb.F, "Sandton", "", OrderOf(10));
        Assert.Equal(8, alloc.Values.SelectMany(l => l).Sum(l => l.quantity));
        Assert.False(alloc.ContainsKey(closed));
        Assert.Equal(("SAW", 2), (rest.Single().sku, rest.Single().quantity));
    }

    [Fact]
    public void Allocate_UnknownTownGivesNothing()
    {
        // Neither the town nor the postal code matches, so both lists come back empty instead of
        // the whole order landing among the unallocated lines.
        var (alloc, rest) = StockChecker.AllocateStock(TestDb.E, TestDb.F, "Atlantis", "9999", OrderOf(1));
        Assert.Empty(alloc);
        Assert.Empty(rest);
    }
}
