/*
 * Writes one row per audited action into the AuditTrail table of the database named by a
 * connection string in the application configuration. Callers pick values from the three enums and
 * pass the object's identity and its old and new values to Log. The host name is resolved once
 * when the object is created, while the connection string and IP address are looked up again on
 * every call. Database failures are swallowed, so logging does not interrupt the caller's
 * operation.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Net;

namespace eCommLib
{
    public class clsAuditTrail
    {
        /// <summary>
        /// The explicit numbers are not stored. Log writes the member name from ToString(), so
        /// renaming a member changes the text in new audit rows, and a cast value with no member is
        /// written as its digits, for example (ActionType)57 gives "57".
        /// </summary>
        public enum ActionType
        {
            Login = 0,
            Logout = 1,

            AddUser = 50,
            EditUser = 51,
            DeleteUser = 52,
            RenameUser = 53,
            AddUserGroup = 54,
            DeleteUserGroup = 55,
            EditUserMessageRights = 56,
            AddUserToGroup = 58,
            RemUserFromGrp = 59,
            InvAddItem = 100,
            InvRemoveItem = 101,
            InvChangeCost = 102,
            InvChangeSelling = 103,
            InvStockAdjustOwn = 104,
            InvUpdateImportCost = 105,
            InvSetSpecialPrice = 106,
            InvSetSale = 107,
            InvAddWarehouse = 108,
            InvRemoveWarehouse = 109,
            InvAddNote = 110,
            InvEditAssemblyItems = 111,
            InvUpdateWHOnHandQty = 112,
            InvUpdateOnHQty = 113,
            InvAdjustWHOnHandQty = 114,
            InvSetWHOnHandQty = 115,
            InvUpdateWHOnOrderQty = 116,
            InvUpdateOnOrderQty = 117,
            InvCodeMaintenance = 118,
            InvChangeGroup = 119,
            InvChangeType = 120,
            InvChangeBrand = 121,
            InvMergeItems = 122,
            InvRefreshAll = 123,
            InvChangeItemCode = 124,
            InvStockAdjustCons = 125,
            InvAddAliasWarehouse = 126,
            InvRemoveAliasWarehouse = 127

        }
        public enum ObjectType
        {
            User = 50,
            UserGroup = 51,
            UserMessage = 52,
            UserRights = 53,
            Inventory = 100,
            Accounting = 110,
            Transactions = 130,
            Customers = 140,
            Suppliers = 150,
            Maintenance = 190,
            Reports = 200,
            Configuration = 210,
            Finance = 250,
            Cashup = 260,
        }

        public enum FunctionType
        {
            User = 1,
            Administration = 2

        }

        /// <summary>
        /// Set once per instance from the local machine's name and reused by every Log call, both
        /// for the HostName column and for the address lookup.
        /// </summary>
        String myHost = Dns.GetHostName();
        public void Log(DateTime ThisMoment,string UserName, FunctionType ThisFunction, ActionType ThisAction, string objectID, ObjectType objectType, string ObjectName, string OldValue, string NewValue)
        {
            // Reloading the section lets edits to the configuration file apply without a restart.
            // This lookup and the DNS calls sit outside the try, so a missing connection string or
            // a failed host lookup does reach the caller.
            ConfigurationManager.RefreshSection("connectionStrings");
            string gsConnection = ConfigurationManager.ConnectionStrings["FeroxeComm.Properties.Settings.TelvoZoConnectionString"].ConnectionString;
            IPHostEntry Host = Dns.GetHostEntry(myHost);
            // Takes whichever address the resolver lists first, which may be IPv4 or IPv6.
            string myIP = Host.AddressList[0].ToString();

            try
            {
                using (SqlConnection sqLE = new SqlConnection(gsConnection))
                {
                    sqLE.Open();
                    SqlCommand msCmd = new SqlCommand
                    ("Insert into [AuditTrail] ([DateAndTime],[UserName],[FunctionType],[ActionType],[ObjectID], [ObjectType],[ObjectName],[OldValue],[NewValue],[HostName],[IPAddress]) values (GETDATE(),@UserName,@FunctionType,@ActionType,@ObjectID,@ObjectType,@ObjectName,@OldValue,@NewValue,@HostName,@IPAddress)",
                    sqLE);
                    msCmd.CommandType = CommandType.Text;
                    // Null strings become empty strings, so every parameter has a value and the
                    // columns receive '' rather than NULL.
                    msCmd.Parameters.AddWithValue("@UserName", UserName ?? "");
                    msCmd.Parameters.AddWithValue("@FunctionType", ThisFunction.ToString());
                    msCmd.Parameters.AddWithValue("@ActionType", ThisAction.ToString());
                    msCmd.Parameters.AddWithValue("@ObjectID", objectID ?? "");
                    msCmd.Parameters.AddWithValue("@ObjectType", objectType.ToString());
                    msCmd.Parameters.AddWithValue("@ObjectName", ObjectName ?? "");
                    msCmd.Parameters.AddWithValue("@OldValue", OldValue ?? "");
                    msCmd.Parameters.AddWithValue("@NewValue", NewValue ?? "");
                    msCmd.Parameters.AddWithValue("@HostName", myHost ?? "");
                    msCmd.Parameters.AddWithValue("@IPAddress", myIP ?? "");
                    msCmd.ExecuteNonQuery();
                    sqLE.Close();
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
