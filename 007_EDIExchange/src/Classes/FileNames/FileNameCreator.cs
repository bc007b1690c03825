/*
 * Produces the full and relative paths of a generated EDI file. GetDefaultFileName first settles
 * the outbox, either a predefined one or one resolved through DefaultOutbox. It then builds the
 * base name with CreateFileName and asks CustomFileNaming for the extension. CreateFileName tries
 * the partner's naming scheme and falls back to a fixed underscore-joined pattern.
 * CreateFileNameResponse names response files the same way but derives its fallback from the
 * incoming file's name.
 */
using System;
using System.IO;
using HIPAAUtilities;

namespace EDI_Exchange.Classes.FileNames
{
    public class FileNameCreator
    {
        /// <summary>
        /// Set by a successful GetDefaultFileName, together with FileName and ShortFileName; the
        /// three are left unchanged when it returns false.
        /// </summary>
        public string OutboxDir { get; private set; }
        public string FileName { get; private set; }
        public string ShortFileName { get; private set; }

        private readonly string _fileType;
        /// <summary>
        /// Default to empty when the single-argument constructor is used; NameFile then substitutes
        /// its own market code.
        /// </summary>
        private readonly string _marketCode = "";
        private readonly string _frequency = "";
        private readonly string _predefinedOutbox;

        public FileNameCreator(string fileType)
        {
            _fileType = fileType;
        }

        public FileNameCreator(string fileType, string marketCode, string frequency, string predefinedOutbox = "")
        {
            _fileType = fileType;
            _marketCode = marketCode;
            _frequency = frequency;
            _predefinedOutbox = predefinedOutbox;
        }

        /// <summary>
        /// Generates Default File Name
        /// </summary>
        public bool GetDefaultFileName(string fileID, string outboxFromReg,
            ICreateString createStr, CompanySetup mitemCompany, TradingPartnerUtility mitemTradingPartner)
        {
            var tempOutboxDir = "";
            // A predefined outbox skips the partner and registry lookup but is still created if
            // missing.
            if (string.IsNullOrEmpty(_predefinedOutbox))
            {
                if (DefaultOutbox.GetOutboxDir(outboxFromReg, _fileType, createStr.TradingPartnerID, mitemTradingPartner, out tempOutboxDir) == false)
                {
                    return false;
                }
            }
            else
            {
                tempOutboxDir = _predefinedOutbox;
                if (DefaultOutbox.CheckOutboxDir(tempOutboxDir) == false)
                {
                    return false;
                }
            }
            OutboxDir = tempOutboxDir;
            var fileNameWithoutExt = CreateFileName(fileID, mitemTradingPartner, mitemCompany, createStr, _fileType);
            var fileExt = CustomFileNaming.GetFileExtension(mitemTradingPartner, _fileType);
            FileName = CreateUtil.CheckFileName(Path.Combine(OutboxDir, fileNameWithoutExt), fileExt);
            // Becomes relative only when FileName starts with OutboxDir plus one separator.
            ShortFileName = FileName.Replace(OutboxDir + Path.DirectorySeparatorChar, "");
            return true;
        }

        /// <summary>
        /// always returns file name without extension
        /// </summary>
        /// <param name="fileID"></param>
        /// <param name="mitemTradingPartner"></param>
        /// <param name="mitemCompany"></param>
        /// <param name="createStr"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public string CreateFileName(string fileID, TradingPartnerUtility mitemTradingPartner,
            CompanySetup mitemCompany, ICreateString createStr, string fileType)
        {
            // Returns a name without extension. A partner scheme of exactly "Cus" uses the custom
            // setting; any other non-empty scheme goes to FileNaming.NameFile. An empty result
            // from either falls back to the standard form. For example, fileID "F1", type "837",
            // version 5010 and partner "TP9" give "F1_<yyyyMMdd>_<HHmmss>_837_5010_TP9".
            var result = "";
            var useStandartComposition = true;
            // Any version other than Version5010 is labelled "4010".
            var currentVerStr = createStr.FileVersion == HIPAAUtilities.CreateFiles.EDIVersion.Version5010
                ? "5010"
                : "4010";
            // Partner schemes apply only when the exchange is in use and a partner was supplied.
            if (EdiExchange.EdiExchangeIsUsed && mitemTradingPartner != null)
            {
                if (!string.IsNullOrEmpty(mitemTradingPartner.Folders.FilenamingScheme))
                {
                    result = mitemTradingPartner.Folders.FilenamingScheme == "Cus"
                        ? CustomFileNaming.GetDefaultNameFor(mitemTradingPartner, mitemCompany, fileType, createStr.DateToUse, currentVerStr,
                            "", createStr.InterchangeID).Trim('_')
                        : FileNaming.NameFile(mitemCompany, mitemTradingPartner, fileType, "", _marketCode, createStr.InterchangeID, _frequency);
                }
                useStandartComposition = string.IsNullOrEmpty(result);
            }
            if (useStandartComposition)
            {
                result = (fileID + "_"
                          + createStr.DateToUse.ToString("yyyyMMdd") + "_"
                          + DateTime.Now.ToString("HHmmss") + "_"
                          + fileType + "_"
                          + currentVerStr + "_"
                          + createStr.TradingPartnerID).Trim('_');
            }
            return result;
        }

        /// <summary>
        /// Tries the partner's custom naming with the current date and version "5010". If that is
        /// empty, it joins the company file ID, the incoming name's dot-separated parts minus the
        /// last, the date and the time. For example, "in.837.txt" with file ID "F1" gives
        /// "F1_in_837_&lt;yyyyMMdd&gt;_&lt;HHmmss&gt;". An extension is always appended, and it is
        /// fileType itself when no partner is given.
        /// </summary>
        public static string CreateFileNameResponse(string nameOfIncomingFile, string fileType, string interchangeID,
            CompanySetup itemCompany, TradingPartnerUtility tradingPartner)
        {
            nameOfIncomingFile = nameOfIncomingFile ?? string.Empty;
            var result = "";
            var useStandartComposition = true;
            if (tradingPartner != null)
            {
                result = CustomFileNaming.GetDefaultNameFor(tradingPartner, itemCompany,
                    fileType, DateTime.Now, "5010", "", interchangeID);
                useStandartComposition = string.IsNullOrEmpty(result);
            }
            if (useStandartComposition)
            {
                if (!string.IsNullOrEmpty(itemCompany.FileID.Trim()))
                {
                    result += itemCompany.FileID + "_";
                }
                string[] tmpStr;
                tmpStr = nameOfIncomingFile.Split('.');
                // A name without a dot is used whole, since there is no extension to drop.
                if (tmpStr.Length <= 1)
                {
                    result += nameOfIncomingFile + "_";
                }
                else
                {
                    for (var i = 0; i < tmpStr.Length - 1; i++)
                    {
                        result += tmpStr[i] + "_";
                    }
                }
                result += (DateTime.Today.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss"));
            }
            // Dots are removed from the extension so the result has exactly one '.' before it.
            result += ("." + CustomFileNaming.GetFileExtension(tradingPartner, fileType).Replace(".", ""));
            return result;
        }
    }
}
