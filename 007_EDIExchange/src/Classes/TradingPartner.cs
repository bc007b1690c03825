/*
 * Loads, saves and deletes trading partner records through an SQL data-access object, and resolves
 * where their files are written. Instance methods use the injected or default ISqlToArrayExchange
 * and close its connection on Dispose. The static helpers stand on their own. GetTPUtilityFromID
 * opens its own connection. CheckPath and GetRelativePath move a path that does not start at an
 * existing location under the default outbox, creating folders as needed.
 */
using System;
using System.IO;

using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
    #region TPFolders
    /// <summary>
    /// Holds a partner's processed and outbox folder paths.
    /// </summary>
    public class TPFolders
    {
        public string Processed;
        public string Outbox;
    }
    #endregion
    public class TradingPartner : IDisposable
    {
		private readonly ISqlToArrayExchange _objSql;
        public TradingPartner()
        {
            _objSql = new SqlToArrayExchange();
        }
        /// <summary>Constructor overload for data access injection support</summary>
        /// <param name="settings">A Database Settings object with properties representing 
        /// values contained in the DataAccess class
        /// </param>
        public TradingPartner(DatabaseSettings settings)
        {
            _objSql = new SqlToArrayExchange(settings);
        }
        /// <summary>Constructor overload for data access dependency injection support</summary>
        /// <param name="objSql">
        /// An object facilitating data access. Accepts an instance of class definition ISQLToArrayExchange
        /// </param>
        public TradingPartner(ISqlToArrayExchange objSql)
        {
            // A null objSql falls back to the default data-access object, so _objSql is never null
            // after construction.
            _objSql = objSql ?? new SqlToArrayExchange();
        }
        
        /// <summary>
        /// Get Trading Partner by ID
        /// </summary>
        /// <param name="tradingPartnerID"></param>
        /// <param name="tradingPartner"></param>
        /// <param name="showMessage"></param>
        /// <returns></returns>
        public static bool GetTPUtilityFromID(string tradingPartnerID, ref TradingPartnerUtility tradingPartner, bool showMessage = true)
        {
			if (string.IsNullOrEmpty(tradingPartnerID))
				return true;
			if (!EdiExchange.CheckEdiExchange(showMessage))
                return true;

            SqlToArrayExchange tradingPartners = new SqlToArrayExchange();
            if (tradingPartners.OpenConnection())
            {
                tradingPartner = tradingPartners.ReadTradingPartnerUtilitySQLObject(tradingPartnerID);
                tradingPartners.CloseConnection();
            }
            if (tradingPartner == null)
            {
                if (showMessage)
                {
                    LogExchange.Instance.ErrorMessage($"Trading Partner with ID '{tradingPartnerID}' was not found!");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only the first path component, found by searching for '\\' from index 2.
        /// "C:\\dir\\x" tests "C:" and "sub\\x" tests "sub". A path with no later backslash is
        /// tested whole. Paths shorter than two characters are never full.
        /// </summary>
        public static bool IsFullPath(string path)
        {
            if (path.Length < 2) return false;
	        var index = path.IndexOf('\\', 2);
            return index <= 0
                ? Directory.Exists(path)
                : Directory.Exists(path.Substring(0, index));
        }

        /// <summary>
        /// The return value is true only when the path had to be rebuilt and that failed, in which
        /// case path is set to null. For example, "sub\\a.edi" with no existing "sub" becomes
        /// "&lt;outbox&gt;\\sub\\a.edi" and returns false. A path with an existing leading folder
        /// is left as is.
        /// </summary>
        public static bool CheckPath(ref string path, string standardOutbox, string type, string tradingPartnerID, TradingPartnerUtility tpArray)
        {
            bool checkWhereSave;
	        var index = path.LastIndexOf('\\');
            string currentOutbox = "";
            string fileName;

            if (index == -1)
            {
                checkWhereSave = false;
                fileName = path;
            }
            else
            {
                currentOutbox = path.Substring(0, index);
                fileName = path.Substring(index + 1);
                checkWhereSave = IsFullPath(currentOutbox);
            }
            if (!checkWhereSave)
            {
                path = GetRelativePath(standardOutbox, type, tradingPartnerID, tpArray, currentOutbox, fileName);
                if (path == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null, with a logged error, when the outbox cannot be resolved or the subfolder
        /// cannot be created. Otherwise it joins the parts with backslashes.
        /// </summary>
        public static string GetRelativePath(string standardOutbox, string type, string tradingPartnerID, TradingPartnerUtility tpArray, string currentOutbox, string fileName)
        {
            string outboxDir;
            if (!FileNames.DefaultOutbox.GetOutboxDir(standardOutbox, type, tradingPartnerID, tpArray, out outboxDir))
            {
                LogExchange.Instance.ErrorMessage("Can't get default outbox folder! File will not be saved.");
                return null;
            }
            var fullPath = string.IsNullOrEmpty(currentOutbox) ? outboxDir : outboxDir + "\\" + currentOutbox;
            if (!Directory.Exists(fullPath))
            {
                try
                {
                    Directory.CreateDirectory(fullPath);
                }
                catch
                {
                    LogExchange.Instance.ErrorMessage("Can't get outbox folder " + fullPath + "! File will not be saved.");
                    return null;
                }
            }
            return fullPath + "\\" + fileName;
        }
        /// <summary>
        /// Builds an in-memory partner marked "FAKE" from identification values only. It is not
        /// written to the database.
        /// </summary>
        public static TradingPartnerUtility FakeTP(string idQual, string id, string GS3, string name = "")
        {
            var item = new TradingPartnerUtility();
            item.EdiIdentification.ReceiverID = id;
            item.Name = name;
            item.EdiIdentification.ReceiverIDQualifier = idQual;
            item.EdiIdentification.ReceiverAppCode = GS3;
            item.Fake = "FAKE";
            item.EdiIdentification.ReceiverID = id;
            return item;
        }
        /// <summary>
        /// Returns 0 when the save succeeded with no errors, 1 when it saved but the data layer
        /// reported errors, and -1 when it failed or threw.
        /// </summary>
        public int SaveChanges(TradingPartnerUtility tradingPartner)
        {
            try
            {
                if (_objSql.SaveRecordTradingPartner(tradingPartner))
                {
                    return _objSql.AnyErrors ? 1 : 0;
                }
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public bool Delete(string tradingPartnerId)
        {
            try
            {
                return _objSql.DeleteTradingPartner(tradingPartnerId);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the specified Trading Partner to the database
        /// </summary>
        /// <param name="tradingPartner">Trading Partner to be written</param>
        /// <returns>True if the write operation is successful</returns>
		public bool WriteTradingPartner(TradingPartnerUtility tradingPartner)
		{
			var retString = false;
			try
			{
                if (_objSql.SaveRecordTradingPartner(tradingPartner))
				{
                    if (_objSql.AnyErrors != false)
					{
						return false;
					}
					return true;
				}
				retString = false;
			}
			catch (Exception)
			{
				retString = false;
			}
			return retString;
		}

        /// <summary>
        /// Uses the specified tradingpartner ID to retrieve the applicable Trading Partner
        /// </summary>
        /// <param name="tradingPartnerId">tradingpartnerID</param>
        /// <returns>Trading Partner object if found; null if none exist</returns>
        public TradingPartnerUtility GetTradingPartner(string tradingPartnerId)
        {
            return _objSql.ReadTradingPartnerUtilitySQLObject(tradingPartnerId);
        }

        /// <summary>
        /// Closes the data-access connection; the object is not recreated, so later instance calls
        /// use a closed connection.
        /// </summary>
        public void Dispose()
        {
            _objSql?.CloseConnection();
        }
    }
}
