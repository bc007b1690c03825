/*
 * Builds the ISA interchange header and the GS group header for an X12 file. CreateEnvelope is the
 * full path. It validates the company and the available partner data, copies any saved ISA and GS
 * onto the envelope, picks 4010 or 5010 through GetFileVersion, fills field arrays with
 * CreateISAArray and CreateGSArray, and renders them to text with the delimiters from
 * FrmDelimiters. ISA and GS each build one segment for callers that already hold an envelope.
 * Rendering replaces the array's Unidata.AM marks with the element separator and appends the
 * segment terminator.
 */
using System;
using System.Linq;
using HIPAABase;

namespace HIPAAUtilities.CreateFiles
{
  public class EDIEnvelopeCreator
  {
    /// <summary>
    /// Returns false after logging when the company is missing, when there is neither a trading
    /// partner nor a non-empty saved GS, when the GS settings can't be used, or when no file version
    /// results.
    /// </summary>
    public static bool CreateEnvelope(ILogUtil log, ISavedEnvelope savedEnvelope, TradingPartnerUtility tp,
      CompanySetup company, DateTime dateToUse, GSSettings gsSettings,
      out EDIEnvelope envelope)
    {
      // The envelope is created before any check, so the out parameter is set on every return
      // path. Leading zeros are removed from GS06, so "00042" becomes "42" and "000" becomes an
      // empty string, while a null GS06 stays null.
      envelope = new EDIEnvelope(dateToUse, gsSettings.GS06?.TrimStart('0'));

      // #1. Create ISA & GS segments

      // check Company setup and trading partner
      if (company == null || string.IsNullOrEmpty(company.Name))
      {
        log.ErrorMessage("Company is not set up!");
        return false;
      }

      // Without a trading partner, the values otherwise taken from it must come from the saved
      // envelope, so a non-empty saved GS is required here.
      if (tp == null && (savedEnvelope?.SavedGS == null || string.IsNullOrEmpty(savedEnvelope.SavedGS.StringValue)))
      {
        log.ErrorMessage("In order to provide correct envelope, TP or previously used envelope data are needed.");
        return false;
      }

      // The saved segments are copied first because HasGSSettingsProblem and CreateGSArray read
      // envelope.GSSegment, and the saved ISA supplies the default receiver values below. Either
      // segment may be null.
      envelope.ISASegment = savedEnvelope?.SavedISA;
      envelope.GSSegment = savedEnvelope?.SavedGS;
      envelope.FileVersion = GetFileVersion(savedEnvelope?.SavedGS, tp, company, gsSettings);

      if (HasGSSettingsProblem(log, company, envelope, gsSettings))
      {
        return false;
      }
      if (envelope.FileVersion == EDIVersion.OriginalVersion)
      {
        log.ErrorMessage("Can't get file version.");
        return false;
      }

      // The delimiters are read at this point, so a change saved in the delimiter dialog applies
      // to the next envelope that is built.
      FrmDelimiters.GetDelimiters(out var ES, out var SS, out var RS, out var ST);

      // Fields 8 and 9 of the saved ISA are passed as the receiver qualifier and ID, which
      // CreateISAArray uses only when tp is null. With no saved ISA they are empty strings.
      envelope.ISASegment = CreateISAArray(company, tp, envelope.FileVersion == EDIVersion.Version5010,
        envelope.DateToUse,
        envelope.InterchangeID, envelope.ISASegment?.Field(8).StringValue ?? "", envelope.ISASegment?.Field(9).StringValue ?? "", RS, SS);
      envelope.GSSegment = CreateGSArray(company, tp, envelope, gsSettings);

      // With the defaults "*" and "~", an ISA array renders as ISA*00*...~ with one separator
      // between neighbouring fields.
      envelope.ISA = envelope.ISASegment.StringValue.Replace(Unidata.AM, ES) + ST;
      envelope.GS = envelope.GSSegment.StringValue.Replace(Unidata.AM, ES) + ST;

      return true;
    }

    /// <summary>
    /// Chooses the file version in a fixed order and returns at the first source that decides:
    /// Only5010, then the company's EDIVersion unless it is empty or "40105010", then the partner's
    /// Version4010or5010, then field 9 of the saved GS, and finally 5010. Any chosen text
    /// containing "5010" gives Version5010 and any other text gives Version4010, so a company value
    /// of "4010" yields 4010 while "40105010" defers to the partner.
    /// </summary>
    public static EDIVersion GetFileVersion(DynamicArrayNamespace.DynamicArray savedGS, TradingPartnerUtility tp,
      CompanySetup company, GSSettings gsSettings)
    {
      var fileVersion = EDIVersion.OriginalVersion;
      if (gsSettings.Only5010)
      {
        return EDIVersion.Version5010;
      }

      if (company != null && company.EDIVersion != "40105010" && company.EDIVersion != "")
      {
        fileVersion = company.EDIVersion.Contains("5010")
          ? EDIVersion.Version5010
          : EDIVersion.Version4010;
        return fileVersion;
      }

      if (tp != null && tp.EdiIdentification.Version4010or5010 != "")
      {
        fileVersion = tp.EdiIdentification.Version4010or5010.Contains("5010")
          ? EDIVersion.Version5010
          : EDIVersion.Version4010;
        return fileVersion;
      }

      if (savedGS != null && fileVersion == EDIVersion.OriginalVersion &&
          !string.IsNullOrWhiteSpace(savedGS.Field(9).StringValue))
      {
        fileVersion = savedGS.Field(9).StringValue.Contains("5010")
          ? EDIVersion.Version5010
          : EDIVersion.Version4010;
        return fileVersion;
      }

      if (gsSettings.GS8FromSavedValue && savedGS != null && !string.IsNullOrWhiteSpace(savedGS.Field(9).StringValue))
      {
        fileVersion = savedGS.Field(9).StringValue.Contains("5010")
          ? EDIVersion.Version5010
          : EDIVersion.Version4010;
        return fileVersion;
      }

      if (fileVersion == EDIVersion.OriginalVersion)
      {
        fileVersion = EDIVersion.Version5010;
      }

      return fileVersion;
    }

    /// <summary>
    /// Builds only the ISA string and returns null when the company is missing or unnamed.
    /// Otherwise it uses the same layout and rendering as CreateEnvelope.
    /// </summary>
    public static string ISA(CompanySetup mitemCompany, TradingPartnerUtility tp, bool version5010, DateTime dtToUse,
      string interchangeID, string defaultTPIDQual = "", string defaultTPID = "")
    {
      FrmDelimiters.GetDelimiters(out var ES, out var SS, out var RS, out var ST);
      if (mitemCompany == null || string.IsNullOrEmpty(mitemCompany.Name))
      {
        return null;
      }

      return CreateISAArray(mitemCompany, tp, version5010, dtToUse, interchangeID, defaultTPIDQual, defaultTPID, RS, SS).StringValue.Replace(Unidata.AM, ES) + ST;
    }

    /// <summary>
    /// Builds only the GS string and returns null after logging a settings problem. An envelope
    /// whose FileVersion is still OriginalVersion first gets one from its own saved GS and the
    /// partner. The settings check must run before CreateGSArray, which reads field 9 of the saved
    /// GS when GS8FromSavedValue is set.
    /// </summary>
    public static string GS(ILogUtil log, CompanySetup company, TradingPartnerUtility tradingPartner,
      EDIEnvelope envelope, GSSettings gsSettings)
    {
      if (HasGSSettingsProblem(log, company, envelope, gsSettings))
      {
        return null;
      }
      if (envelope.FileVersion == EDIVersion.OriginalVersion)
      {
        envelope.FileVersion = GetFileVersion(envelope.GSSegment, tradingPartner, company, gsSettings);
      }

      if (envelope.FileVersion == EDIVersion.OriginalVersion)
      {
        log.ErrorMessage("Create GS: Can't determine File Version");
        return null;
      }

      FrmDelimiters.GetDelimiters(out var ES, out _, out _, out var ST);
      return CreateGSArray(company, tradingPartner, envelope, gsSettings).StringValue.Replace(Unidata.AM, ES) + ST;
    }

    /// <summary>
    /// Returns true after logging the first problem found. Because &amp;&amp; binds before ||, a
    /// null envelope always fails, while a missing saved GS fails only when GS08 must be copied
    /// from it.
    /// </summary>
    private static bool HasGSSettingsProblem(ILogUtil log, CompanySetup company, EDIEnvelope envelope, GSSettings gsSettings)
    {
      if (company == null || string.IsNullOrEmpty(company.Name))
      {
        log.ErrorMessage("Create GS: Company is not set up!");
        return true;
      }

      if (string.IsNullOrEmpty(gsSettings.GS1FunctionalID))
      {
        log.ErrorMessage("Incorrect GS Settings. No predefined GS01!");
        return true;
      }

      if (envelope == null || gsSettings.GS8FromSavedValue && envelope.GSSegment == null)
      {
        log.ErrorMessage("No previously saved GS. Can't determine GS08!");
        return true;
      }

      return false;
    }

    /// <summary>
    /// Fills ISA01 to ISA16 in fields 1 to 16, then inserts "ISA" at position 1.
    /// </summary>
    private static DynamicArrayNamespace.DynamicArray CreateISAArray(CompanySetup mitemCompany, TradingPartnerUtility tp,
        bool version5010, DateTime dtToUse, string interchangeID, string defaultTPIDQual, string defaultTPID,
        string RS, string SS)
    {
      bool tpExists = tp != null;

      var apiInfo = new DynamicArrayNamespace.DynamicArray();
      (string isa01, string isa02, string isa03, string isa04) = GetISA01_04FromTradingPartner(tp);
      apiInfo.Field(1).StringValue = isa01;
      apiInfo.Field(2).StringValue = isa02;
      apiInfo.Field(3).StringValue = isa03;
      apiInfo.Field(4).StringValue = isa04;
      // Sender precedence: the partner's AssignedID with qualifier ZZ first, then the company's
      // SenderID with its own qualifier, and otherwise qualifier 30 with the EIN prefixed by "1".
      var is05Compo = tpExists ? tp.EdiIdentification.AssignedID : "";
      if (!string.IsNullOrEmpty(is05Compo))
      {
        apiInfo.Field(5).StringValue = "ZZ";
        apiInfo.Field(6).StringValue = StringFunc.Format(is05Compo, "!@@@@@@@@@@@@@@@");
      }
      else if (!string.IsNullOrEmpty(mitemCompany.SenderID))
      {
        apiInfo.Field(5).StringValue = StringFunc.Format(mitemCompany.SenderIDQualifier, "@@");
        apiInfo.Field(6).StringValue = StringFunc.Format(mitemCompany.SenderID, "!@@@@@@@@@@@@@@@");
      }
      else
      {
        apiInfo.Field(5).StringValue = "30";
        apiInfo.Field(6).StringValue = StringFunc.Format("1" + mitemCompany.EIN, "!@@@@@@@@@@@@@@@");
      }

      // The receiver comes from the partner when there is one, and otherwise from the default
      // arguments, which CreateEnvelope takes from the saved ISA.
      if (tpExists)
      {
        apiInfo.Field(7).StringValue = StringFunc.Format(tp.EdiIdentification.ReceiverIDQualifier, "@@");
        apiInfo.Field(8).StringValue = StringFunc.Format(tp.EdiIdentification.ReceiverID, "!@@@@@@@@@@@@@@@");
      }
      else
      {
        apiInfo.Field(7).StringValue = StringFunc.Format(defaultTPIDQual, "@@");
        apiInfo.Field(8).StringValue = StringFunc.Format(defaultTPID, "!@@@@@@@@@@@@@@@");
      }

      // The date is written as yyMMdd and the time as HHmm, so 14:07 gives "1407".
      apiInfo.Field(9).StringValue = dtToUse.ToString("yyMMdd");
      apiInfo.Field(10).StringValue = dtToUse.ToString("HHmm");
      // For 5010, ISA11 holds the repetition separator and ISA12 holds 00501. For 4010 they hold
      // "U" and 00401.
      if (version5010)
      {
        apiInfo.Field(11).StringValue = RS;
        apiInfo.Field(12).StringValue = "00501";
      }
      else
      {
        apiInfo.Field(11).StringValue = "U";
        apiInfo.Field(12).StringValue = "00401";
      }
      // Padding is on the left, so "42" becomes "000000042". Longer IDs are not cut.
      apiInfo.Field(13).StringValue = interchangeID.PadLeft(9, '0');
      // PadRight only turns an empty ACK into "0". A one-character value stays as it is, and
      // longer values are not cut.
      apiInfo.Field(14).StringValue = mitemCompany.ACK.PadRight(1, '0');
      // The partner's status decides ISA15: Inactive or Test only give T, and Approved gives P.
      // Any other status, or a missing partner, falls back to the company's TP setting.
      if (tpExists)
      {
        switch (tp.Status)
        {
          case "Inactive":
          case "Test only":
            apiInfo.Field(15).StringValue = "T";
            break;
          case "Approved":
            apiInfo.Field(15).StringValue = "P";
            break;
          default:
            apiInfo.Field(15).StringValue = StringFunc.Format(mitemCompany.TP, "@");
            break;
        }
      }
      else
      {
        apiInfo.Field(15).StringValue = StringFunc.Format(mitemCompany.TP, "@");
      }
      // ISA16 carries the subelement separator.
      apiInfo.Field(16).StringValue = SS;
      apiInfo.Insert("ISA", 1);

      return apiInfo;
    }

    /// <summary>
    /// Fills GS01 to GS08, then inserts "GS" at position 1. When GS8FromSavedValue is set, GS08
    /// reads field 9 of envelope.GSSegment, so callers run HasGSSettingsProblem first to make sure
    /// that segment exists.
    /// </summary>
    private static DynamicArrayNamespace.DynamicArray CreateGSArray(CompanySetup company,
      TradingPartnerUtility tradingPartner, EDIEnvelope envelope, GSSettings gsSettings)
    {
      var apiInfo = new DynamicArrayNamespace.DynamicArray();

      apiInfo.Field(1).StringValue = gsSettings.GS1FunctionalID;
      // A configured GS02 wins and also brings GS03 from the settings, even when GS03 is empty.
      // Otherwise GS02 is the partner's sender app code or the company EDINO, and GS03 is the
      // receiver app code or the receiver ID. With no partner, GS03 is copied from field 4 of the
      // saved GS and stays unset when there is no saved GS.
      if (!string.IsNullOrEmpty(gsSettings.GS02))
      {
        apiInfo.Field(2).StringValue = gsSettings.GS02;
        apiInfo.Field(3).StringValue = gsSettings.GS03;
      }
      else
      {
        if (tradingPartner != null)
        {
          var tpAppCode = tradingPartner.EdiIdentification.SenderAppCode;
          apiInfo.Field(2).StringValue = !string.IsNullOrEmpty(tpAppCode) ? tpAppCode : company.EDINO;
          apiInfo.Field(3).StringValue = !string.IsNullOrEmpty(tradingPartner.EdiIdentification.ReceiverAppCode) ? tradingPartner.EdiIdentification.ReceiverAppCode : tradingPartner.EdiIdentification.ReceiverID;
        }
        else
        {
          apiInfo.Field(2).StringValue = company.EDINO;
          if (!string.IsNullOrEmpty(envelope.GSSegment?.StringValue))
          {
            apiInfo.Field(3).StringValue = envelope.GSSegment.Field(4).StringValue;
          }
        }
      }
      // GS04 uses a four-digit year (yyyyMMdd), unlike ISA09.
      apiInfo.Field(4).StringValue = envelope.DateToUse.ToString("yyyyMMdd");
      apiInfo.Field(5).StringValue = envelope.DateToUse.ToString("HHmm");
      apiInfo.Field(6).StringValue = envelope.GroupID;
      apiInfo.Field(7).StringValue = "X";
      apiInfo.Field(8).StringValue = gsSettings.GS8FromSavedValue ? envelope.GSSegment.Field(9).StringValue :
        envelope.FileVersion == EDIVersion.Version5010 ? gsSettings.GS8VersionId5010 : gsSettings.GS8VersionId4010;

      apiInfo.Insert("GS", 1);

      return apiInfo;
    }
    /// <summary>
    /// Returns ISA01 to ISA04. Each qualifier and its value are taken together only when the
    /// partner's qualifier is non-empty; otherwise the pair becomes "00" and ten spaces. A null
    /// partner gets these defaults for both pairs.
    /// </summary>
    public static (string isa01, string isa02, string isa03, string isa04) GetISA01_04FromTradingPartner(
      TradingPartnerUtility tradingPartner)
    {
      string GetCorrectQual(string isa)
      {
        return StringFunc.Format(isa, "!@@");
      }

      string GetCorrectValue(string isa)
      {
        return StringFunc.Format(isa, "!@@@@@@@@@@");
      }

      var def00 = "00";
      var def10 = "          ";

      if (tradingPartner == null)
      {
        return (def00, def10, def00, def10);
      }

      string isa01;
      string isa02;
      var dirtyIsa01 = tradingPartner.EdiIdentification.ISA01AuthInfoQualifier;
      if (!string.IsNullOrEmpty(dirtyIsa01))
      {
        isa01 = GetCorrectQual(dirtyIsa01);
        isa02 = GetCorrectValue(tradingPartner.EdiIdentification.ISA02AuthInfo);
      }
      else
      {
        isa01 = def00;
        isa02 = def10;
      }

      string isa03;
      string isa04;
      var dirtyIsa03 = tradingPartner.EdiIdentification.ISA03SecurityInfoQualifier;
      if (!string.IsNullOrEmpty(dirtyIsa03))
      {
        isa03 = GetCorrectQual(dirtyIsa03);
        isa04 = GetCorrectValue(tradingPartner.EdiIdentification.ISA04SecurityInfo);
      }
      else
      {
        isa03 = def00;
        isa04 = def10;
      }

      return (isa01, isa02, isa03, isa04);
    }

    /// <summary>
    /// Returns a fixed sample ISA built with the current delimiters: version 00501, ISA15 set to T,
    /// and the repetition and subelement separators in ISA11 and ISA16.
    /// </summary>
    public static string FakeISA()
    {
      FrmDelimiters.GetDelimiters(out var ES, out var SS, out var RS, out var ST);
      return "ISA" + ES + "00" + ES + ".........." + ES + "01" + ES + "SECRET...." + ES + "ZZ" + ES + "SUBMITTERS.ID.." + ES + "ZZ" + ES + "RECEIVERS.ID..." + ES + "030101" + ES + "1253" + ES + RS + ES + "00501" + ES + "000000905" + ES + "1" + ES + "T" + ES + SS + ST;
    }
  }
}
