/*
 * Reads an X12 file's envelope and header through etX12Parser callbacks. It fills the trading
 * partner identity and contact and the ISA, GS, ST and BHT element arrays, and records TA1 and 999
 * results in the send log. AnalyzeFile wires the handlers, runs the parse and reports success,
 * while Parser_OnSegmentReadArray dispatches each segment. Parsing stops at IEA, at an NM1 whose
 * qualifier is not "41", on a parser error, or when the stop callback returns true. AckFinish must
 * follow a parse that met a 999 ST for that result to be stored.
 */
using Ediware;
using Ediware.ParserBase;
using System;
using System.Collections.Generic;
using HIPAA999Master.Classes;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
  class FileParser
  {
    public TradingPartnerUtility _objTradingPartner;
    private etX12Parser _parser;
    public string[] ISA_Array;
    public string[] GS_Array;
    public string[] ST_Array;
    public string[] BHT_Array;
    public string TaOrigFileType;
    private Func<bool> CheckStopProcess;
    private bool _isOutgoingFile;
    private string _fileName;
    private SqlToArrayExchange _sql;
    public AckMaster ackMaster;
    public bool ParseErrorsFound { get; private set; }
    public string TradingPartnerId { get; private set; }
    public string ErrorMessage { get; private set; }
    /// <summary>
    /// Each returns an empty string when its array is missing or too short; VersionID, for example,
    /// is GS08.
    /// </summary>
    public string TransactionID { get { if (ST_Array == null || ST_Array.Length < 2) return ""; return ST_Array[1]; } }
    public string VersionID { get { if (GS_Array == null || GS_Array.Length < 9) return ""; return GS_Array[8]; } }
    public string TransactionPurpose { get { if (BHT_Array == null || ST_Array.Length < 3) return ""; return BHT_Array[2]; } }
    public string AckRequested { get { if (ISA_Array == null || ISA_Array.Length < 15) return ""; return ISA_Array[14]; } }
    public bool IsTA1_File { get; private set; }
    public bool Is999File { get; private set; }

    /// <summary>
    /// Pre-sized arrays mean TransactionID and VersionID return null rather than an empty string
    /// before any parse fills them.
    /// </summary>
    public FileParser()
    {
      ST_Array = new string[2];
      GS_Array = new string[9];
      BHT_Array = new string[3];
    }

    /// <summary>
    /// Presets transaction type, version and optionally BHT02 without parsing a file.
    /// </summary>
    public FileParser(string type, string version, string BHT02 = "") : this()
    {
      ST_Array[1] = type;
      GS_Array[8] = version;
      if (!String.IsNullOrEmpty(BHT02))
        BHT_Array[2] = BHT02;
    }

    /// <summary>
    /// Resets the result flags, builds a new TradingPartnerUtility and parses the file at
    /// _fullFilePath. Returns false when the stop callback is already set, the parser throws or
    /// reports an error, or required segments were not captured. A TA1 file needs only ISA; other
    /// files also need GS and ST.
    /// </summary>
    public bool AnalyzeFile(SqlToArrayExchange sql, string _fullFilePath, string fileName, bool isOutgoingFile, Func<bool> checkStopProcess, Action<string> AddToMessage)
    {
      _sql = sql;
      CheckStopProcess = checkStopProcess;
      _isOutgoingFile = isOutgoingFile;
      _fileName = fileName;
      ParseErrorsFound = false;
      Is999File = false;
      IsTA1_File = false;

      if (CheckStopProcess())
      {
        ErrorMessage = "process stop flag was set to true, processing will stop!";
        return false;
      }

      _objTradingPartner = new TradingPartnerUtility();
      using (_parser = new etX12Parser())
      {
        _parser.OnX12Error += Parser_OnX12Error;
        _parser.OnSegmentReadArray += Parser_OnSegmentReadArray;
        _parser.Configuration.FileName = _fullFilePath;
        // When the running domain is HIPAAClaimMaster.exe, four AllowIllegal parser options come
        // from that application's alternate registry, each defaulting to false.
        if (AppDomain.CurrentDomain.FriendlyName == "HIPAAClaimMaster.exe")
        {
          RegistryUtil altRegistry = HIPAAUtilities.RegistryUtil.GetAltRegistryWrapper("HIPAA Claim Master");
          _parser.Configuration.AllowIllegalF = altRegistry.BooleanValueWithDefaultFalse("AllowIllegalF");
          _parser.Configuration.AllowIllegalN = altRegistry.BooleanValueWithDefaultFalse("AllowIllegalN");
          _parser.Configuration.AllowIllegalR = altRegistry.BooleanValueWithDefaultFalse("AllowIllegalR");
          _parser.Configuration.AllowIllegalT = altRegistry.BooleanValueWithDefaultFalse("AllowIllegalT");
          altRegistry = null;
        }
        try
        {
          _parser.Parse();
        }
        catch (Exception e)
        {
          ErrorMessage = e.Message;
          ParseErrorsFound = true;
        }

        if (!ParseErrorsFound)
          ParseErrorsFound = IsTA1_File
            ? (ISA_Array == null)
            : (ST_Array == null || GS_Array == null || ISA_Array == null);
      }

      return !ParseErrorsFound;
    }

    private void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e)
    {
      if (CheckStopProcess())
      {
        _parser.Configuration.Stop = true;
        return;
      }

      switch (e.Segment)
      {
        case "ISA":
          // Slot 0 stays empty, so ISA_Array[n] holds ISAn.
          ISA_Array = new string[e.Elements.Count + 1];
          for (int i = 1; i <= e.Elements.Count; i++)
          {
            ISA_Array[i] = e.Elements[i - 1].DataAsString;
          }
          // Fewer than eight elements cannot supply ISA05–ISA08, so parsing stops with an error.
          if (ISA_Array.Length < 9)
          {
            _parser.Configuration.Stop = true;
            ParseErrorsFound = true;
            ErrorMessage = "Parser Error: Segment - ISA; Error - ISA segment has not enough elements.";
            return;
          }
          // The partner is the receiver (ISA07/ISA08) for outgoing files and the sender
          // (ISA05/ISA06) for incoming ones. GS03 or GS02 is chosen the same way below.
          TradingPartnerId = (_isOutgoingFile ? ISA_Array[8] : ISA_Array[6]).Trim();
          _objTradingPartner.EdiIdentification.ReceiverID = TradingPartnerId;
          _objTradingPartner.EdiIdentification.ReceiverIDQualifier = _isOutgoingFile ? ISA_Array[7] : ISA_Array[5];
          break;

        case "GS":
          GS_Array = new string[e.Elements.Count + 1];
          for (int i = 1; i <= e.Elements.Count; i++)
          {
            GS_Array[i] = e.Elements[i - 1].DataAsString;
          }
          if (GS_Array.Length > 2 && !_isOutgoingFile)
          {
            _objTradingPartner.EdiIdentification.ReceiverAppCode = GS_Array[2];
          }
          if (GS_Array.Length > 3 && _isOutgoingFile)
          {
            _objTradingPartner.EdiIdentification.ReceiverAppCode = GS_Array[3];
          }
          break;

        case "ST":
          ST_Array = new string[e.Elements.Count + 1];
          for (int i = 1; i <= e.Elements.Count; i++)
          {
            ST_Array[i] = e.Elements[i - 1].DataAsString;
          }
          // A 999 transaction set hands the parser to AckMaster, which reads the acknowledgment
          // contents.
          if (ST_Array[1] == "999")
          {
            AckInitialize();
          }
          break;

        case "BHT":
          BHT_Array = new string[e.Elements.Count + 1];
          for (int i = 1; i <= e.Elements.Count; i++)
          {
            BHT_Array[i] = e.Elements[i - 1].DataAsString;
          }
          break;

        case "NM1":
          Parse_NM1(e.Elements);
          break;
        case "PER":
          Parse_PER(e.Elements);
          break;
        case "TA1":
          Parse_TA1(e.Elements);
          break;
        case "IEA":
          _parser.Configuration.Stop = true;
          break;
        default:
          break;
      }
    }

    private void Parse_NM1(List<etElement> elements)
    {
      // The element list is zero-based, so elements[0] is NM101, elements[2] is NM103 (the name)
      // and elements[8] is NM109.
      if (elements[0].DataAsString != "41")
      {
        _parser.Configuration.Stop = true;
        return;
      }

      if (elements.Count > 2)
        _objTradingPartner.Name = elements[2].DataAsString;

      if (elements.Count > 8)
        _objTradingPartner.EdiIdentification.EDINo = elements[8].DataAsString;
    }

    /// <summary>
    /// PER02 sets the contact name. The loop walks the qualifier and number pairs from PER03 on and
    /// keeps the last number, so six elements give PER06.
    /// </summary>
    private void Parse_PER(List<etElement> elements)
    {
      if (elements.Count > 1 && !string.IsNullOrEmpty(elements[1].DataAsString.Trim()))
        _objTradingPartner.Contact.ContactName = elements[1].DataAsString;

      for (int indx = 2; indx < elements.Count - 1; indx += 2)
      {
        _objTradingPartner.Contact.Phone = elements[indx + 1].DataAsString;
      }
    }

    private void Parser_OnX12Error(object sender, X12ErrorEventArgs e)
    {
      _parser.Configuration.Stop = true;
      ParseErrorsFound = true;
      ErrorMessage = "Parser error: Segment " + e.Segment + "; Error code - " + e.ErrorCode;
    }

    /// <summary>
    /// Converts the TA1 date from YYMMDD to MM/DD/YY and an HHMM time such as "1305" to "13:05";
    /// shorter times pass through. It then writes the result to the send log for this file and
    /// marks it as a TA1 file.
    /// </summary>
    private void Parse_TA1(List<etElement> elements)
    {
      string elem1 = elements[0].DataAsString;
      string date = elements[1].DataAsString.Substring(2, 2) + "/" + elements[1].DataAsString.Substring(4, 2) + "/" +
                    elements[1].DataAsString.Substring(0, 2);
      string timeValue = elements[2].DataAsString;
      string time = timeValue.Length >= 4 ? timeValue.Substring(0, 2) + ":" + timeValue.Substring(2, 2) : timeValue;
      string elem4 = elements[3].DataAsString;
      string elem5 = "";
      if (elements.Count > 4)
      {
        elem5 = elements[4].DataAsString;
      }

      _sql.Update_SendLog_with_TA1(_fileName, elem1, date, time, elem4, elem5, out TaOrigFileType);
      IsTA1_File = true;
    }

    private void AckInitialize()
    {
      Is999File = true;
      ackMaster = new AckMaster();
      ackMaster.Read999(_parser, GS_Array, ST_Array);
    }

    /// <summary>
    /// Returns false when no 999 was seen during parsing; otherwise returns the result of the send
    /// log update.
    /// </summary>
    public bool AckFinish(SqlToArrayExchange _sql)
    {
      if (ackMaster == null)
        return false;

      return _sql.Update_SendLog_with_999(_fileName,
          ackMaster.ID, ackMaster.OriginalGroupCtrlNo, ackMaster.GroupCode, ackMaster.SetCodes);
    }
  }
}
