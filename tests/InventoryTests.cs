/*
 * Checks the inventory queries and code updates of clsInventoryProcessing against one seeded
 * database. The constructor rebuilds three branches and five items before every test. Each test
 * reads them back through the library's static methods and compares rendered strings, tuples or
 * ordered arrays. Whether a branch is a shop decides which rows feed the group, type and brand
 * lists and the stock totals, so most expectations follow from which branch holds a row. Only the
 * last test writes, and it also seeds and reads the categories table of the lookup database.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using eCommLib;
using eCommLib.Classes;
using Xunit;
using static eCommLib.Classes.clsInventoryProcessing;

/// <summary>
/// clsInventoryProcessing's TelvoZo jobs: group/type/brand lists, stock lists, items and code changes.
/// Branches: A (master, shop), B (shop), C (no shop). Items: SAW1 and OLD1 (group tools/TOOLS, at A),
/// GUN1 (pending, restricted, empty picture, at B), SVC1 (non-stock, at A), HID1 (at C, stock at B).
/// </summary>
public class InventoryTests
{
    /// <summary>
    /// Database IDs of branches A, B and C. They are known only after the constructor's first
    /// submit, and the tests pass them as branch filters.
    /// </summary>
    int a, b, c;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from these rows whatever an
    /// earlier test changed.
    /// </summary>
    public InventoryTests()
    {
        using (var e = new eCommDataContext(TestDb.E))
        {
            TestDb.Clear(e, "BranchInventoryAlias", "BranchInventory", "Inventory", "BranchConnections");
            // C gets AllowEComm false, which the expectations treat as not a shop; only A is
            // master.
            var bc = new[] { "A", "B", "C" }.Select(x => TestDb.Row(new BranchConnection { BranchCode = x, AllowEComm = x != "C", IsMaster = x == "A" })).ToArray();
            e.BranchConnections.InsertAllOnSubmit(bc);
            e.SubmitChanges();
            // The IDs are read only after SubmitChanges, once the inserted rows have been given
            // them.
            a = bc[0].ID; b = bc[1].ID; c = bc[2].ID;
            Inventory Item(string code, string group, string type, string brand, int branch) =>
                TestDb.Row(new Inventory { ItemCode = code, Barcode = "B" + code, Description = "D " + code, InvGroup = group, InvType = type, InvBrand = brand, BranchID = branch });
            // SAW1 is published, has store id 11 and a two-byte picture; each other item changes
            // one of these settings or is flagged discontinued, restricted or non-stock.
            var saw = Item("SAW1", "tools", "saws", "acme", a); saw.PublishWeb = true; saw.WCId = 11; saw.Picture = new byte[] { 1, 2 };
            var old = Item("OLD1", "TOOLS", "hammers", "acme", a); old.Discountinued = true;
            var gun = Item("GUN1", "FIREARMS", "rifles", "bolt co", b); gun.WCId = 12; gun.restricted = true; gun.InvCalibre = "308 win"; gun.Picture = new byte[0];
            var svc = Item("SVC1", "services", "repairs", "acme", a); svc.NonStockItem = true; svc.WCId = 13; svc.PublishWeb = true;
            e.Inventories.InsertAllOnSubmit(new[] { saw, old, gun, svc, Item("HID1", "hidden", "secret", "zeta", c) });
            // Selling is qty × 10 and LastActionDate is the base day plus qty days. SAW1 thus gets
            // 30 and base+3 at A, 40 and base+4 at B (discontinued there), and 500 and base+50 at
            // C. HID1's stock sits at B although the item belongs to C.
            foreach (var (br, code, qty, cons, disc) in new[] { (a, "SAW1", 3.0, 2.0, false), (b, "SAW1", 4.0, 0.0, true), (c, "SAW1", 50.0, 0.0, false), (b, "GUN1", 1.0, 0.0, false), (b, "HID1", 2.0, 0.0, false), (a, "SVC1", 9.0, 0.0, false) })
                e.BranchInventories.InsertOnSubmit(TestDb.Row(new BranchInventory { BranchID = br, ItemCode = code, Barcode = "B" + code, OnHandQty = qty, ConsOnHandQty = cons, Discountinued = disc, Selling = qty * 10, LastActionDate = new DateTime(2024, 2, 1).AddDays(qty) }));
            // Alias rows supply colours and sizes; C's green/XL row is the only lower-case one and
            // the only one at a non-shop branch.
            foreach (var (br, code, col, size) in new[] { (a, "SAW1", "Red", "L"), (b, "SAW1", "Blue", "M"), (b, "GUN1", "Black", "S"), (c, "HID1", "green", "XL") })
                e.BranchInventoryAlias.InsertOnSubmit(TestDb.Row(new BranchInventoryAlia { BranchID = br, ItemCode = code, Colour = col, Size = size }));
            e.SubmitChanges();
        }
    }

    /// <summary>
    /// Reduces a list to its GTB texts so whole lists compare in order.
    /// </summary>
    static string[] L(System.Collections.Generic.IEnumerable<InvGTB> l) => l.Select(x => x.GTB).ToArray();

    [Fact]
    public async Task GTBLists_ShopBranchesOnlyTitleCased()
    {
        // One expected list per option serves all four list methods. Group, type, brand and
        // calibre come from shop branches only, so C's hidden, secret and zeta never appear.
        // Case-folded duplicates merge (tools and TOOLS give Tools), and the results are
        // title-cased and sorted. Colour and size still include C's alias row, as Green and Xl.
        // The empty calibre entry comes from items without a calibre, and an unknown option gives
        // an empty list.
        var expected = new[]
        {
            (GTBOption.InvGroup, new[] { "Firearms", "Services", "Tools" }),
            (GTBOption.InvTyp, new[] { "Hammers", "Repairs", "Rifles", "Saws" }),
            (GTBOption.InvBrand, new[] { "Acme", "Bolt Co" }),
            (GTBOption.InvCal, new[] { "", "308 Win" }),
            (GTBOption.Colour, new[] { "Black", "Blue", "Green", "Red" }),
            (GTBOption.Size, new[] { "L", "M", "S", "Xl" }),
            ((GTBOption)99, new string[0]),
        };
        foreach (var (opt, want) in expected)
        {
            Assert.Equal(want, L(GetGTBList(TestDb.E, opt)));
            Assert.Equal(want, L(GetGTBListOld(TestDb.E, opt)));
            Assert.Equal(want, L(GetGTBLookupListOld(TestDb.E, opt)));
            Assert.Equal(want, L(await GetGTBLookupListAsync(TestDb.E, opt)));
        }
        // The single-purpose list methods return the same lists as the option-based ones.
        Assert.Equal(expected[0].Item2, L(GetGroupList(TestDb.E)));
        Assert.Equal(expected[1].Item2, L(GetTypeList(TestDb.E)));
        Assert.Equal(expected[2].Item2, L(GetBrandList(TestDb.E)));
    }

    [Fact]
    public void DistinctByGroupAndType_AllBranchesAsStored()
    {
        // These lookups match group or type without case and read every branch, so C's hidden
        // group answers; results keep the stored spelling.
        Assert.Equal(new[] { "hammers", "saws" }, L(GetDistinctTypeByGroup(TestDb.E, "Tools")));
        Assert.Equal(new[] { "secret" }, L(GetDistinctTypeByGroup(TestDb.E, "hidden")));
        Assert.Equal(new[] { "acme" }, L(GetDistinctBrandByGroup(TestDb.E, "tools")));
        Assert.Equal(new[] { "bolt co" }, L(GetDistinctBrandByType(TestDb.E, "rifles")));
        // Matching is on the whole value: rifle does not find rifles.
        Assert.Empty(GetDistinctBrandByType(TestDb.E, "rifle"));
    }

    [Fact]
    public void ColoursAndSizes_StarSkipsAFilter()
    {
        // A star skips its filter. Results keep the stored case but sort without it, which places
        // green between Blue and Red.
        Assert.Equal(new[] { "Black", "Blue", "green", "Red" }, L(GetColours(TestDb.E, "*", "*", "*")));
        Assert.Equal(new[] { "Blue", "Red" }, L(GetColours(TestDb.E, "tools", "saws", "*")));
        Assert.Equal(new[] { "Black" }, L(GetColours(TestDb.E, "*", "*", "bolt co")));
        // An empty string is not a star: it filters on an empty group and matches nothing.
        Assert.Empty(GetColours(TestDb.E, "", "*", "*"));
        Assert.Equal(new[] { "L", "M", "S", "XL" }, L(GetZise(TestDb.E, "*", "*", "*", "*")));
        // The colour filter ignores case too: red matches A's Red alias, whose size is L.
        Assert.Equal(new[] { "L" }, L(GetZise(TestDb.E, "*", "*", "acme", "red")));
        Assert.Empty(GetZise(TestDb.E, "FIREARMS", "*", "*", "Red"));
    }

    /// <summary>
    /// Wraps GetInventoryList with defaults that filter nothing and renders each row as
    /// part/barcode/description. The sixth argument is always false here, and the seventh is true
    /// exactly when no branch is given.
    /// </summary>
    static async Task<string[]> List(string g = "*", string t = "*", string br = "*", bool disc = false, int branch = 0, PublishedFilter pub = PublishedFilter.All, ImageFilter img = ImageFilter.All, bool master = false)
        => (await GetInventoryList(TestDb.E, g, t, br, disc, false, branch == 0, branch, pub, img, master)).Select(x => x.PartNumber + "/" + x.Barcode + "/" + x.Desc).ToArray();

    [Fact]
    public async Task InventoryList_Filters()
    {
        // With no filter, discontinued OLD1 is the only item left out. HID1 shows although it
        // belongs to non-shop C, and rows come back ordered by part number.
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1", "HID1/BHID1/D HID1", "SAW1/BSAW1/D SAW1", "SVC1/BSVC1/D SVC1" }, await List());
        // Group, type and brand filters are trimmed and compared without case.
        Assert.Equal(new[] { "SAW1/BSAW1/D SAW1" }, await List(g: " Tools ", t: "SAWS", br: "acme "));
        Assert.Equal(new[] { "OLD1/BOLD1/D OLD1" }, await List(disc: true));
        // The branch filter uses the item's own branch: HID1 has stock at B but belongs to C, so
        // only GUN1 is listed.
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1" }, await List(branch: b));
        // Master keeps only items of master branch A; OLD1 is there too but is discontinued.
        Assert.Equal(new[] { "SAW1/BSAW1/D SAW1", "SVC1/BSVC1/D SVC1" }, await List(master: true));
        // Combined with branch B, both filters apply and no item passes both.
        Assert.Empty(await List(branch: b, master: true));
        // Published takes the PublishWeb items. Pending takes GUN1, which has a store id but no
        // PublishWeb, and Unpublished takes HID1, which has neither.
        Assert.Equal(new[] { "SAW1/BSAW1/D SAW1", "SVC1/BSVC1/D SVC1" }, await List(pub: PublishedFilter.Published));
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1" }, await List(pub: PublishedFilter.Pending));
        Assert.Equal(new[] { "HID1/BHID1/D HID1" }, await List(pub: PublishedFilter.Unpublished));
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1", "SAW1/BSAW1/D SAW1" }, await List(img: ImageFilter.WithImages)); // GUN1's picture is empty, not null
        // Items whose picture is null count as without images: HID1 and SVC1.
        Assert.Equal(new[] { "HID1/BHID1/D HID1", "SVC1/BSVC1/D SVC1" }, await List(img: ImageFilter.WOImages));
    }

    /// <summary>
    /// Wraps GetInventoryListB for all branches; its empty type and star brand filter nothing here.
    /// Rows are sorted by part number and render part, barcode, description, on-hand total and last
    /// action day.
    /// </summary>
    static async Task<string[]> ListB(string g = "*", bool disc = false, PublishedFilter pub = PublishedFilter.All, ImageFilter img = ImageFilter.All)
        => (await GetInventoryListB(TestDb.E, g, "", "*", disc, false, true, 0, pub, img, false)).OrderBy(x => x.PartNumber)
            .Select(x => $"{x.PartNumber}/{x.Barcode}/{x.Desc}/{x.OnHand}/{x.TransDate:MM-dd}").ToArray();

    [Fact]
    public async Task InventoryListB_ShopStockTotalsWithFilters()
    {
        // SAW1's row at B is discontinued and C is no shop branch: only A's 3 count; SVC1 is non-stock.
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1/1/02-02", "HID1/BHID1/D HID1/2/02-03", "SAW1/BSAW1/D SAW1/3/02-04" }, await ListB());
        // With disc the list uses discontinued stock rows instead: SAW1's row at B gives 4, and
        // OLD1, which has no stock rows, does not appear.
        Assert.Equal(new[] { "SAW1/BSAW1/D SAW1/4/02-05" }, await ListB(disc: true));
        // The group filter ignores case here as well.
        Assert.Equal(new[] { "SAW1/BSAW1/D SAW1/3/02-04" }, await ListB(g: "TOOLS"));
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1/1/02-02" }, await ListB(pub: PublishedFilter.Pending));
        Assert.Equal(new[] { "HID1/BHID1/D HID1/2/02-03" }, await ListB(pub: PublishedFilter.Unpublished));
        // Unlike GetInventoryList, an empty picture counts as no image here, so GUN1 moves from
        // WithImages to WOImages.
        Assert.Equal(new[] { "SAW1/BSAW1/D SAW1/3/02-04" }, await ListB(img: ImageFilter.WithImages));
        Assert.Equal(new[] { "GUN1/BGUN1/D GUN1/1/02-02", "HID1/BHID1/D HID1/2/02-03" }, await ListB(img: ImageFilter.WOImages)); // GUN1's picture is empty
    }

    [Fact]
    public async Task InvCodeMaintenances_TotalsPerItem()
    {
        // The value is trimmed and compared without case. OLD1 is also in TOOLS but is
        // discontinued, so SAW1 is the single result.
        var saw = (await GetInvCodeMaintenances(TestDb.E, GTBOption.InvGroup, " TOOLS")).Single();
        Assert.Equal(("SAW1", "BSAW1", "D SAW1", "tools/saws/acme", true, 11), (saw.ItemCode, saw.Barcode, saw.Description, saw.InvGroup + "/" + saw.InvType + "/" + saw.InvBrand, saw.PublishWeb, saw.WCId));
        // Totals cover shop branches only. On hand is 3 at A plus 4 at B, giving 7, and C's 50 is
        // left out. Consignment is A's 2, and the date is the later of A's and B's, base+4.
        Assert.Equal((7.0, 2.0, new DateTime(2024, 2, 5)), (saw.OnHand, saw.ConsOnHand, saw.LastActionDate));
        Assert.Equal("GUN1", (await GetInvCodeMaintenances(TestDb.E, GTBOption.InvTyp, "Rifles")).Single().ItemCode);
        Assert.Equal("GUN1", (await GetInvCodeMaintenances(TestDb.E, GTBOption.InvBrand, "bolt co")).Single().ItemCode);
        // An option other than group, type or brand filters nothing, so the value x still returns
        // every non-discontinued item.
        Assert.Equal(new[] { "GUN1", "HID1", "SAW1", "SVC1" }, (await GetInvCodeMaintenances(TestDb.E, GTBOption.Colour, "x")).Select(x => x.ItemCode).OrderBy(x => x));
    }

    [Fact]
    public void Items_LookupsByCodeBarcodeAndStoreId()
    {
        Assert.Equal("D GUN1", GetInventoryItem(TestDb.E, "GUN1").Description);
        Assert.Null(GetInventoryItem(TestDb.E, "NONE"));
        // The branch code comes back padded, hence the Trim.
        Assert.Equal("B", GetInventoryBranchID(TestDb.E, "GUN1").Trim());
        Assert.Null(GetInventoryBranchID(TestDb.E, "NONE"));
        // Code and barcode are trimmed and compared without case, but never as a partial match.
        // GUN1 belongs to B, so these checks cover the Inventory table as a whole, not just master
        // branch A.
        Assert.True(IsItemInMasterInventoryByItemCode(TestDb.E, " saw1 "));
        Assert.False(IsItemInMasterInventoryByItemCode(TestDb.E, "SAW"));
        Assert.True(IsItemInMasterInventoryByBarcode(TestDb.E, "bgun1 "));
        Assert.False(IsItemInMasterInventoryByBarcode(TestDb.E, "GUN1"));
        // An unknown code gives 0 rather than failing.
        Assert.Equal(9.0, GetProductOnHandQty(TestDb.E, "SAW1"));
        Assert.Equal(0.0, GetProductOnHandQty(TestDb.E, "NONE"));
        // Items are found by store id. An unknown id gives null for the group and false for
        // restricted.
        Assert.Equal("FIREARMS", GetProductGroupByWCId(TestDb.E, 12));
        Assert.Null(GetProductGroupByWCId(TestDb.E, 999));
        Assert.True(GetProductIsRestrictedWCId(TestDb.E, 12));
        Assert.False(GetProductIsRestrictedWCId(TestDb.E, 11));
        Assert.False(GetProductIsRestrictedWCId(TestDb.E, 999));
    }

    [Fact]
    public void BranchItems_ShopBranchRowsAndOneBranch()
    {
        // Only shop branches give rows, so C's 50 is missing; LastSelling carries Selling, qty ×
        // 10.
        var rows = GetBranchItems(TestDb.E, "SAW1").OrderBy(x => x.OnHand).ToList();
        Assert.Equal(new[] { "A/BSAW1/3/30", "B/BSAW1/4/40" }, rows.Select(x => $"{x.BranchCode.Trim()}/{x.Barcode}/{x.OnHand}/{x.LastSelling}"));
        // Asking for one branch skips the shop check, so C's row comes back. AvailableQty equals
        // on hand and RequiredQty is 0, and the date is base+50.
        var one = GetBranchItemByBranchID(TestDb.E, c, "SAW1");
        Assert.Equal(("C", c, 50.0, 50.0, 0.0, new DateTime(2024, 3, 22)), (one.BranchCode.Trim(), one.BranchID, one.OnHand, one.AvailableQty, one.RequiredQty, one.LastActionDate));
        // A branch with no row for the item gives null.
        Assert.Null(GetBranchItemByBranchID(TestDb.E, a, "GUN1"));
    }

    [Fact]
    public void UpdateGroupTypeBrand_RewriteItemAndRetireUnusedCategory()
    {
        // Seeds the categories of the lookup database: Firearms and Rifles are published, Tools
        // and Hammers are not.
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            TestDb.Clear(f, "Categories");
            foreach (var (name, pub) in new[] { ("Tools", false), ("Firearms", true), ("Hammers", false), ("Rifles", true) })
                f.Categories.InsertOnSubmit(new Category { CatName = name, Published = pub });
            f.SubmitChanges();
        }
        // Lists category names in order and marks those flagged Deleted with a minus.
        string Cats() { using (var f = new FeroxeCommDataContext(TestDb.F)) return string.Join(",", f.Categories.OrderBy(x => x.CatName).Select(x => x.CatName + (x.Deleted ? "-" : ""))); }

        // The last argument is the item's old group. After the move, that group's category is
        // retired only if no item still uses the group, matched without case.
        UpdateInventoryGroup(TestDb.E, TestDb.F, "SAW1", "BSAW1", "Garden", "tools");
        Assert.Equal("Firearms,Hammers,Rifles,Tools", Cats()); // OLD1 still in TOOLS
        UpdateInventoryGroup(TestDb.E, TestDb.F, "OLD1", "BOLD1", "Garden", "TOOLS");
        UpdateInventoryGroup(TestDb.E, TestDb.F, "GUN1", "BGUN1", "Sport", "FIREARMS");
        // Once TOOLS is empty, unpublished Tools is removed outright, while published Firearms
        // stays but is flagged Deleted. The new groups Garden and Sport add no categories.
        Assert.Equal("Firearms-,Hammers,Rifles", Cats());
        // Types follow the same rule: unpublished Hammers goes and published Rifles is flagged.
        UpdateInventoryType(TestDb.E, TestDb.F, "OLD1", "BOLD1", "Mallets", "hammers");
        UpdateInventoryType(TestDb.E, TestDb.F, "GUN1", "BGUN1", "Shotguns", "Rifles");
        Assert.Equal("Firearms-,Rifles-", Cats());
        // Brand changes take no lookup database and leave categories untouched.
        UpdateInventoryBrand(TestDb.E, "GUN1", "BGUN1", "Zulu");
        Assert.Equal("Firearms-,Rifles-", Cats());
        using (var e = new eCommDataContext(TestDb.E))
        {
            var items = e.Inventories.ToDictionary(x => x.ItemCode);
            Assert.Equal("Garden/saws/acme", items["SAW1"].InvGroup + "/" + items["SAW1"].InvType + "/" + items["SAW1"].InvBrand);
            Assert.Equal("Garden/Mallets/acme", items["OLD1"].InvGroup + "/" + items["OLD1"].InvType + "/" + items["OLD1"].InvBrand);
            Assert.Equal("Sport/Shotguns/Zulu", items["GUN1"].InvGroup + "/" + items["GUN1"].InvType + "/" + items["GUN1"].InvBrand);
            // Each update stamps LastCodeMDate with the current time, checked within five minutes;
            // HID1 was never updated and keeps its earlier value.
            Assert.True(Math.Abs((DateTime.Now - items["GUN1"].LastCodeMDate).TotalMinutes) < 5);
            Assert.Equal(new DateTime(2024, 1, 1), items["HID1"].LastCodeMDate);
        }
    }
}
