/*
 * Builds outbound acknowledgment files for a trading partner. It writes the acknowledgment text to
 * the partner's outbox and can split a leading TA1 interchange into its own file. It then rewrites
 * the envelope with fresh control numbers and swapped GS sender and receiver codes before sending.
 * The control number lives in InterChangeID, which the constructor sets and SetInterchangeID
 * regenerates during SplitFile and the ISA rework, so a name built from an earlier number can go
 * stale and the acknowledgment is renamed afterwards. WorkOverAck, Rework_ISA and Rework_GS share
 * ISA_segment, GS_segment and GroupCounter, so ISA must be reworked before the GS groups that
 * follow it. CreateTA1 is a separate path that saves, patches and sends only a TA1.
 */
using Ediware;
using System;
using System.Collections.Generic;
using System.IO;
using EDI_Exchange.Classes.FileNames;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;
using Edidev.FrameworkEDI;

namespace EDI_Exchange.Classes
{
  class AckCreator
  {
    /// <summary>
    /// Full path of the acknowledgment written by the last call; it changes again if the file is
    /// renamed after the envelope rework.
    /// </summary>
    public string _ackFile;
    string AckFile;
    string[] Segments;
    string[] Elements;
    string ISA_segment;
    string GS_segment;
    string InterChangeID;
    /// <summary>
    /// Last value issued by SetInterchangeID on this instance, compared so the same control number
    /// is not issued twice within one second.
    /// </summary>
    string LastInterChangeID;
    string LastSegment;
    /// <summary>
    /// Counts GS groups rebuilt since the last ISA; it indexes listGS_02 and listGS_03 and becomes
    /// IEA01.
    /// </summary>
    int GroupCounter;
    /// <summary>
    /// Path of the TA1 split off during the current call, or null when none was written.
    /// </summary>
    string TA1File;


    public AckCreator()
    {
      SetInterchangeID();
    }


    /// <summary>
    /// Returns false when no outbox folder is available or the acknowledgment text is empty or
    /// under 106 characters. Otherwise it returns true, even when the write failed, after reporting
    /// the outcome through AddToMessage. listGS_02 and listGS_03 need an entry for every GS group
    /// that WorkOverAck rebuilds.
    /// </summary>
    public bool CreateImplementationAcknowledgement(TradingPartnerUtility tradingPartner, CompanySetup CompanyItem, List<string> listGS_02, List<string> listGS_03, string FileName, string VersionID, string _fileName, Action<string> AddToMessage, ediAcknowledgment _oAck, ediAcknowledgment _oTA1, string _AERRVersion, bool sendAck = true)
    {

      if (!GetOutboxDir(tradingPartner, _AERRVersion, out var pstrOutFolder))
      {
        return false;
      }

      // An empty scheme or "Cus" uses custom naming. When that yields nothing, the fallback is
      // FileID-version-FOR-source name without its last extension: FileID "C1", version "999" and
      // "claims.txt" give "C1-999-FOR-claims" before the folder and extension are added.
      if (string.IsNullOrEmpty(tradingPartner.Folders.FilenamingScheme) || tradingPartner.Folders.FilenamingScheme == "Cus")
      {
        _ackFile = CustomFileNaming.GetDefaultNameFor(tradingPartner, CompanyItem, "999", DateTime.Now,
          VersionID.Contains("4010") ? "4010" : "5010", "", InterChangeID, FileName, _AERRVersion);

        if (string.IsNullOrEmpty(_ackFile))
        {
          _ackFile = (CompanyItem != null && !string.IsNullOrEmpty(CompanyItem.FileID))
            ? CompanyItem.FileID + "-" + _AERRVersion + "-FOR-"
            : _AERRVersion + "-FOR-";
          _ackFile += FileName;
          var dotPos = _ackFile.LastIndexOf(".");
          if (dotPos > 0)
            _ackFile = _ackFile.Substring(0, dotPos);
        }

        _ackFile = pstrOutFolder + "\\" + _ackFile + "." + CustomFileNaming.GetFileExtension(tradingPartner, "999");
      }
      else
      {
        // Other schemes take the whole name from FileNaming, with the frequency read from the
        // seventh underscore-separated part of the source name.
        _ackFile = FileNames.FileNaming.NameFile(CompanyItem, tradingPartner, _AERRVersion, _fileName, "", InterChangeID, GetFrequency(_fileName));
        _ackFile = pstrOutFolder + "\\" + _ackFile;
      }




      string oAckText = _oAck.GetEdiString();
      // Text shorter than one complete fixed-width ISA segment of 106 characters is reported as
      // not created.
      if (string.IsNullOrEmpty(oAckText) || oAckText.Length < 106)
      {
        AddToMessage("\t" + _AERRVersion + " file was not Created!");
        return false;
      }
      else
      {
        if (_oAck != null)
        {
          // Patches ISA01–ISA04 from the partner settings before anything is written; this touches
          // only the first ISA in the text.
          oAckText = Replace_ISA1_04_in_EDI(tradingPartner, oAckText);
        }

        int createResult = 1;
        try
        {
          // A failed write is only recorded in createResult, and the later steps that read the
          // file back are skipped.
          File.WriteAllText(_ackFile, oAckText);
        }
        catch
        {
          createResult = 0;
        }

        // SplitFile runs only when the write succeeded, and it reads the file back from disk.
        TA1File = null;
        if (createResult == 1 && _oTA1.EnableInterchangeAcknowledgment)
        {
          SplitFile(_ackFile, CompanyItem, tradingPartner, AddToMessage, _fileName, VersionID);
        }

        if (createResult == 1)
        {
          // Keeps the control number that went into the file name, because WorkOverAck issues a
          // new one through Rework_ISA. When they differ, the old number is replaced in the path,
          // so "...-045130512.x12" would become "...-045130513.x12".
          string OldInterChangeID = InterChangeID ?? "         ";
          WorkOverAck(_ackFile, tradingPartner, listGS_02, listGS_03);
          if (OldInterChangeID != InterChangeID)
          {
            if (_ackFile.Contains(OldInterChangeID))
            {
              string renamedAckFile = _ackFile.Replace(OldInterChangeID, InterChangeID);
              File.Move(_ackFile, renamedAckFile);
              _ackFile = renamedAckFile;
            }
          }
        }

        if (createResult == 1)
        {
          AddToMessage("\t" + _AERRVersion + " file Created: " + _ackFile);
        }
        else
        {
          AddToMessage("\t" + _AERRVersion + " file was NOT Created: " + _ackFile);
        }

        // Sending follows whenever sendAck is true, even after a failed write. The TA1 goes out
        // only if SplitFile produced one in this call.
        if (sendAck)
        {
          SendFile.Send_File(tradingPartner, _ackFile, "997/999");

          if (_oTA1.EnableInterchangeAcknowledgment && TA1File != null)
          {
            SendFile.Send_File(tradingPartner, TA1File, "TA1");
          }
        }

        return true;
      }

    }

    /// <summary>
    /// Overwrites fixed-width ISA fields in place: offsets 4–5 and 7–16 hold ISA01 and ISA02, and
    /// offsets 18–19 and 21–30 hold ISA03 and ISA04. Each pair is replaced only when its qualifier
    /// is not "00", and then the qualifier must have two characters and the ID at least ten.
    /// </summary>
    private static string Replace_ISA1_04_in_EDI(TradingPartnerUtility tradingPartner, string oAckText)
    {
      char[] oAckChars = oAckText.ToCharArray();

      var (senderQualifier, senderId, receiverQualifier,
        receiverId) = EDIEnvelopeCreator.GetISA01_04FromTradingPartner(tradingPartner);

      if (senderQualifier != "00")
      {
        oAckChars[4] = senderQualifier[0];
        oAckChars[5] = senderQualifier[1];
        for (int idx = 0; idx < 10; idx++)
        {
          oAckChars[7 + idx] = senderId[idx];
        }
      }

      if (receiverQualifier != "00")
      {
        oAckChars[18] = receiverQualifier[0];
        oAckChars[19] = receiverQualifier[1];
        for (int idx = 0; idx < 10; idx++)
        {
          oAckChars[21 + idx] = receiverId[idx];
        }
      }

      oAckText = new string(oAckChars);
      return oAckText;
    }

    /// <summary>
    /// Handles output that holds a TA1 interchange followed by the acknowledgment interchange.
    /// Everything before the last "ISA*00" becomes the TA1 file and the rest is written back as the
    /// acknowledgment. Nothing happens unless that ISA starts past offset 100.
    /// </summary>
    private void SplitFile(string AckFilename, CompanySetup CompanyItem, TradingPartnerUtility tradingPartner,
      Action<string> AddToMessage, string fileName, string VersionID)
    {
      string ta1 = File.ReadAllText(AckFilename);
      int indexOfLast997ISA = ta1.LastIndexOf("ISA*00", StringComparison.Ordinal);
      if (indexOfLast997ISA > 100 && indexOfLast997ISA < ta1.Length)
      {
        string theTA1 = ta1.Substring(0, indexOfLast997ISA);

        // A fresh control number replaces "000000001" in the TA1's ISA13 at offset 90, and in the
        // IEA02 that ends one character before the end of the text.
        SetInterchangeID();
        int last = theTA1.Length;
        string first9 = theTA1.Substring(90, 9);
        string last9 = theTA1.Substring(last - 10, 9);
        if (first9 == "000000001")
        {
          theTA1 = theTA1.Remove(90, 9).Insert(90, InterChangeID);
        }
        if (last9 == "000000001")
        {
          theTA1 = theTA1.Remove(last - 10, 9).Insert(last - 10, InterChangeID);
        }

        if (GetOutboxDir(tradingPartner, "TA1", out var pstrOutFolder))
        {
          string TA1FileName = GetTA1FileName(tradingPartner, CompanyItem, pstrOutFolder, VersionID, fileName);
          if (CompanyItem != null)
          {
            // The text before the first "TA1" is the ISA segment, split on the element separator
            // at index 3. ISA05 and ISA06 come from the company, with "ZZ" as the default
            // qualifier and the ID padded to 15, and the rejoined segment replaces the original.
            string isa = theTA1.Split(new string[] { "TA1" }, StringSplitOptions.RemoveEmptyEntries)[0];
            char seperator = theTA1[3];
            string[] isaSegments = isa.Split(seperator);

            isaSegments[5] = string.IsNullOrEmpty(CompanyItem.SenderIDQualifier) ? "ZZ" : CompanyItem.SenderIDQualifier;
            isaSegments[6] = CompanyItem.SenderID.PadRight(15);

            string isaSegment = String.Join(seperator.ToString(), isaSegments);

            File.WriteAllText(TA1FileName, theTA1.Replace(isa, isaSegment));
          }
          else
          {
            File.WriteAllText(TA1FileName, theTA1);
          }

          AddToMessage("\tTA1 file created as per ISA_14: " + TA1FileName);
          TA1File = TA1FileName;
        }

        // The acknowledgment keeps only the last interchange. Its ISA is now at the start of the
        // text, so ISA01–ISA04 are patched again because the earlier patch landed on the TA1's
        // ISA.
        ta1 = ta1.Substring(indexOfLast997ISA);
        ta1 = Replace_ISA1_04_in_EDI(tradingPartner, ta1);
        File.WriteAllText(AckFilename, ta1);
      }
    }

    /// <summary>
    /// Returns the seventh underscore-separated part, so "a_b_c_d_e_f_W" gives "W", or an empty
    /// string when there are fewer than seven parts.
    /// </summary>
    private static string GetFrequency(string _fileName)
    {
      var fileName = _fileName.Split('_');
      if (fileName.Length < 7) return "";
      return fileName[6];
    }

    /// <summary>
    /// Builds a nine-digit control number from day of year and HHmmss, zero-padded, so day 45 at
    /// 13:05:12 gives "045130512". A repeat of the previous value is bumped: the seconds go up by
    /// one, or at 59 the first seven digits go up and the seconds become "00", turning "045130559"
    /// into "045130600".
    /// </summary>
    private void SetInterchangeID()
    {

      InterChangeID = DateTime.Now.DayOfYear.ToString() + DateTime.Now.ToString("HHmmss", StringFunc.EngCulture);
      InterChangeID = InterChangeID.PadLeft(9, '0');
      if (InterChangeID == LastInterChangeID)
      {
        if (Convert.ToInt16(InterChangeID.Substring(7, 2)) < 59)
          InterChangeID = Convert.ToString(Convert.ToInt32(InterChangeID) + 1);
        else
        {
          InterChangeID = Convert.ToString(Convert.ToInt32(InterChangeID.Substring(0, 7)) + 1) + "00";
        }
        InterChangeID = InterChangeID.PadLeft(9, '0');
      }
      LastInterChangeID = InterChangeID;
    }

    /// <summary>
    /// Rebuilds the file segment by segment, splitting on "~" and "*". ISA and GS get the current
    /// control number, GE and IEA are rewritten to match, a short ST gets an implementation
    /// reference, and blank pieces are dropped. Any exception is logged and returns false without
    /// rewriting the file.
    /// </summary>
    private bool WorkOverAck(string AckFilename, TradingPartnerUtility tradingPartner, List<string> listGS_02, List<string> listGS_03)
    {
      try
      {
        AckFile = File.ReadAllText(AckFilename);

        // Zero here makes the first Rework_ISA call SetInterchangeID instead of incrementing the
        // number.
        GroupCounter = 0;

        Segments = AckFile.Split(Convert.ToChar("~"));

        string NewFile = "";
        for (int Segment = 0; Segment <= Segments.Length - 1; Segment++)
        {
          Elements = Segments[Segment].Trim(new char[] { '\r', '\n' }).Split(Convert.ToChar("*"));
          switch (Elements[0])
          {
            case "ISA":
              // Only the first segment's ISA text is captured; a later ISA is rebuilt from the
              // current ISA_segment.
              if (Segment == 0)
              {
                ISA_segment = Segments[Segment];
              }

              Replace_ISA1_04_in_EDI(tradingPartner, ISA_segment);

              Rework_ISA();
              NewFile = NewFile + ISA_segment + "~";
              break;
            case "GS":
              if (Segment == 1)
              {
                GS_segment = Segments[Segment];
              }

              Rework_GS(listGS_02, listGS_03);
              NewFile = NewFile + GS_segment + "~";
              break;
            case "ST":
              // For HIX partners, an ST that follows an SE closes the current group and
              // interchange and opens a new ISA and GS, so each transaction set gets its own
              // envelope. Rework_ISA then adds one to the control number because GroupCounter is
              // no longer zero.
              if (tradingPartner.Type == "HIX" && LastSegment == "SE")
              {
                NewFile = NewFile + "GE*1*" + InterChangeID?.TrimStart(new[] { '0' }) + "~";
                NewFile = NewFile + "IEA*1*" + InterChangeID + "~";

                Rework_ISA();
                NewFile = NewFile + ISA_segment + "~";

                Rework_GS(listGS_02, listGS_03);
                NewFile = NewFile + GS_segment + "~";
              }

              // Elements includes the segment ID, so fewer than four means ST03 is absent, and
              // "005010X231A1" is appended as ST03.
              if (Elements.Length < 4)
              {
                NewFile = NewFile + Segments[Segment] + "*005010X231A1~";
              }
              else
              {
                NewFile = NewFile + Segments[Segment] + "~";
              }

              break;
            case "AK2":
              NewFile = NewFile + Segments[Segment] + "~";
              break;
            case "GE":
              if (tradingPartner.Type == "HIX")
              {
                NewFile = NewFile + "GE*1*" + InterChangeID?.TrimStart(new[] { '0' }) + "~";
              }
              else
              {
                // A non-HIX GE keeps everything up to its last "*" and ends with the control
                // number without leading zeros, matching GS06.
                NewFile = NewFile + Segments[Segment].Substring(0, Segments[Segment].LastIndexOf('*') + 1) + InterChangeID?.TrimStart(new[] { '0' }) + "~";
              }
              break;
            case "IEA":
              // A line break before IEA is kept. IEA01 is the number of GS groups rebuilt since
              // the last ISA.
              if (Segments[Segment].StartsWith("\r\n"))
              {
                NewFile += "\r\n";
              }
              NewFile = NewFile + "IEA*" + GroupCounter.ToString() + "*" + InterChangeID + "~";
              break;
            default:
              if (!string.IsNullOrEmpty(Segments[Segment].Trim()))
              {
                NewFile = NewFile + Segments[Segment] + "~";
              }
              break;
          }
          LastSegment = Elements[0];
        }
        File.WriteAllText(AckFilename, NewFile);
        return true;
      }
      catch (Exception ex)
      {
        LogExchange.Instance.ErrorMessage(ex.Message);
        return false;
      }
    } // End WorkOverAck


    /// <summary>
    /// Issues a new control number for the first ISA, or the previous one plus one for later ISAs.
    /// It writes that number into ISA13 and resets GroupCounter for the groups that follow.
    /// </summary>
    private void Rework_ISA()
    {

      string[] ISA_Elements = ISA_segment.Split(Convert.ToChar("*"));

      ISA_segment = "";
      if (GroupCounter == 0)
      {
        SetInterchangeID();
      }
      else
      {
        InterChangeID = (Convert.ToInt32(InterChangeID) + 1).ToString().PadLeft(9, '0');
      }

      GroupCounter = 0;
      ISA_Elements[13] = InterChangeID;
      for (int ISAElement = 0; ISAElement <= ISA_Elements.Length - 1; ISAElement++)
      {
        ISA_segment = ISA_segment + ISA_Elements[ISAElement] + "*";
      }
      ISA_segment = ISA_segment.TrimEnd(Convert.ToChar("*"));
    }


    /// <summary>
    /// Writes the control number without leading zeros into GS06. GS02 is taken from listGS_03 and
    /// GS03 from listGS_02 at the current group index, then GroupCounter advances.
    /// </summary>
    private void Rework_GS(List<string> listGS_02, List<string> listGS_03)
    {
      string[] GS_Elements = GS_segment.Split(Convert.ToChar("*"));
      GS_segment = "";
      GS_Elements[6] = InterChangeID?.TrimStart(new[] { '0' });

      for (int GSElement = 0; GSElement <= GS_Elements.Length - 1; GSElement++)
      {
        if (GSElement == 2) // GS02 can be replaced by sendersCode (2 - due to this loop start from 0
        {
          GS_segment = GS_segment + listGS_03[GroupCounter] + "*";
        }
        else if (GSElement == 3) // GS03 can be replaced by receiversCode (3 - due to this loop start from 0
        {
          GS_segment = GS_segment + listGS_02[GroupCounter] + "*";
        }
        else
        {
          GS_segment = GS_segment + GS_Elements[GSElement] + "*";
        }
      }

      GS_segment = GS_segment.TrimEnd(Convert.ToChar("*"));
      GroupCounter += 1;
    }

    /// <summary>
    /// Saves the TA1 through the acknowledgment component, then reopens the file to patch
    /// ISA01–ISA04 and any "000000001" ISA13, and sends it. Returns an empty string when no outbox
    /// exists, otherwise a message for the caller.
    /// </summary>
    public string CreateTA1(TradingPartnerUtility tradingPartner, CompanySetup CompanyItem, string VersionID, string _fileName, ediAcknowledgment _oTA1)
    {
      if (!GetOutboxDir(tradingPartner, "TA1", out var pstrOutFolder))
      {
        return "";
      }

      string TA1FileName = GetTA1FileName(tradingPartner, CompanyItem, pstrOutFolder, VersionID, _fileName);

      ediDataSegment da = _oTA1.GetFirstTA1DataSegment();

      // The company's sender qualifier and ID go into I05 and I06 only when the company has a
      // name.
      if (CompanyItem != null && !String.IsNullOrEmpty(CompanyItem.Name))
      {
        da.set_DataElementValue("I05", CompanyItem.SenderIDQualifier);
        da.set_DataElementValue("I06", CompanyItem.SenderID);
      }

      int createResult = _oTA1.Save(TA1FileName);
      if (createResult == 0)
      {
        return "\tTA1 file " + TA1FileName + " was not created!";
      }


      string ta1 = File.ReadAllText(TA1FileName);
      ta1 = Replace_ISA1_04_in_EDI(tradingPartner, ta1);
      if (ta1.Length >= 99 && ta1.Substring(90, 9) == "000000001")
        ta1 = ta1.Remove(90, 9).Insert(90, InterChangeID);
      File.WriteAllText(TA1FileName, ta1);


      SendFile.Send_File(tradingPartner, TA1FileName, "TA1");
      return "\tTA1 file created as per ISA_14: " + TA1FileName;
    }

    /// <summary>
    /// Builds the TA1 path with the same scheme choice as the acknowledgment; custom naming falls
    /// back to "TA1_" plus the source name.
    /// </summary>
    private string GetTA1FileName(TradingPartnerUtility tradingPartner, CompanySetup CompanyItem, string pstrOutFolder, string VersionID, string _fileName)
    {
      string TA1FileName;
      if (string.IsNullOrEmpty(tradingPartner.Folders.FilenamingScheme) || tradingPartner.Folders.FilenamingScheme == "Cus")
      {
        string name = CustomFileNaming.GetDefaultNameFor(tradingPartner, CompanyItem, "TA1", DateTime.Now,
          VersionID.Contains("4010") ? "4010" : "5010", "", InterChangeID, _fileName, "");
        if (string.IsNullOrEmpty(name))
          name = "TA1_" + _fileName;

        TA1FileName = pstrOutFolder + "\\" + name + "." + CustomFileNaming.GetFileExtension(tradingPartner, "TA1");
      }
      else
      {
        TA1FileName = pstrOutFolder + "\\" + FileNames.FileNaming.NameFile(CompanyItem, tradingPartner, "TA1", _fileName, "", InterChangeID, GetFrequency(_fileName));
      }

      return TA1FileName;
    }
    /// <summary>
    /// Resolves the outbox subfolder for the partner's receiver ID and creates it when missing. A
    /// failed lookup returns false, and a failed creation is also logged.
    /// </summary>
    private static bool GetOutboxDir(TradingPartnerUtility tradingPartner, string folderName, out string pstrOutFolder)
    {
      if (!DefaultOutbox.GetOutboxDir("", folderName, tradingPartner.EdiIdentification.ReceiverID, tradingPartner, out pstrOutFolder))
      {
        return false;
      }

      if (!System.IO.Directory.Exists(pstrOutFolder))
      {
        try
        {
          System.IO.Directory.CreateDirectory(pstrOutFolder);
        }
        catch
        {
          LogExchange.Instance.ErrorMessage("Can't create folder " + pstrOutFolder);
          return false;
        }
      }

      return true;
    }
  }
}
