/*
 * Static helpers that read branch data and push inventory codes into one branch's database.
 * GetBranchList reads names and IDs through one data context, and the lookups of branch code,
 * master ID and connection string read BranchConnections rows through another. UpdateInvGTB writes
 * codes, links and Inventory rows through a third, built from a connection string the caller
 * passes, such as one returned by GetMasterBranchConnString. Each method opens and disposes its
 * own context, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace eCommLib
{
    public static class clsBranchInfo
    {
        public class BranchList
        {
            public int BranchID { get; set; }
            public string BranchName { get; set; }
        }
        public static List<BranchList> GetBranchList(string connectionStringF)
        {
            // Replaced by the query result, which is sorted by BranchName and is empty when the
            // table has no rows.
            List<BranchList> items = new List<BranchList>();

            using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
            {
                items = db.BranchInfos
                    .Select(U => new BranchList { BranchName = U.BranchName,BranchID=U.BranchID})
                    .OrderBy(x => x.BranchName)
                    .ToList();
            }

            return items;
        }

        public static string GetBranchCode(string connectionStringE,int BranchID)
        {
            string retval = string.Empty;

            using (eCommDataContext db = new eCommDataContext(connectionStringE))
            {
                // FirstOrDefault gives null when no row has this ID, so the empty-string start
                // value is never what comes back.
                retval = db.BranchConnections
                    .Where(x => x.ID == BranchID)
                    .Select(x => x.BranchCode)
                    .FirstOrDefault();
            }

            return retval;
        }

        public static int GetMasterBranchID(string connectionStringE)
        {
            int retval = 0;

            using (eCommDataContext db = new eCommDataContext(connectionStringE))
            {
                // Yields 0 when no row is marked master. With several master rows there is no
                // OrderBy, so which ID comes back is left to the database.
                retval = db.BranchConnections
                    .Where(x => x.IsMaster == true)
                    .Select(x => x.ID)
                    .FirstOrDefault();
            }

            return retval;
        }

        public static string GetMasterBranchConnString(string connectionStringE,int BranchID)
        {
            string retval = string.Empty;

            string localIP = NETDNS.GetLocalIP();


            using (eCommDataContext db = new eCommDataContext(connectionStringE))
            {
                // Both strings come from the row with the given BranchID, read by two separate
                // queries.
                string CSL = db.BranchConnections
                    .Where(x => x.ID == BranchID)
                    .Select(x => x.ConnectionStringLocal)
                    .FirstOrDefault();

                string CSW = db.BranchConnections
                        .Where(x => x.ID == BranchID)
                        .Select(x => x.ConnectionString)
                        .FirstOrDefault();

                // The local string is used only when NETDNS.CompareIP matches this machine's IP
                // against the IP in that string and a ping to it, with a timeout argument of 3000,
                // answers. In every other case CSW is returned, which is null when no row has this
                // ID.
                if (NETDNS.CompareIP(localIP, NETDNS.GetIPFromConnectionString(CSL)))
                {
                    string Ip = NETDNS.GetIPFromConnectionString(CSL);
                    string senderIP = string.Empty;
                    if (NETDNS.PingWithResponse(3000, Ip, out senderIP))
                    {
                        retval = CSL;
                    }
                    else
                    {
                        retval = CSW;
                    }
                }
                else
                {
                    retval = CSW;
                }
            }

            return retval;
          
        }

        /// <summary>
        /// Brings one item's group, type and brand into a branch database. It adds missing codes,
        /// links group to type and type to brand, then rewrites the matching Inventory rows. A
        /// database error reaches the caller.
        /// </summary>
        public static void UpdateInvGTB(string connectionStringB, string itemCode, string group, string type, string brand,string barcode)
        {
            // Each code and link insert is submitted on its own before the UPDATE runs, so if a
            // later step fails, the rows already added stay in the database.
            try
            {
                using (BranchDataContext BDB = new BranchDataContext(connectionStringB))
                {
                    InsertIfNotExists(BDB, "InventoryGroup", group, "GENERAL");
                    InsertIfNotExists(BDB, "InventoryType", type, "GENERAL");
                    InsertIfNotExists(BDB, "InventoryCategory", brand, "GENERAL");


                    // Matching upper-cases and trims both sides in the query, so a stored " shoes"
                    // and a passed "SHOES" count as the same; new links are stored upper-cased and
                    // trimmed.
                    if (!BDB.CodeLinksGTBs.Any(x => x.InventoryGroup.ToUpper().Trim() == group.ToUpper().Trim() && x.InventoryType.ToUpper().Trim() == type.ToUpper().Trim()))
                    {
                        CodeLinksGTB link = new CodeLinksGTB
                        {
                            InventoryGroup = group.ToUpper().Trim(),
                            InventoryType = type.ToUpper().Trim()
                        };

                        BDB.CodeLinksGTBs.InsertOnSubmit(link);
                        BDB.SubmitChanges();
                    }

                    if (!BDB.CodeLinksTBBs.Any(x => x.InventoryType.ToUpper().Trim() == type.ToUpper().Trim() && x.InventoryBrand.ToUpper().Trim() == brand.ToUpper().Trim()))
                    {
                        CodeLinksTBB link = new CodeLinksTBB
                        {
                            InventoryBrand = brand.ToUpper().Trim(),
                            InventoryType = type.ToUpper().Trim()
                        };

                        BDB.CodeLinksTBBs.InsertOnSubmit(link);
                        BDB.SubmitChanges();
                    }

                    // Values are sent as parameters and written as given, not upper-cased like the
                    // links. Rows match by part number or barcode, so every item that shares the
                    // barcode changes too. A null barcode matches nothing: LINQ to SQL refuses a null
                    // argument, so then rows match by part number alone.
                    if (barcode == null)
                        BDB.ExecuteCommand(@"UPDATE Inventory SET InventoryGroup = {0}, InventoryType = {1}, InventoryCategory = {2}, LastActionDate = GETDATE(), MasterAction = 1 WHERE PartNumber = {3}", group, type, brand, itemCode);
                    else
                        BDB.ExecuteCommand(@"UPDATE Inventory SET InventoryGroup = {0}, InventoryType = {1}, InventoryCategory = {2}, LastActionDate = GETDATE(), MasterAction = 1 WHERE PartNumber = {3} OR Barcode = {4}", group, type, brand, itemCode,barcode);
               }
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace, so this catch leaves the error
                // the caller sees unchanged.
                throw;
            }
        }

        /// <summary>
        /// Adds a code row of the given CodeType when no existing row matches code1, ignoring case
        /// and surrounding spaces. Code1 is stored exactly as passed, unlike the links, so "Shoes "
        /// goes in untrimmed, and a later "SHOES" then finds it and adds nothing.
        /// </summary>
        private static void InsertIfNotExists(
   BranchDataContext db,
   string codeType,
   string code1,
   string codeText)
        {
            bool exists = db.CodeBs.Any(x =>
                x.CodeType == codeType &&
                x.Code1.ToUpper().Trim() == code1.ToUpper().Trim()
            );

            if (!exists)
            {
                // ModDate is stored as text in the current culture's short date format.
                var newRow = new CodeB
                {
                    CodeType = codeType,
                    Code1 = code1,
                    Active = true,
                    CodeText = codeText,
                    CodeNo1 = "",
                    CodeNo2 = "",
                    CodeNo3 = "",
                    ModDate = DateTime.Now.ToShortDateString(),
                    CoreListTarget = 0,
                    WebLinkID = "0",
                    LinkGroup = ""
                };

                db.CodeBs.InsertOnSubmit(newRow);
                db.SubmitChanges();
            }
        }
    }
}
