/*
 * Finds the outbox directory for generated files and makes sure it exists. When the exchange is in
 * use, the directory comes from the trading partner's out folder or from the registry "Outbox"
 * value plus a type and date subpath. Otherwise the caller's standard outbox is used.
 * CheckOutboxDir is the last step of that lookup and logs and fails on an empty path or a
 * directory it cannot create.
 */
using System;
using System.IO;
using HIPAAUtilities;

namespace EDI_Exchange.Classes.FileNames
{
    public class DefaultOutbox
    {
        public static string GetOutboxDir()
        {
            return Registry.GetRegistryWrapper().RegistryValue("Outbox");
        }

        /// <summary>
        /// Returns false when no usable directory results. outboxDir is still assigned, trimmed of
        /// trailing backslashes, so callers can log it.
        /// </summary>
        public static bool GetOutboxDir(string standardOutbox, string fileType, string tradingPartnerID, TradingPartnerUtility tradingPartner, out string outboxDir)
        {
            if (EdiExchange.EdiExchangeIsUsed)
            {
                // Without a partner, an empty registry outbox yields "" rather than a path built
                // only from the type and date parts, so the check below rejects it.
                outboxDir = tradingPartner != null ? GetOutboxDirForTP(tradingPartnerID, fileType, tradingPartner)
                              : string.IsNullOrEmpty(GetOutboxDir()) ? ""
                              : System.IO.Path.Combine(GetOutboxDir(), fileType, EdiExchange.GetDirectoryPathByDate());
            }
            else
            {
                outboxDir = standardOutbox;
            }
            outboxDir = outboxDir.TrimEnd('\\');
            return CheckOutboxDir(outboxDir);
        }

        /// <summary>
        /// Creates the directory if missing. Returns false with a logged error when the path is
        /// empty or creation throws.
        /// </summary>
        internal static bool CheckOutboxDir(string outboxDir)
        {
            if (string.IsNullOrEmpty(outboxDir))
            {
                LogExchange.Instance.ErrorMessage("You have not set up Outbox directory!");
                return false;
            }
            if (!Directory.Exists(outboxDir))
            {
                try
                {
                    Directory.CreateDirectory(outboxDir);
                }
                catch
                {
                    LogExchange.Instance.ErrorMessage("Can't create directory: " + outboxDir);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A missing partner is logged, and also written to the transaction log when a payload ID
        /// is given. The folder is then resolved with an empty out folder instead of failing. Any
        /// exception gives "".
        /// </summary>
        public static string GetOutboxDirForTP(string tradingPartnerId, string fileType, TradingPartnerUtility tradingPartner, string payloadID = "")
        {
            try
            {
                var outFolder = "";
                if (tradingPartner == null)
                {
                    var error = "The Trading Partner with the ID '" + tradingPartnerId + "' is not set up.";
                    LogExchange.Instance.LogEvent("\t" + error);
                    if (!string.IsNullOrWhiteSpace(payloadID))
                    {
                        EdiExchange.WriteProcessingInTransLogWithErrors(payloadID, "Sender", error, "", "", "", "");
                    }
                }
                else
                {
                    outFolder = tradingPartner.Folders.OutFolder;
                }
                return EdiExchange.GetFolderForTP(Registry.GetRegistryWrapper().RegistryValue("Outbox"), outFolder, fileType);
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
                return "";
            }
        }
    }
}
