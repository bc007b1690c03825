/*
 * Wraps the etX12Parser as a base class that reads a HIPAA X12 file or string, checks its envelope
 * and hands each segment to a derived class. The constructors create the header arrays and then
 * the parser, and subscribe handlers to its events. While parsing, the header handlers copy ISA,
 * GS, ST, SE and GE elements into the protected arrays. The ST01 handler checks the transaction
 * type and the GS08 version and picks up the separators. Parsing stops at the first segment after
 * an IEA, or when CheckLimits sees the claim limit reached. Parse or ParseString runs the parser
 * and then raises FinishParsing.
 */
using System;
using System.Collections.Generic;
using Ediware;
using Microsoft.Win32;

namespace HIPAAUtilities
{
    /// <summary>                         
    /// This class encapsulates the functionality of the ediware EDI parser.
    /// Use it to automate your ediware driven EDI applications
    /// </summary>
    public abstract class EDIProcessor : IDisposable
    {
        /// <summary>
        /// Created in InitializeParser and set to null by Dispose, so members that use it must not
        /// be called after disposal.
        /// </summary>
        protected etX12Parser parser;

        /// <summary>
        /// The content of the ISA segment in the current EDI document. Only valid for certain events.
        /// </summary>
        protected string[] ISA_Array;

        /// <summary>
        /// The content of the GS segment in the current EDI document. Only valid for certain events.
        /// </summary>
        protected string[] GS_Array;

        /// <summary>
        /// The content of the GE segment in the current EDI document. Only valid for certain events.
        /// </summary>
        protected string[] GE_Array;

        /// <summary>
        /// The content of the ST segment in the current EDI document. Only valid for certain events.
        /// </summary>
        protected string[] ST_Array;

        /// <summary>
        /// The content of the SE segment in the current EDI document. Only valid for certain events.
        /// </summary>
        protected string[] SE_Array;

        /// <summary>
        /// Expected ST01 value given to the constructor; when empty, any HIPAA transaction type is
        /// accepted.
        /// </summary>
        private string _indicatedTransactionType = "";
        /// <summary>
        /// Last ST01 value read; it is checked against the supported list and against the expected
        /// type.
        /// </summary>
        private string _transactionType = "";
        /// <summary>
        /// Holds the trimmed ISA06 element, the interchange sender ID, captured in
        /// Parser_OnInterchangeHeadRead.
        /// </summary>
        private string _traidingPartnerID = "";

        /// <summary>
        /// 42 is the ASCII code of '*' and 58 that of ':', so these defaults match the char fields
        /// below; the property setters keep each pair in step.
        /// </summary>
        private int _parserElementSeparator = 42;

        private int _parserSubElementSeparator = 58;

        protected char ChParserElementSeparator = '*';

        protected char ChParserSubElementSeparator = ':';
        
        /// <summary>
        /// Logging object
        /// </summary>
        protected readonly LogUtil log;

        /// <summary>
        /// Filled from GS08, upper-cased, each time an ST01 element is read; it stays empty until
        /// then.
        /// </summary>
        protected string X12Version = "";

        public string EdiVersion => X12Version;

        /// <summary>
        /// Input parameter that indicates the maximum number of claims to be processed from one file
        /// </summary>
        public int MaxClaimsQuantity { get; set; }

        /// <summary>
        /// The constructor prepares the Ediware parser. The actual parsing starts when the Parse function is called
        /// </summary>
        /// <param name="someLog"></param>
        protected EDIProcessor(LogUtil someLog)
        {
            log = someLog;
            // An empty expected type turns off the transaction-type match in
            // Parser_OnTransactionHeadRead.
            InitializeComponents("");
            InitializeParser();
            NeedSearch = false;
        }

        protected EDIProcessor(string iType, LogUtil someLog)
        {
            log = someLog;
            // A non-empty iType makes parsing throw when a file's ST01 differs from it.
            InitializeComponents(iType);
            InitializeParser();
        }

        public Dictionary<string, string> SearchOptions = new Dictionary<string, string>();

        public bool NeedSearch = false;

        /// <summary>
        /// The ascii value of the element separator character
        /// It is imperitive to set this property before you start the Parse Method.
        /// 
        /// </summary>
        /// <see cref="ParserSubElementSeparator"/>

        public int ParserElementSeparator
        {
            get => _parserElementSeparator;
            set
            {
                _parserElementSeparator = value;
                // Convert.ToChar throws OverflowException for values outside 0 to 65535, and then
                // the char field keeps its old value while the int field already holds the new
                // one.
                ChParserElementSeparator = Convert.ToChar(_parserElementSeparator);
            }
        }

        /// <summary>
        /// The ascii value of the subelement separator character
        /// It is imperitive to set this property before you start the Parse Method.
        /// </summary>
        public int ParserSubElementSeparator
        {
            get => _parserSubElementSeparator;
            set
            {
                _parserSubElementSeparator = value;
                ChParserSubElementSeparator = Convert.ToChar(_parserSubElementSeparator);
            }
        }

        /// <summary>
        /// Refreshed from the parser configuration on every ISA element, so it is valid once the
        /// ISA header has been read.
        /// </summary>
        public char ParserRepetitionSeparator { get; protected set; }
        
        public string[] IsaArray => ISA_Array;

        public string[] GsArray => GS_Array;

        public string TraidingPartnerID => _traidingPartnerID;

        public string FileType => _indicatedTransactionType;

        public string[] StArray => ST_Array;

        public string[] SeArray => SE_Array;

        public string[] GeArray => GE_Array;

        /// <summary>
        /// Cleared at the start of Parse and ParseString; set when a segment arrives after an IEA.
        /// </summary>
        private bool stop;

        /// <summary>
        /// Set by the IEA handler; the next segment that is not an IEA then halts the parser, so
        /// only the first interchange of a file is processed.
        /// </summary>
        private bool _ieaAlreadyWas;

        public bool Stop
        {
            get => stop;

            set => stop = value;
        }

        /// <summary>
        /// Returns 0 before the parser exists and after Dispose.
        /// </summary>
        public int PercentDone => parser == null ? 0 : parser.PercentDone;

        public event EventHandler FinishParsing;

        protected virtual void OnFinishParsing(EventArgs e)
        {
            FinishParsing?.Invoke(this, e);
        }

        public event EventHandler MaxClaimQuantityExceeded;

        protected virtual void OnMaxClaimQuantityExceeded(EventArgs e)
        {
            MaxClaimQuantityExceeded?.Invoke(this, e);
        }

        /// <summary>
        /// Array sizes follow the highest element ID each handler stores: ISA IDs 0 to 16, GS 0 to
        /// 8, ST 0 to 3, SE and GE 0 to 2. Calling it again replaces the arrays and drops the
        /// captured values.
        /// </summary>
        protected void InitializeComponents(string iType = "")
        {
            ISA_Array = new string[17];
            GS_Array = new string[9];
            GE_Array = new string[3];
            ST_Array = new string[4];
            SE_Array = new string[3];
            _indicatedTransactionType = iType;
        }

        /// <summary>
        /// The event handlers write into the arrays, so InitializeComponents must run first, as
        /// both constructors do.
        /// </summary>
        protected void InitializeParser()
        {
            parser = new etX12Parser();
            var aName = AppDomain.CurrentDomain.FriendlyName;
            // The four parser tolerances are read from the registry only when the host process has
            // this executable name; otherwise the parser keeps its own defaults.
            if (AppDomain.CurrentDomain.FriendlyName == "HIPAAClaimMaster.exe")
            {
                var regUtil = RegistryUtil.GetAltRegistryWrapper("HIPAA Claim Master");
                parser.Configuration.AllowIllegalF = regUtil.BooleanValueWithDefaultFalse("AllowIllegalF");
                parser.Configuration.AllowIllegalN = regUtil.BooleanValueWithDefaultFalse("AllowIllegalN");
                parser.Configuration.AllowIllegalR = regUtil.BooleanValueWithDefaultFalse("AllowIllegalR");
                parser.Configuration.AllowIllegalT = regUtil.BooleanValueWithDefaultFalse("AllowIllegalT");
            }

            ErrorsInFile = false;
            _ieaAlreadyWas = false;
            // Handlers run in subscription order, so the trimming handler runs before the derived
            // class's Parser_OnSegmentReadArray, which always sees segments without trailing blank
            // elements.
            parser.OnSegmentReadArray += Parser_OnSegmentReadArrayEDI;
            parser.OnSegmentReadArray += Parser_OnSegmentReadArray;

            parser.OnInterchangeHeadRead += Parser_OnInterchangeHeadRead;
            parser.OnInterchangeTailRead += Parser_OnInterchangeTailRead;
            parser.OnGroupHeadRead += Parser_OnGroupHeadRead;
            parser.OnGroupTailRead += Parser_OnGroupTailRead;
            parser.OnTransactionHeadRead += Parser_OnTransactionHeadRead;
            parser.OnTransactionTailRead += Parser_OnTransactionTailRead;
            parser.OnX12Error += Parser_OnX12Error;
        }

        /// <summary>
        /// Returns true and halts the parser once the limit is reached; with MaxClaimsQuantity 100,
        /// lastRecord 99 returns false and lastRecord 100 stops parsing and raises
        /// MaxClaimQuantityExceeded. A limit of 0 or less disables the check.
        /// </summary>
        protected bool CheckLimits(int lastRecord)
        {
            if (MaxClaimsQuantity > 0 && lastRecord >= MaxClaimsQuantity)
            {
                parser.Configuration.Stop = true;
                OnMaxClaimQuantityExceeded(EventArgs.Empty);
                return true;
            }

            return false;
        }

        protected abstract void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e);
        
        private void Parser_OnSegmentReadArrayEDI(object sender, SegmentReadArrayEventArgs e)
        {
            // A segment other than IEA after an IEA means a second interchange has started, so
            // parsing stops and the flag is cleared.
            if (_ieaAlreadyWas && e.Segment != "IEA")
            {
                stop = true;
                parser.Configuration.Stop = true;
                _ieaAlreadyWas = false;
                return;
            }
            
            // Trims trailing empty elements from the end only: elements A, "", B, "", "" become A,
            // "", B, and the blank between A and B stays.
            for (var index = e.Elements.Count - 1; index >= 0; index--)
            {
                if (e.Elements[index].Data.Length != 0) break; //last element was not blank, no more searching.
                else e.Elements.RemoveAt(index);
            }
        }

        private void Parser_OnInterchangeHeadRead(object sender, InterchangeHeadReadEventArgs e)
        {
            // ISA_Array has 17 slots, so element IDs up to 16 fit; a larger ID throws before the
            // write.
            if (e.ElementId > 16) throw new ApplicationException("ISA Segment contains more than 16 elements");
            ISA_Array[e.ElementId] = e.Element;
            if (e.ElementId == 6) _traidingPartnerID = ISA_Array[e.ElementId].Trim();
            // Converts the parser's configured repetition separator, given as a character code,
            // into a char.
            ParserRepetitionSeparator = Convert.ToChar(parser.Configuration.RepetitionSeparator);
        }

        private void Parser_OnInterchangeTailRead(object sender, InterchangeTailReadEventArgs e)
        {
            _ieaAlreadyWas = true;
        }

        private void Parser_OnGroupHeadRead(object sender, GroupHeadReadEventArgs e)
        {
            // Element IDs above 8 are ignored because GS_Array has only 9 slots.
            if (e.ElementId < 9) GS_Array[e.ElementId] = e.Element;
        }

        private void Parser_OnGroupTailRead(object sender, GroupTailReadEventArgs e)
        {
            if (e.ElementId < GE_Array.Length) GE_Array[e.ElementId] = e.Element;
        }

        private void Parser_OnTransactionHeadRead(object sender, TransactionHeadReadEventArgs e)
        {
            if (e.ElementId < ST_Array.Length) ST_Array[e.ElementId] = e.Element;
            if (e.ElementId == 1)
            {
                _transactionType = e.Element;
                // IndexOf returns -1 when the type is absent and 0 for an empty type, so both
                // throw; "837" is found at index 37 and passes.
                if (" 270 271 275 276 277 278 820 834 835 837 999".IndexOf(_transactionType, StringComparison.Ordinal) < 1)
                    throw new ApplicationException("This X12 document is not is not a HIPAA transaction but a '" +
                                                   e.Element + "' Transaction. Processing will abort");

                // Runs only when an expected type was given at construction.
                if (_transactionType != _indicatedTransactionType && !string.IsNullOrEmpty(_indicatedTransactionType))
                    throw new ApplicationException("This file is not a '" + _indicatedTransactionType +
                                                   "' but a '" + _transactionType + "' Transaction.");

                // GS08 must already have been read, so the GS header has to come before ST.
                if (GS_Array == null || string.IsNullOrEmpty(GS_Array[8]))
                    throw new ApplicationException("The Version of the EDI transaction is not defined.");

                // Upper-casing lets the version codes below be matched with ordinal,
                // case-sensitive IndexOf.
                X12Version = GS_Array[8].ToUpper();
                // This check is a separate if, so 270 and 271 also fall through the chain below to
                // its final generic check, which passes because both accepted versions contain
                // "4010" or "005010".
                if (_transactionType.Contains("270") || _transactionType.Contains("271"))
                {
                    if (X12Version.IndexOf("004010X092", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("005010X279", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 270/271 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                
                // The types are matched with Contains on the ST01 value, and each branch requires
                // GS08 to contain one of its listed implementation guide codes. Any other type
                // only needs "4010" or "005010" somewhere in the version.
                if (_transactionType.Contains("275"))
                {
                    if (X12Version.IndexOf("006020X316", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("005010X210", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 275 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (_transactionType.Contains("276") || _transactionType.Contains("277"))
                {
                    if (X12Version.IndexOf("004010X093", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("005010X212", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("005010X214", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("005010X364", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 276/277 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (_transactionType.Contains("278"))
                {
                    if (X12Version.IndexOf("005010X217", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 278 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (_transactionType.Contains("820"))
                {
                    if (X12Version.IndexOf("004010X061", StringComparison.Ordinal) < 0
                        && X12Version.IndexOf("005010X218", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("005010X306", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 820 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (_transactionType.Contains("834"))
                {
                    if (X12Version.IndexOf("4010X095", StringComparison.Ordinal) < 0
                        && X12Version.IndexOf("5010X220", StringComparison.Ordinal) < 0
                        && X12Version.IndexOf("5010X318", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 834 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (_transactionType.Contains("835"))
                {
                    if (X12Version.IndexOf("4010X091", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X221", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the 835 EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (_transactionType.Contains("837"))
                {
                    if (X12Version.IndexOf("4010X098", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X222", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("4010X097", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X224", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("4010X096", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X223", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X225", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X298", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X299", StringComparison.Ordinal) < 0 &&
                        X12Version.IndexOf("5010X300", StringComparison.Ordinal) < 0)
                        throw new ApplicationException("The Version of the EDI transaction, " + X12Version +
                                                       ", is not supported with this software.  Please consult with the Vendor");
                }
                else if (X12Version.IndexOf("4010", StringComparison.Ordinal) < 0 &&
                         X12Version.IndexOf("005010", StringComparison.Ordinal) < 0)
                    throw new ApplicationException("The Version of the EDI transaction, " + X12Version +
                                                   ", is not supported with this software.  Please consult with the Vendor");

                // Throws when the parser configuration reports that separators were not detected.
                if (!parser.Configuration.DetectSeparators)
                    throw new ApplicationException(
                        "Could not detect separators. The file does not seem to be an EDI file. Please check");
                // Assigning through the properties also updates ChParserElementSeparator and
                // ChParserSubElementSeparator; this happens on each ST01.
                ParserElementSeparator = parser.Configuration.ElementSeparator;
                ParserSubElementSeparator = parser.Configuration.SubElementSeparator;
            }
        }

        private void Parser_OnTransactionTailRead(object sender, TransactionTailReadEventArgs e)
        {
            // SE IDs beyond the 3-slot array are ignored.
            if (e.ElementId < SE_Array.Length) SE_Array[e.ElementId] = e.Element;
        }

        /// <summary>
        /// Handler for Ediware parser error events. This event is fired when the parser encounters a parsing error.
        /// this function can be used to check that the file that you intended to parse is actually an EDI file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Parser_OnX12Error(object sender, X12ErrorEventArgs e)
        {
            // Each parser error is logged with its segment and error code.
            log.ErrorMessage(
                string.Format("Segment {0}: Error code - {1}" + Environment.NewLine, e.Segment, e.ErrorCode),
                "Parser error");
            // Nothing in this class clears the flag except InitializeParser, so it stays true for
            // later parses on the same instance.
            ErrorsInFile = true;
        }

        /// <summary>
        /// Use this function to start parsing
        /// Pass in the filename. The constructor prepares the Ediware parser to parse the
        /// document. The actual parsing starts when the Parse function is called. This function must be passed the file
        /// name of the file of interest
        /// </summary>

        public void Parse(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            parser.Configuration.FileName = fileName;
            try
            {
                // The stop flag is reset before each run so that a stop from an earlier file does
                // not carry over.
                stop = false;
                // ApplicationExceptions thrown by the header checks escape from here. An
                // ArgumentNullException is caught below, and in that case FinishParsing is not
                // raised.
                parser.Parse();
                OnFinishParsing(EventArgs.Empty);
            }
            catch (ArgumentNullException)
            {
            }
        }

        public void ParseString(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            try
            {
                stop = false;
                // Works the same way as Parse, but on in-memory text instead of the configured
                // file name.
                parser.ParseString(text);
                OnFinishParsing(EventArgs.Empty);
            }
            catch (ArgumentNullException)
            {
            }
        }

        public void Dispose()
        {
            if (parser != null)
            {
                parser.Dispose();
                // Setting the field to null makes a second Dispose do nothing and makes
                // PercentDone return 0.
                parser = null;
            }
        }
        public bool ErrorsInFile;

        /// <summary>
        /// Scans the subkeys and returns the InstallLocation of the first one whose DisplayName
        /// contains "HIPAA", or "" when none matches. A subkey that lacks either value throws
        /// inside the try and is skipped.
        /// </summary>
        private static string FindByDisplayName(RegistryKey parentKey, string name)
        {
            var subKeyNames = parentKey.GetSubKeyNames();
            foreach (var subKeyName in subKeyNames)
            {
                try
                {
                    var regKey = parentKey.OpenSubKey(subKeyName);
                    if (regKey.GetValue("DisplayName").ToString().Trim().Contains("HIPAA"))
                        return regKey.GetValue("InstallLocation").ToString();
                }
                catch
                {
                }
            }

            return "";
        }
    }
}
