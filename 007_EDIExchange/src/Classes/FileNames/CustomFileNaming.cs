/*
 * Builds output file names and extensions from a trading partner's custom naming setting. The
 * setting is split on ';' into one segment per transaction type, in the order given by
 * FillFileNamePosInArr, and the last segment also holds the extension list. GetDefaultNameFor
 * picks a type's segment and passes it to DefaultNameFor. DefaultNameFor expands each
 * ':'-separated token into a value. GetFileExtension reads the last segment and matches its
 * ':'-separated entries by position against the keys of GetFileNameExtension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HIPAAUtilities;

namespace EDI_Exchange.Classes.FileNames
{
    public class CustomFileNaming
    {
        /// <summary>
        /// Returns an empty string when the partner has no custom setting, when the type's segment
        /// is empty, or when any step throws. For example, a fileType missing from the position map
        /// or a setting with too few ';' segments lands in the catch. With setting "D:TPID;TPID:FT"
        /// and fileType "835", position 2 selects "TPID:FT".
        /// </summary>
        public static string GetDefaultNameFor(TradingPartnerUtility itemTradingPartner, CompanySetup company,
            string fileType, DateTime dateToUse, string fileVersion, string transactionType,
            string transactionID, string origFileName = "", string exactFileType = "")
        {
            try
            {
                var fileNameTypeArr = FillFileNamePosInArr();
                if (string.IsNullOrEmpty(itemTradingPartner.Folders.CustomFileNames))
                {
                    return string.Empty;
                }
                // Positions in the map are 1-based, so 1 is subtracted to index the split array.
                var txFileNameAbbr = itemTradingPartner.Folders.CustomFileNames.Split(';')[fileNameTypeArr[fileType] - 1];
                if (string.IsNullOrEmpty(txFileNameAbbr))
                {
                    return txFileNameAbbr;
                }

                // Callers may pass a more specific type for the "FT" token; otherwise the lookup
                // key itself is written.
                if (string.IsNullOrEmpty(exactFileType))
                {
                    exactFileType = fileType;
                }
                return DefaultNameFor(itemTradingPartner.EdiIdentification.ReceiverID, company,
                                      dateToUse, fileVersion, transactionType, transactionID, origFileName, exactFileType, txFileNameAbbr);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Each recognised token appends its value followed by '_', in the order written.
        /// Unrecognised tokens add nothing. For example, "TPID:FT" with partner "ABC" and type
        /// "837" gives "ABC_837_", which is trimmed to "ABC_837".
        /// </summary>
        internal static string DefaultNameFor(string tradingPartnerID, CompanySetup company,
            DateTime dateToUse, string fileVersion, string transactionType,
            string transactionID, string origFileName, string exactFileType, string customFileNameAbbr)
        {
            var fileStr = new StringBuilder();
            var txArr = customFileNameAbbr.Split(':');
            foreach (var item in txArr)
            {
                switch (item)
                {
                    case "Y":
                        fileStr.Append(dateToUse.ToString("yyyy") + "_");
                        break;
                    case "D":
                        fileStr.Append(dateToUse.ToString("yyyyMMdd") + "_");
                        break;
                    // "T" and "TF" take the current clock, not dateToUse, so only "Y" and "D"
                    // follow the caller's date.
                    case "T":
                        fileStr.Append(DateTime.Now.ToString("HHmmss") + "_");
                        break;
                    case "TF":
                        fileStr.Append(DateTime.Now.ToString("HHmmssf") + "_");
                        break;
                    case "CID":
                        fileStr.Append(company.SenderID + "_");
                        break;
                    case "CFID":
                        fileStr.Append(company.FileID + "_");
                        break;
                    case "TPID":
                        fileStr.Append(tradingPartnerID + "_");
                        break;
                    case "EIN":
                        fileStr.Append(company.EIN + "_");
                        break;
                    case "TID":
                        fileStr.Append(transactionID + "_");
                        break;
                    case "FV":
                        fileStr.Append(fileVersion + "_");
                        break;
                    case "FT":
                        fileStr.Append(exactFileType + "_");
                        break;
                    case "TT":
                        fileStr.Append(transactionType + "_");
                        break;
                    case "OFN":
                        // Only the last extension is removed, and only when the dot is not the
                        // first character. "in.batch.x12" becomes "in.batch", and the remaining
                        // dot turns into '_' at the end.
                        var tempIndex = origFileName.LastIndexOf('.');
                        if (tempIndex > 0)
                        {
                            origFileName = origFileName.Substring(0, tempIndex);
                        }
                        fileStr.Append(origFileName + "_");
                        break;
                }
            }
            // Dots in any value become underscores, so the result has no extension. Trailing
            // separators are cut, including those left by empty values at the end.
            return fileStr.ToString().Replace('.', '_').TrimEnd('_');
        }

        /// <summary>
        /// Maps each transaction type to its 1-based segment position in the custom naming setting.
        /// </summary>
        internal static Dictionary<string, int> FillFileNamePosInArr()
        {
            return new Dictionary<string, int>
            {
                {"837", 1},
                {"835", 2},
                {"834", 3},
                {"820", 4},
                {"278", 5},
                {"277", 6},
                {"276", 7},
                {"271", 8},
                {"270", 9},
                {"999", 10},
                {"TA1", 11},
                {"277CA", 12}
            };
        }

        /// <summary>
        /// Its keys, as enumerated, give the position each type's extension takes in the last
        /// segment of the custom setting. The values are not read here.
        /// </summary>
        internal static Dictionary<string, string> GetFileNameExtension()
        {
            return new Dictionary<string, string>{
                            {"837", ""},
                            {"835", ""},
                            {"834", ""},
                            {"820", ""},
                            {"278", ""},
                            {"277", ""},
                            {"276", ""},
                            {"271", ""},
                            {"270", ""},
                            {"999", ""},
                            {"TA1", ""},
                            {"277CA", ""}
                       };
        }

        /// <summary>
        /// Returns fileType itself as the extension unless a custom extension is found for it. This
        /// happens with a null partner, with a scheme that does not start with "Cus", or when the
        /// matching entry is empty or missing. For example, last segment "edi:txt" with fileType
        /// "835" gives "txt", because "835" is the second key.
        /// </summary>
        public static string GetFileExtension(TradingPartnerUtility tradingPartner, string fileType)
        {

            if (tradingPartner == null)
                return fileType;
            
            if (tradingPartner.Folders?.FilenamingScheme?.StartsWith("Cus") == false)
                return fileType;
            
            var fileExtensionsByFileName = GetFileNameExtension();
            var fileExtensions = string.Empty;
            if (!string.IsNullOrEmpty(tradingPartner.Folders.CustomFileNames))
            {
                var customFileExtensions = tradingPartner.Folders.CustomFileNames.Split(';');
                fileExtensions = Convert.ToString(customFileExtensions[customFileExtensions.Length - 1]);
            }
            if (string.IsNullOrEmpty(fileExtensions) && fileExtensions.Contains(":"))
            {
                return fileType;
            }
            try
            {
                var fileExtensionsSplit = fileExtensions.Split(':');
                for (var i = 0; i < fileExtensionsByFileName.Count; i++)
                {
                    // Types positioned past the end of the configured list keep fileType as their
                    // extension.
                    if (i < fileExtensionsSplit.Length)
                    {
                        if (fileExtensionsByFileName.ElementAt(i).Key == fileType)
                        {
                            if (string.IsNullOrEmpty(fileExtensionsSplit[i]))
                                break;
                            fileType = fileExtensionsSplit[i];
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return fileType;
        }
    }
}
