/*
 * Builds Ack999 objects from a 999 acknowledgment as an X12 parser reports it, one segment at a
 * time. Parser_OnSegmentReadArray sends each segment to a handler. ST starts a new Ack999 from the
 * group, set and interchange header arrays. AK1 and AK9 fill group-level fields, AK2 adds a
 * transaction set, IK3 adds a segment error to it, IK4 adds an element error to that segment, and
 * CTX attaches context to whichever of those two came last. IK5 sets the status of the set. On SE
 * the record gets its file name and RecordIsReady is raised, so listeners read Acknowledgment at
 * that point; the next ST replaces it with a new object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ediware;
using Ediware.ParserBase;
using HIPAAUtilities;
using System.Globalization;

namespace HIPAA999Master.Classes
  {
  internal class Handler999 : HIPAAUtilities.EDIProcessor
    {
    #region Private variables
    private Ack999 _ack;
    private AK2 _currentTS;
    private IK3 _currentSegment;
    private IK4 _currentElement;
    /// <summary>
    /// IK3_Handler and IK4_Handler set this, and CTX_Handler reads it to attach a CTX to the latest
    /// segment error or, otherwise, to the latest element error.
    /// </summary>
    private AckLoop _loop;

    #endregion

    #region Properties

    /// <summary>
    /// The currently constructed 999 ack.
    /// </summary>
    public Ack999 Acknowledgment
      {
      get { return _ack; }
      }

    /// <summary>
    /// Number of acknowledgments found in file.
    /// </summary>
    public int RecordsCount
      {
      get;
      private set;
      }

    #endregion

    #region Constructors
    public Handler999()
      : base("999", Log999.GetLog())
      {
      Initialize();
      }

    /// <summary>
    /// The header arrays must be assigned before StartTransactionSet, which reads GS_Array,
    /// ST_Array and ISA_Array, so an Ack999 already exists when AK1 arrives. Subscribing to the
    /// parser's segment event is what routes the file's segments to this handler.
    /// </summary>
    public Handler999(etX12Parser parser, string[] gsArray, string[] stArray)
      : base("999", Log999.GetLog())
      {
      GS_Array = gsArray;
      ST_Array = stArray;
      StartTransactionSet();
      this.parser = parser;
      ParserElementSeparator = (int)parser.Configuration.ElementSeparator;
      ParserSubElementSeparator = (int)parser.Configuration.SubElementSeparator;
      ParserRepetitionSeparator = Convert.ToChar(parser.Configuration.RepetitionSeparator);

      X12Version = GS_Array[(int)EDIAckEnum.GS_08_VersionIdentifierCode].ToUpper();
      parser.OnSegmentReadArray += Parser_OnSegmentReadArray;
      Initialize();
      }
    #endregion

    #region Excution and Initialization

    private void Initialize()
      {
      RecordsCount = 0;
      }

    /// <summary>
    /// Raised from WrapUpRecord once per completed transaction set, unless CheckLimits returns
    /// true; handlers read the finished record through Acknowledgment.
    /// </summary>
    public event EventHandler RecordIsReady;

    private void InvokeRecordIsReady(EventArgs e)
      {
      RecordIsReady?.Invoke(this, e);
      }

    #endregion

    #region Parser event function

    protected override void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e)
      {
      // Once Stop is set, the parser is told to stop as well and the current segment is ignored.
      if (Stop)
        {
        parser.Configuration.Stop = true;
        return;
        }
      string segmentName = e.Segment;

      // Handlers index element lists and header arrays directly. A segment shorter than expected
      // throws ArgumentOutOfRangeException for lists or IndexOutOfRangeException for arrays. That
      // exception is swallowed, so the segment is dropped with whatever it had already set, and
      // parsing goes on.
      try
        {
        // Segments with any other name are ignored.
        switch (segmentName)
          {
          //service segments
          case EDISegmentName.IEA:
          // Envelope segments need no handling here; their values come from the header arrays read
          // in StartTransactionSet.
          case EDISegmentName.ISA:
          case EDISegmentName.GE:
          case EDISegmentName.GS:
            break;
          // SE closes the transaction set, so the record is finished and announced.
          case EDISegmentName.SE:
            WrapUpRecord();
            break;
          case EDISegmentName.ST:
            StartTransactionSet();
            break;
          //other segments
          case EDISegmentName.AK1:
            AK1_Handler(e.Elements);
            break;
          case EDISegmentName.AK2:
            AK2_Handler(e.Elements);
            break;
          case EDISegmentName.IK3:
            IK3_Handler(e.Elements);
            break;
          case EDISegmentName.IK4:
            IK4_Handler(e.Elements);
            break;
          case EDISegmentName.CTX:
            CTX_Handler(e.Elements);
            break;
          case EDISegmentName.IK5:
            IK5_Handler(e.Elements);
            break;
          case EDISegmentName.AK9:
            AK9_Handler(e.Elements);
            break;
          }
        }
      catch (IndexOutOfRangeException) { }
      catch (ArgumentOutOfRangeException) { }
      }

    #endregion

    #region Segment handlers

    /// <summary>
    /// Replaces _ack with a new object, so a record already handed out through RecordIsReady is not
    /// changed by later segments. A date or time that fails to parse leaves SendTime at its default
    /// and InterchangeDate or InterchangeTime null.
    /// </summary>
    private void StartTransactionSet()
      {
      _ack = new Ack999 {SenderID = GS_Array[(int) EDIAckEnum.GS_02_ApplicationSenderCode]};
      // The OriginalFileType of the new record is taken from its first AK2.
      _alreadyHaveTsType = false;
      string dateString = StringFunc.DateFormat(GS_Array[(int) EDIAckEnum.GS_04_Date], "D8");
      string timeString = StringFunc.DateFormat(GS_Array[(int) EDIAckEnum.GS_05_Time], "TM");
      DateTime dt;

      // The date and time are joined with a space and parsed as one value in
      // StringFunc.EngCulture.
      if (DateTime.TryParse(dateString + " " + timeString,
                            StringFunc.EngCulture, 
                            DateTimeStyles.None, 
                            out dt))
        _ack.SendTime = dt;

      _ack.GroupControlNo = GS_Array[(int)EDIGSEnum.GS_06_GroupControlNumber];
      _ack.TransactionControlNo = ST_Array[(int)EDISEEnum.ST_02_ControlNumber];

      _ack.AuthInfoType = ISA_Array[(int) EDIAckEnum.ISA_01_AuthInfoType];
      _ack.AuthInfo = ISA_Array[(int) EDIAckEnum.ISA_02_AuthInfo];
      _ack.SecurityInfoType = ISA_Array[(int) EDIAckEnum.ISA_03_SecurityInfoType];
      _ack.SecurityInfo = ISA_Array[(int) EDIAckEnum.ISA_04_SecurityInfo];
      _ack.InterchangeReceiverIDType = ISA_Array[(int) EDIAckEnum.ISA_07_ReceiverIDType];
      _ack.InterchangeReceiverID = ISA_Array[(int) EDIAckEnum.ISA_08_ReceiverID];

      if (DateTime.TryParse(StringFunc.DateFormat(ISA_Array[(int) EDIAckEnum.ISA_09_Date], "D6"),
                            StringFunc.EngCulture,
                            DateTimeStyles.None,
                            out dt))
        _ack.InterchangeDate = dt;
      
      // The time must come out as exactly hours and minutes, such as "14:05"; any other shape
      // fails TryParseExact and InterchangeTime stays null. Only the time-of-day part of the
      // parsed value is kept.
      if (DateTime.TryParseExact(StringFunc.DateFormat(ISA_Array[(int)EDIAckEnum.ISA_10_Time], "TM"),
                            "HH:mm",
                            StringFunc.EngCulture,
                            DateTimeStyles.None,
                            out dt))
        _ack.InterchangeTime = dt.TimeOfDay;

      _ack.InterchangeControlNo = ISA_Array[(int) EDIAckEnum.ISA_13_ControlNumber];
      _ack.AckRequested = ISA_Array[(int) EDIAckEnum.ISA_14_AcknledgmentRequested];
      _ack.AppSenderCode = GS_Array[(int)EDIAckEnum.GS_02_ApplicationSenderCode];
      _ack.AppRecieverCode = GS_Array[(int)EDIAckEnum.GS_03_ApplicationReceiversCode];
      }

    /// <summary>
    /// Throws when no Ack999 has been started. With fewer than two elements the segment is ignored,
    /// and the version is read only when a third element exists.
    /// </summary>
    private void AK1_Handler(List<etElement> elements)
      {
      if (_ack == null)
        throw new ApplicationException("Program can't find ST segment in its place");

      int numberOfElements = elements.Count;
      if (numberOfElements < 2)
        return;
      _ack.FunctionalID = elements[(int) EDIAckEnum.AK1_01_FunctionalIdentifierCode].DataAsString;
      _ack.OriginalGroupControlNo = elements[(int) EDIAckEnum.AK1_02_GroupControlNumber].DataAsString;
      if (numberOfElements > 2)
        _ack.Version = elements[(int) EDIAckEnum.AK1_03_VersionIdentifierCode].DataAsString;
      }

    /// <summary>
    /// True once the current record's OriginalFileType has been set; StartTransactionSet clears it.
    /// </summary>
    private bool _alreadyHaveTsType;

    /// <summary>
    /// Creates the current transaction set and appends it to the record; the IK3 and IK5 segments
    /// that follow apply to it. With fewer than two elements nothing changes and the previous set
    /// stays current.
    /// </summary>
    private void AK2_Handler(List<etElement> elements)
      {
      if (elements.Count < 2)
        return;
      _currentTS =
        new AK2
          {
            OriginalTransactionID = elements[(int) EDIAckEnum.AK2_01_TransactionSetIdentifierCode].DataAsString,
            OriginalTransactionControlNo = elements[(int) EDIAckEnum.AK2_02_TransactionSetControlNumber].DataAsString
          };
      _ack.TS_List.Add(_currentTS);
      if (!_alreadyHaveTsType)
      {
        _ack.OriginalFileType = elements[(int) EDIAckEnum.AK2_01_TransactionSetIdentifierCode].DataAsString;
        _alreadyHaveTsType = true;
      }
      }

    /// <summary>
    /// Needs four elements; a non-numeric position leaves SegmentPosition at 0. The new segment
    /// becomes the target for the IK4 segments that follow, and _loop routes CTX segments to it.
    /// </summary>
    private void IK3_Handler(List<etElement> elements)
      {
      if (elements.Count < 4)
        return;
      _currentSegment = new IK3 {SegmentID = elements[(int) EDIAckEnum.IK3_01_SegmentIDCode].DataAsString};
      int segmentPosition;
      if (int.TryParse(elements[(int) EDIAckEnum.IK3_02_SegmentPositionInTransactionSet].DataAsString,
                       out segmentPosition))
        _currentSegment.SegmentPosition = segmentPosition;
      _currentSegment.LoopID = elements[(int) EDIAckEnum.IK3_03_LoopIdentifierCode].DataAsString;
      _currentSegment.ErrorCode = elements[(int) EDIAckEnum.IK3_04_SegmentSyntaxErrorCode].DataAsString;
      _currentTS.SegmentErrors.Add(_currentSegment);
      _loop = AckLoop.LoopIK3;
      }

    /// <summary>
    /// Needs three elements. IK4-01 is a composite split on the sub-element separator. With ':' as
    /// separator, "3:2:1" gives element 3, component 2 and repetition 1, while "3" alone leaves the
    /// other two at 0.
    /// </summary>
    private void IK4_Handler(List<etElement> elements)
      {
      int numberOfElements = elements.Count;
      if (numberOfElements < 3)
        return;
      string[] subElements = elements[(int) EDIAckEnum.IK4_01_PositionInSegment].DataAsString.Split(ChParserSubElementSeparator);
      if (subElements.Length < 1)
        return;

      _currentElement = new IK4();
      int i;
      if (int.TryParse(subElements[0], out i))
        _currentElement.ElementPosition = i;
      if (subElements.Length > 1 && int.TryParse(subElements[1], out i))
        _currentElement.ComponentDataElementPosition = i;
      if (subElements.Length > 2 && int.TryParse(subElements[2], out i))
        _currentElement.RepeatingDataElementPosition = i;

      _currentElement.ElementReferenceNumber = elements[(int) EDIAckEnum.IK4_02_ReferenceNumberInSegmentDefinition].DataAsString;
      _currentElement.ErrorCode = elements[(int)EDIAckEnum.IK4_03_DataElementSyntaxErrorCode].DataAsString;
      // The copy of the bad value is stored only when exactly four elements are present.
      if (numberOfElements == 4)
        _currentElement.CopyOfElement = elements[(int)EDIAckEnum.IK4_04_CopyOfBadDataElement].DataAsString;
      _currentSegment.ElementErrors.Add(_currentElement);
      // Marks this element as the latest error, so the CTX segments that follow attach to it
      // instead of to the segment.
      _loop = AckLoop.LoopIK4;
      }

    /// <summary>
    /// Only CTX-01 is read unconditionally. Later elements are read only when the element count
    /// reaches them, and composite parts that are absent stay null or 0. The component and
    /// repetition positions of CTX-05 are read only when its first part is a number.
    /// </summary>
    private void CTX_Handler(List<etElement> elements)
      {
      int numberOfElements = elements.Count;
      var newCTX = new CTX();
      string[] subElements = elements[(int)EDIAckEnum.CTX_01_ContextName].DataAsString.Split(ChParserSubElementSeparator);
      if (subElements.Length > 0)
        newCTX.ContextName = subElements[0];
      if (subElements.Length > 1)
        newCTX.ContextReference = subElements[1];
      if (numberOfElements > 1)
        newCTX.SegmentID = elements[(int)EDIAckEnum.CTX_02_SegmentIDCode].DataAsString;
      int i;
      if (numberOfElements > 2 && int.TryParse(elements[(int)EDIAckEnum.CTX_03_SegmentPositionInTransactionSet].DataAsString, out i))
        newCTX.SegmentPosition = i;
      if (numberOfElements > 3)
        newCTX.LoopID = elements[(int)EDIAckEnum.CTX_04_LoopIdentifierCode].DataAsString;
      if (numberOfElements > 4)
        {
        subElements = elements[(int)EDIAckEnum.CTX_05_FirstChoiceOfPositions].DataAsString.Split(ChParserSubElementSeparator);
        if (subElements.Length > 0 && int.TryParse(subElements[0], out i))
          {
          newCTX.ElementPosition = i;
          if (subElements.Length > 1 && int.TryParse(subElements[1], out i))
            newCTX.ComponentDataElementPosition = i;
          if (subElements.Length > 2 && int.TryParse(subElements[2], out i))
            newCTX.RepeatingDataElementPosition = i;
          }
        }
      if (numberOfElements > 5)
        {
        subElements = elements[(int)EDIAckEnum.CTX_06_FirstChoiceOfElementReference].DataAsString.Split(ChParserSubElementSeparator);
        if (subElements.Length > 0)
          {
          newCTX.ElementReference1 = subElements[0];
          if (subElements.Length > 1)
            newCTX.ElementReference2 = subElements[1];
          }
        }
      // A CTX goes to the segment error when IK3 was the last error segment, and otherwise to the
      // latest element error.
      if (_loop == AckLoop.LoopIK3)
        _currentSegment.ListCTX.Add(newCTX);
      else
        _currentElement.ListCTX.Add(newCTX);
      }

    /// <summary>
    /// Stores the set's status in upper case. Elements from index 1 on are syntax error codes, kept
    /// in order in a new list, so three elements give two codes. With one element, ErrorCodes keeps
    /// its earlier contents.
    /// </summary>
    private void IK5_Handler(List<etElement> elements)
      {
      int numberOfElements = elements.Count;
      if (numberOfElements == 0)
        return;
      _currentTS.AckCode = elements[(int)EDIAckEnum.IK5_01_ImplementationTransactionSetAcknowledgmentCode].DataAsString.ToUpper();
      if (numberOfElements > 1)
        {
        _currentTS.ErrorCodes = new List<string>(numberOfElements - 1);
        for (int i = 1; i < numberOfElements; ++i)
          _currentTS.ErrorCodes.Add(elements[i].DataAsString);
        }
      }

    /// <summary>
    /// Stores the group status in upper case along with the included, received and accepted set
    /// counts; a count that is missing or not numeric stays 0. Elements from index 4 on are the
    /// group's syntax error codes, so six elements give two codes; with four or fewer, the initial
    /// empty list is kept.
    /// </summary>
    private void AK9_Handler(List<etElement> elements)
      {
      int numberOfElements = elements.Count;
      if (numberOfElements == 0)
        return;
      _ack.AckCode = elements[(int)EDIAckEnum.AK9_01_FunctionalGroupAcknowledgmentCode].DataAsString.ToUpper();
      int i;
      if (numberOfElements > 1 && int.TryParse(elements[(int)EDIAckEnum.AK9_02_NumberOfTransactionSetIncluded].DataAsString, out i))
        _ack.IncludedTS = i;
      if (numberOfElements > 2 && int.TryParse(elements[(int)EDIAckEnum.AK9_03_NumberOfReceivedTransactionSets].DataAsString, out i))
        _ack.ReceivedTS = i;
      if (numberOfElements > 3 && int.TryParse(elements[(int)EDIAckEnum.AK9_04_NumberOfAcceptedTransactionSets].DataAsString, out i))
        _ack.AcceptedTS = i;
      if (numberOfElements > 4)
        {
        _ack.ErrorCodes = new List<string>();
        for (int j = 4; j < numberOfElements; ++j)
          _ack.ErrorCodes.Add(elements[j].DataAsString);
        }
      }

    #endregion

    #region Work with file

    /// <summary>
    /// Stamps the record with the file name without its folder. When CheckLimits returns true, the
    /// record is neither counted nor announced.
    /// </summary>
    private void WrapUpRecord()
      {
      //set file name to the transaction set
      var shortFileName = parser.Configuration.FileName;
      // For "C:\in\a.x12" the name becomes "a.x12". A separator at index 0 gives a start of 1, so
      // the name is kept as it is.
      var filenameStart = shortFileName.LastIndexOfAny(new[] { '\\', System.IO.Path.DirectorySeparatorChar }) + 1;
      if (filenameStart > 1 && filenameStart < shortFileName.Length)
        shortFileName = shortFileName.Substring(filenameStart);
      _ack.FileName = shortFileName;

      //check if sufficient amount of records is loaded
      if (CheckLimits(RecordsCount))
        return;

      //notify the record is ready to future additional actions
      RecordsCount++;
      InvokeRecordIsReady(EventArgs.Empty);
      }

    #endregion
    }
  }
