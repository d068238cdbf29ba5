/*
 * User lookups against the eCommUsers table, each opening and disposing its own data context from
 * the given connection string. Name matching differs by method: CheckUserName, GetUser by name and
 * GetUserID compare names as the query provider does, while GetUserPassword, GetUserEmail and
 * AuthenticateUser upper-case both sides, and the first two also trim. Only CheckUserName catches
 * errors, showing a message box; the others let exceptions reach the caller.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using static eCommLib.clsEmailSender;
using System.Windows.Forms;

namespace eCommLib
{
    public static class clsUsers
    {
        #region Usernames
        /// <summary>
        /// The stored name is compared again through clsGeneral.EqualStrings with
        /// StringComparison.Ordinal, and true is returned only when that succeeds. Any exception
        /// shows the error box and returns false.
        /// </summary>
        public static bool CheckUserName(string connectionStringF,
                                         string UserName)
        {
            bool Result = false;
            try
            {
                using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
                {
                    string DBUserName = db.eCommUsers
                                        .Where(x => x.UserName == UserName)
                                        .Select(x => x.UserName)
                                        .FirstOrDefault();


                    if (clsGeneral.EqualStrings(UserName, DBUserName, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                
                XtraMessageBox.Show("Could not connect to the database. Please contact your system administrator",
                                    "System Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            
            return Result;
        }

        public static string GetUserPassword(string connectionStringF,
                                                 string UserName)
        {
            string Password = "";
            using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
            {
                // FirstOrDefault replaces the initial empty string, so no match returns null
                // rather than "".
                Password = db.eCommUsers.Where(T => T.UserName.ToUpper().Trim() == UserName.ToUpper().Trim()).Select(T => T.Password).FirstOrDefault();
            }
            return Password;
        }

        public static bool AuthenticateUser(string connectionStringF,
                                                 string UserName,
                                                 string Password)
        {
            using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
            {
                // The name is upper-cased on both sides but not trimmed, and the password is
                // compared as stored.
                return db.eCommUsers.Any(x => x.UserName.ToUpper() == UserName.ToUpper() && x.Password == Password);
            }
        }

        public static eCommUser GetUser(string connectionStringF,
                                        int UserID)
        {
            using FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF);

            // Returns null when no row has this id; the entity is returned after its context is
            // disposed.
            return db.eCommUsers.Where(x => x.Id == UserID).FirstOrDefault();
        }

        public static eCommUser GetUser(string connectionStringF,
                                        string UserName)
        {
            using FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF);

            return db.eCommUsers.Where(x => x.UserName == UserName).FirstOrDefault();
        }

        public static int GetUserID(string connectionStringF,
                                    string UserName)
        {
            using FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF);

            // Returns 0 when no user has this name.
            return db.eCommUsers.Where(x => x.UserName == UserName).Select(x => x.Id).FirstOrDefault();
        }

        public static string GetUserEmail(string connectionStringF,
                                                 string UserName)
        {
            string Email = "";
            using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
            {
                Email = db.eCommUsers.Where(T => T.UserName.ToUpper().Trim() == UserName.ToUpper().Trim()).Select(T => T.eMail).FirstOrDefault();
            }
            return Email;
        }

        public class UsernameList()
        {
            public int UserID { get; set; }
            public string UserName { get; set; }
        }

        public static List<UsernameList> GetUserList(string connectionStringF)
        {
            List<UsernameList> result = new List<UsernameList>();
            
            using (FeroxeCommDataContext db = new FeroxeCommDataContext(connectionStringF))
            {
                // The display name is Name, a space and Surname, so the list sorts by first name.
                result = db.eCommUsers
                                .Select(U => new UsernameList
                                {
                                    UserName = U.Name + " " + U.Surname,
                                    UserID   = U.Id
                                })
                                .OrderBy(x => x.UserName)   // sorted alphabetically
                                .ToList();

            }

            return result;
        }

        #endregion

        #region User Email Settings
        /// <summary>
        /// Carries SMTP settings for sending mail; the nullable strings may be left unset.
        /// </summary>
        public class UserMailSettings()
        {
            public string? SMTPServer { get; set; }
            public int SMTPServerPort { get; set; }
            public bool AuthReq { get; set; }
            public string? User { get; set; }
            public string? Password { get; set; }
            public bool SSL { get; set; }
            public string? MailFromAddress { get; set; }
        }

        #endregion
    }
}
