/*
 * Builds output file names for trading partners by the partner's fixed naming scheme code. The
 * full NameFile overload branches on the scheme: "CA", "MD", "CMS", "DC", "FHH" and "OR". Each
 * branch combines the partner's assigned ID, the file type, the market code and the current time
 * in its own layout. Any other scheme, and any exception raised while building, gives a generic
 * "DefaultFileName_" name. Some branches leave the result null when the incoming name or file type
 * matches none of their cases. The short overload tolerates missing partner data and names files
 * only for "FHH".
 */
using System;
using HIPAAUtilities;

namespace EDI_Exchange.Classes.FileNames
{
    public class FileNaming
    {
        /// <summary>
        /// Daily and Monthly schedules; NameFile itself takes the frequency as the string "D" or
        /// "M".
        /// </summary>
        public enum FileFrequency
        {
            Daily,
            Monthly
        }


        /// <summary>
        /// MarketCode defaults to "IC". IncomingFile is non-empty when naming a reply to a received
        /// file, and it selects different layouts in the CA, CMS and DC branches.
        /// </summary>
        public static string NameFile(CompanySetup itemCompany, TradingPartnerUtility TradingPartner, string FileType,
            string IncomingFile, string MarketCode, string transactionID, string frequency)
        {
            if (string.IsNullOrEmpty(MarketCode))
            {
                MarketCode = "IC";
            }

            var timeSent = DateTime.Now;
            string retName = null;

            string filenamingScheme = TradingPartner.Folders.FilenamingScheme;
            string areaCodePlusLast7 = TradingPartner.EdiIdentification.AssignedID;
            // A placeholder keeps the layouts well-formed when the partner has no assigned ID.
            if (string.IsNullOrEmpty(areaCodePlusLast7))
            {
                areaCodePlusLast7 = "No-Assigned-ID";
            }

            // The try covers both the throw for an unknown scheme and faults such as too few '_'
            // parts in a DC incoming name. Each of these ends in the fallback name.
            try
            {
                if (filenamingScheme == "CA")
                {
                    if (!string.IsNullOrEmpty(IncomingFile))
                    {
                        // Order matters here: "RECONSHOP" and "RECONINDV" also contain "SHOP" and
                        // "INDV", so the reconciliation checks must come first. An incoming name
                        // matching no keyword, or neither "834" nor "820", leaves retName null.
                        if (IncomingFile.Contains("RECONSHOP"))
                        {
                            if (IncomingFile.Contains("834"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_834_RECONSHOP_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                            else if (IncomingFile.Contains("820"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_820_RECONSHOP_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                        }
                        else if (IncomingFile.Contains("RECONINDV"))
                        {
                            if (IncomingFile.Contains("834"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_834_RECONINDV_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                            else if (IncomingFile.Contains("820"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_820_RECONINDV_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                        }
                        else if (IncomingFile.Contains("INDV"))
                        {
                            if (IncomingFile.Contains("834"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_834_INDV_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                            else if (IncomingFile.Contains("820"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_820_INDV_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                        }
                        else if (IncomingFile.Contains("SHOP"))
                        {
                            if (IncomingFile.Contains("834"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_834_SHOP_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                            else if (IncomingFile.Contains("820"))
                            {
                                retName = "from_" + areaCodePlusLast7 + "_CA_" + FileType + "_820_SHOP_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                            }
                        }
                    }
                    else
                    {
                        // Market codes: "IC" gives INDV, "SC" gives SHOP, "IR" gives RECONINDV and
                        // "SR" gives RECONSHOP. Any other code leaves retName null.
                        if (MarketCode == "IC")
                        {
                            retName = "from" + areaCodePlusLast7 + "_CA_" + FileType + "_INDV_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                        }
                        else if (MarketCode == "SC")
                        {
                            retName = "from" + areaCodePlusLast7 + "_CA_" + FileType + "_SHOP_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                        }
                        else if (MarketCode == "IR")
                        {
                            retName = "from" + areaCodePlusLast7 + "_CA_" + FileType + "_RECONINDV_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                        }
                        else if (MarketCode == "SR")
                        {
                            retName = "from" + areaCodePlusLast7 + "_CA_" + FileType + "_RECONSHOP_" + timeSent.ToString("yyyyMMddHHmmss") + ".edi";
                        }
                    }
                }
                else if (filenamingScheme == "MD")
                {
                    // Any frequency other than "D" or "M" becomes empty, leaving an empty field
                    // between underscores.
                    if (frequency != "D" && frequency != "M")
                    {
                        frequency = "";
                    }

                    // Partners with Status "Approved" get "P"; every other status gets "T".
                    var userMode = TradingPartner.Status == "Approved" ? "P" : "T";
                    // For example, type "834", mode "P", EIN "123", transaction "7", frequency "D"
                    // and insurance type "X" give "834_P_123_I_<yyyyMMddHHmmss>_7_D_I_X.edi".
                    retName = String.Format("{0}_{1}_{2}_I_{3}_{4}_{5}_I_{6}.edi", FileType, userMode, itemCompany.EIN,
                        timeSent.ToString("yyyyMMddHHmmss"), transactionID, frequency, itemCompany.InsuranceType);
                }
                else if (filenamingScheme == "CMS")
                {
                    var userMode = TradingPartner.Status == "Approved" ? "P" : "T";
                    const string dateFmt = "yyMMdd";
                    const string timeFmt = "HHmmssfff";
                    // With an incoming file only TA1 and 999 acknowledgments are named, both in
                    // the same layout. Other types leave retName null.
                    if (!string.IsNullOrEmpty(IncomingFile))
                    {
                        if (FileType == "TA1")
                        {
                            retName = areaCodePlusLast7 + ".DSH.ACK." + "D" + timeSent.ToString(dateFmt) + ".T" +
                                      timeSent.ToString(timeFmt) + "." + userMode + ".IN";
                        }
                        else if (FileType == "999")
                        {
                            retName = areaCodePlusLast7 + ".DSH.ACK." + "D" + timeSent.ToString(dateFmt) + ".T" +
                                      timeSent.ToString(timeFmt) + "." + userMode + ".IN";
                        }
                    }
                    else
                    {
                        // MarketCode is joined directly to FileType with no separator, for example
                        // "IC834".
                        retName = areaCodePlusLast7 + ".DSH." + MarketCode +
                                  FileType + ".D" + timeSent.ToString(dateFmt) + ".T" +
                                  timeSent.ToString(timeFmt) + "." + userMode + ".IN";
                    }
                }
                else if (filenamingScheme == "DC")
                {
                    if (!string.IsNullOrEmpty(IncomingFile))
                    {
                        // Parts 3 to 5 of the incoming '_'-separated name are copied over. An
                        // incoming name with fewer than six parts throws and falls back to the
                        // default name.
                        string[] inFileNameArr = IncomingFile.Split('_');
                        retName = FileType + "_" + timeSent.ToString("yyyyMMddHHmmssZ") + "_" + areaCodePlusLast7 + "_" + inFileNameArr[3] + "_" + inFileNameArr[4] + "_" + inFileNameArr[5] + "_1";
                    }
                    else
                    {
                        if (MarketCode == "IC")
                        {
                            retName = FileType + "_" + timeSent.ToString("yyyyMMddHHmmssZ") + "_" + areaCodePlusLast7 + "_C_EF_I_1";
                        }
                        else if (MarketCode == "SC")
                        {
                            retName = FileType + "_" + timeSent.ToString("yyyyMMddHHmmssZ") + "_" + areaCodePlusLast7 + "_C_EF_S_1";
                        }
                        else if (MarketCode == "IR")
                        {
                            retName = FileType + "_" + timeSent.ToString("yyyyMMddHHmmssZ") + "_" + areaCodePlusLast7 + "_A_F_I_1";
                        }
                        else if (MarketCode == "SR")
                        {
                            retName = FileType + "_" + timeSent.ToString("yyyyMMddHHmmssZ") + "_" + areaCodePlusLast7 + "_A_F_S_1";
                        }
                    }
                }
                else if (filenamingScheme == "FHH")
                {
                    retName = areaCodePlusLast7 + "-" + timeSent.ToString("yyyyMMddHHmmss") + "." + FileType;
                }
                else if (filenamingScheme == "OR")
                {
                    // The mode suffix is ".P.OUT.edi" for Approved partners and ".T.OUT.edi"
                    // otherwise.
                    retName = "OHC." + FileType + ".D" + timeSent.ToString("yyyyMMdd") + ".T" + timeSent.ToString("HHmmss");
                    retName += TradingPartner.Status == "Approved" ? ".P.OUT.edi" : ".T.OUT.edi";
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                // The fallback name carries the file type as its extension.
                retName = "DefaultFileName_" + timeSent.ToString("yyyyMMddHHmmss") + "." + FileType;
            }
            return retName;
        }
        /// <summary>
        /// Returns null unless the scheme is "FHH". A null partner, folders or identification leave
        /// the scheme empty and the ID set to the placeholder.
        /// </summary>
        public static string NameFile(TradingPartnerUtility tradingPartner, string FileType)
        {
            var timeSent = DateTime.Now;
            string retName = null;
            string filenamingScheme = String.Empty;
            string areaCodePlusLast7 = String.Empty;
            if (tradingPartner != null)
            {
                if (tradingPartner.Folders != null &&
                    !string.IsNullOrEmpty(tradingPartner.Folders.FilenamingScheme))
                {
                    filenamingScheme = tradingPartner.Folders.FilenamingScheme;
                }
                if (tradingPartner.EdiIdentification != null &&
                    !string.IsNullOrEmpty(tradingPartner.EdiIdentification.AssignedID))
                {
                    areaCodePlusLast7 = tradingPartner.EdiIdentification.AssignedID;
                }
            }
            if (string.IsNullOrEmpty(areaCodePlusLast7))
            {
                areaCodePlusLast7 = "No-Assigned-ID";
            }

            if (filenamingScheme == "FHH")
            {
                retName = areaCodePlusLast7 + "-" + timeSent.ToString("yyyyMMddHHmmss") + "." + FileType;
            }
            return retName;
        }
    }
}
