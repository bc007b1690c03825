using System;
using System.Linq;
using System.Text;
using Ediware;
using System.IO;

namespace FileSplitter
{
    /*
     * Re-constructed 835.cs file as a clss
     */

    public class Splitter835
    {
        private int SegmentCounter;
        /// <summary>
        /// This is the current part number, used in file names. It ends equal to the number of
        /// parts written.
        /// </summary>
        public int TransactionCounter;
        private string FilePath;
        public string newFilePath;
        public string newFileName;
        public string TradingPartner;

        #region Parser_UDOs
        protected Ediware.etX12Parser parser;
        protected StreamWriter sw;
        protected bool Repeating;
        protected bool GEWrite;

        protected string[] ISA_Array;
        protected string[] GS_Array;
        protected string[] ST_Array;
        protected string[] BPR_Array;
        protected string[] TRN_Array;
        protected string[] SE_Array;
        #endregion

        /// <summary>
        /// The ISA is rebuilt from its saved elements with the current separators. A changed ISA13
        /// therefore shows up in every later header.
        /// </summary>
        protected string ISA_String
        {
            get
            {
                System.Text.StringBuilder bldr = new System.Text.StringBuilder();
                //ISA elements are 16
                bldr.Append("ISA");
                foreach (string element in ISA_Array)
                {
                    bldr.Append(this.ParserElementSeparator);
                    bldr.Append(element);
                }
                bldr.Append(this.ParserSegmentSeparator);
                return bldr.ToString();
            }
        } //end ISA_String

        protected string GS_String
        {
            get
            {
                System.Text.StringBuilder bldr = new System.Text.StringBuilder();
                //GS has 9 elements
                bldr.Append("GS");
                foreach (string element in GS_Array)
                {
                    bldr.Append(this.ParserElementSeparator);
                    bldr.Append(element);
                }
                bldr.Append(this.ParserSegmentSeparator);
                return bldr.ToString();
            }
        } //end GS_String

        protected string ST_String
        {
            get
            {
                System.Text.StringBuilder bldr = new System.Text.StringBuilder();
                bldr.Append("ST");
                foreach (string element in ST_Array)
                {
                    bldr.Append(this.ParserElementSeparator);
                    bldr.Append(element);
                }
                bldr.Append(this.ParserSegmentSeparator);
                return bldr.ToString();
            }
        } //end ST_String

        protected string BPR_String
        {
            get
            {
                System.Text.StringBuilder bldr = new System.Text.StringBuilder();
                //BPR has 16 elements
                bldr.Append("BPR");
                foreach (string element in BPR_Array)
                {
                    bldr.Append(this.ParserElementSeparator);
                    bldr.Append(element);
                }
                bldr.Append(this.ParserSegmentSeparator);
                return bldr.ToString();
            }
        } //end BPR_String

        protected string SE_String
        {
            get
            {
                System.Text.StringBuilder bldr = new System.Text.StringBuilder();
                bldr.Append("SE");
                foreach (string element in SE_Array)
                {
                    bldr.Append(this.ParserElementSeparator);
                    bldr.Append(element);
                }
                bldr.Append(this.ParserSegmentSeparator);
                return bldr.ToString();
            }
        } //end SE_String


        /// <summary>
        /// Get or set the character used to seperate elements
        /// </summary>
        public Char ParserElementSeparator
        {
            get;
            set;
        }//end ParserElementSeparator
        /// <summary>
        /// Gets the character used to seperate segments
        /// </summary>
        public Char ParserSegmentSeparator
        {
            get;
            protected set;
        }//end ParserSegmentSeparator

        /// <summary>
        /// This resets the flags and counters before each parse. The HIPAA Claim Master registry
        /// switches are applied only when running inside that executable.
        /// </summary>
        private void InitializeComponents()
        {
            //initialize class variables
            this.Repeating = false;
            this.GEWrite = false;
            //Instantiate the parser
            parser = new Ediware.etX12Parser();
            //check if call is from HIPAA Claim Master ensuring setting of the AllowIllegalF - 1.3.2012
            if (AppDomain.CurrentDomain.FriendlyName == "HIPAAClaimMaster.exe")
            {
                HIPAAUtilities.RegistryUtil objReg = HIPAAUtilities.RegistryUtil.GetAltRegistryWrapper("HIPAA Claim Master");
                // Each setting reads as false when it is not present in the registry.
                parser.Configuration.AllowIllegalF = objReg.BooleanValueWithDefaultFalse("AllowIllegalF");
                parser.Configuration.AllowIllegalN = objReg.BooleanValueWithDefaultFalse("AllowIllegalN");
                parser.Configuration.AllowIllegalR = objReg.BooleanValueWithDefaultFalse("AllowIllegalR");
                parser.Configuration.AllowIllegalT = objReg.BooleanValueWithDefaultFalse("AllowIllegalT");
                objReg = null;
            };

            //Give it a event to fire for each segment it receives
            parser.OnRawDataRead += new EventHandler<Ediware.RawDataReadEventArgs>(this.Parser_OnRawDataRead);
            //set the segment counter
            this.SegmentCounter = 0;
            //set the transaction counter
            this.TransactionCounter = 1;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="filePath"></param>
        public Splitter835(string filePath)
        {
            // Only the path is stored. No file is touched until Split runs.
            this.FilePath = filePath;
        }

        /// <summary>
        /// Do the work, we parse the bytes and fire the events
        /// </summary>
        /// <returns></returns>
        public bool Split()
        {
            //Initialize this classes variables/Objects
            this.InitializeComponents();
            // Segments arrive one at a time through Parser_OnRawDataRead while Parse runs, so all
            // splitting happens inside this call.
            this.parser.Configuration.FileName = this.FilePath;
            //Parse, events will give us all the segments
            this.parser.Parse();


            //Kill the file splitter close the file at the end
            sw.Close();
        
            // TransactionCounter only grows when a second TRN arrives, so 1 means the input held a
            // single payment. The one part written is then deleted and the caller keeps the
            // original file.
            if (this.TransactionCounter == 1)
            {
                //File is only containg 1 transaction so don't split it
                File.Delete(this.newFilePath);
                return false;
            }
            else
            {
                //File contains multiple transactions so return true
                return true;
            }
        }

        /// <summary>
        /// Turns a segment element into text usable inside a file name
        /// </summary>
        private static string FileNamePart(string value)
        {
            // A null element stays null. String concatenation then treats it as empty, which
            // leaves a double underscore in the file name.
            if (value == null) return value;
            char[] invalid = Path.GetInvalidFileNameChars();
            StringBuilder bldr = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // Characters not allowed in file names are replaced one for one with '_', so the
                // length is unchanged.
                bldr.Append(invalid.Contains(c) ? '_' : c);
            }
            return bldr.ToString();
        }

        private void Parser_OnRawDataRead(object sender, Ediware.RawDataReadEventArgs e)
        {
            //Concat all the parts of the segment and give it back
            string txSegment = e.Segment + ((char)this.parser.Configuration.ElementSeparator).ToString() + e.RawData + ((char)this.parser.Configuration.SegmentSeparator).ToString();

            //Take one action depending on the segment ID
            //This is my "switch"
            switch (e.Segment)
            {
                // The separators come from the ISA, and all later rebuilt segments use them. The
                // ISA must therefore be read before anything is written.
                case "ISA": //Save for later use
                    this.ISA_Array = e.RawData.Split((char)this.parser.Configuration.ElementSeparator);
                    this.ParserElementSeparator = Convert.ToChar(parser.Configuration.ElementSeparator);
                    this.ParserSegmentSeparator = Convert.ToChar(parser.Configuration.SegmentSeparator);
                    break;
                case "GS": //Save for later use
                    this.GS_Array = e.RawData.Split((char)this.parser.Configuration.ElementSeparator);
                    break;
                case "ST": //Save for later use
                    // SegmentCounter counts ST, BPR, TRN and copied segments. It is reset only in
                    // InitializeComponents.
                    this.SegmentCounter++;
                    this.ST_Array = e.RawData.Split((char)this.parser.Configuration.ElementSeparator);
                    break;
                case "BPR": //Save for later use
                    this.SegmentCounter++;
                    BPR_Array = e.RawData.Split((char)this.parser.Configuration.ElementSeparator);
                    break;

                // Each TRN starts a new part. The first TRN only records its elements. Every later
                // one finishes the open part and raises the control numbers before the next file
                // is opened.
                case "TRN": //Lets split this file into a separate file for eacht test

                    this.SegmentCounter++;

                    if (!this.Repeating)
                    {
                        this.Repeating = true;
                        this.TRN_Array = e.RawData.Split((char)this.parser.Configuration.ElementSeparator);

                    }
                    else
                    {
                        //Close the old file
                        //we need to check if GE is written and do not write new GE until GE is written out
                        if (!this.GEWrite)
                        {
                            // This closes the previous part before the next one opens. The GE
                            // count is always 1 because each part carries one transaction set.
                            // GS06 is the saved control number without leading zeros.
                            this.sw.Write("GE" + this.ParserElementSeparator.ToString() + "1" + this.ParserElementSeparator.ToString() + this.GS_Array[5]?.TrimStart('0') + this.ParserSegmentSeparator.ToString());
                        }
                        this.GEWrite = false;
                        // The previous part's IEA uses ISA13 before it is raised, so the trailer
                        // matches the header that part was opened with.
                        this.sw.Write("IEA" + this.ParserElementSeparator.ToString() + "1" + this.ParserElementSeparator.ToString() + this.ISA_Array[12] + this.ParserSegmentSeparator.ToString());
                                                
                        //Flush check out the data, 16k cache strikes again
                        this.sw.Flush();

                        //Close the old stream and open a new one
                        this.sw.Close();

                        //Increment the number so we can pad/name the new file
                        this.TransactionCounter++;
                        //increment control number by one - 1.6.2010

                        //Increment the control number by 1 for the new transaction
                        ISA_Array[12] = (Convert.ToInt32(ISA_Array[12])+1).ToString().PadLeft(9,'0');
                        // The control number was just raised by one and padded back to nine
                        // digits, so 000000041 becomes 000000042. A non-numeric ISA13 makes
                        // Convert.ToInt32 throw here.
                        TradingPartner = ISA_Array[5];
                        //Trim leading '0' from the new control number for GS06
                        GS_Array[5] = ISA_Array[12]?.TrimStart('0');

                        //set TRN_Array
                        this.TRN_Array = e.RawData.Split((char)this.parser.Configuration.ElementSeparator);
                    } //end if - else
                        
                    // Indexes count from the first element after the segment ID, so [3] is BPR04
                    // and [1] is TRN02. These two values name the part file.
                    string paymentType = FileNamePart(BPR_Array[3]);
                    string traceNumber = FileNamePart(TRN_Array[1]);
                    // A dot in the file name itself, after the first character of the path, takes
                    // this branch. The name is split at the last dot, so C:\in\pay.835 for part 2 with
                    // check 123 becomes C:\in\pay_Part2_CheckNO_123.835.
                    if (this.FilePath.IndexOf('.') > 0 && this.FilePath.LastIndexOf('.') > this.FilePath.LastIndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }))
                    {
                        string LeftPart = this.FilePath.Substring(0, this.FilePath.LastIndexOf('.'));
                        string RightPart = this.FilePath.Substring(this.FilePath.LastIndexOf('.'));
                        // The raw BPR04 picks the naming pattern. NON parts carry no trace number.
                        // Any other code is used as it stands, cleaned for file names.
                        switch (BPR_Array[3])
                        {
                            case "NON":
                                this.sw = new StreamWriter(LeftPart + "_Part" + this.TransactionCounter.ToString() + "_NONPAYMENT" + RightPart);
                                // Only part 1's path is kept, because Split needs it to delete
                                // that file when no split happened.
                                if (this.TransactionCounter == 1) { this.newFilePath = LeftPart + "_Part" + this.TransactionCounter.ToString() + "_NONPAYMENT" + RightPart; }
                                break;
                            case "CHK":
                                this.sw = new StreamWriter(LeftPart + "_Part" + this.TransactionCounter.ToString() + "_CheckNO_" + traceNumber + RightPart);
                                if (this.TransactionCounter == 1) { this.newFilePath = LeftPart + "_Part" + this.TransactionCounter.ToString() + "_CheckNO_" + traceNumber + RightPart; }
                                break;
                            case "ACH":
                                this.sw = new StreamWriter(LeftPart + "_Part" + this.TransactionCounter.ToString() + "_EFTNO_" + traceNumber + RightPart);
                                if (this.TransactionCounter == 1) { this.newFilePath = LeftPart + "_Part" + this.TransactionCounter.ToString() + "_EFTNO_" + traceNumber + RightPart; }
                                break;
                            default:
                                this.sw = new StreamWriter(LeftPart + "_Part" + this.TransactionCounter.ToString() + "_" + paymentType + "_" + traceNumber + RightPart);
                                if (this.TransactionCounter == 1) { this.newFilePath = LeftPart + "_Part" + this.TransactionCounter.ToString() + "_" + paymentType + "_" + traceNumber + RightPart; }
                                break;
                        }//end switch
                    }
                    else
                    {
                        //We don't have a "." in the file name
                        switch (BPR_Array[3])
                        {
                            case "NON":
                                // With no dot in the path, the part gets an .835 extension, for
                                // example pay_Part1_NONPAYMENT.835.
                                this.sw = new StreamWriter(this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_NONPAYMENT" + ".835");
                                if (this.TransactionCounter == 1) { this.newFilePath = this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_NONPAYMENT" + ".835"; }
                                break;
                            case "CHK":
                                this.sw = new StreamWriter(this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_CheckNO_" + traceNumber + ".835");
                                if (this.TransactionCounter == 1) { this.newFilePath = this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_CheckNO_" + traceNumber + ".835"; }
                                break;
                            case "ACH":
                                this.sw = new StreamWriter(this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_EFTNO_" + traceNumber + ".835");
                                if (this.TransactionCounter == 1) { this.newFilePath = this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_EFTNO_" + traceNumber + ".835"; }
                                break;
                            default:
                                this.sw = new StreamWriter(this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_" + paymentType + "_" + traceNumber + ".835");
                                if (this.TransactionCounter == 1) { this.newFilePath = this.FilePath + "_Part" + this.TransactionCounter.ToString() + "_" + paymentType + "_" + traceNumber + ".835"; }
                                break;
                        }//end switch
                    }
                    //after new file opens, write header information

                    //Now start the next file off
                    this.sw.Write(this.ISA_String);
                    this.sw.Write(this.GS_String);
                    this.sw.Write(this.ST_String);
                    this.sw.Write(this.BPR_String);
                    //write TRN string to new file
                    this.sw.Write(txSegment);
                    break;
                // The flag is set before writing, so the TRN branch will not add a second GE for
                // the same part.
                case "GE":
                    //set GEWrite so that we can check the value when we receive IEA
                    this.GEWrite = true;
                    //Write out new GE to the corresponding GS.06 with ISA.13
                    this.sw.Write("GE" + this.ParserElementSeparator.ToString() + "1" + this.ParserElementSeparator.ToString() + this.GS_Array[5]?.TrimStart('0') + this.ParserSegmentSeparator.ToString());
                    break;
                // The input IEA is replaced with one carrying the current ISA13, which has already
                // been raised for every part after the first.
                case "IEA":
                    //Write out new IEA with the current ISA.13
                    this.sw.Write("IEA" + this.ParserElementSeparator.ToString() + "1" + this.ParserElementSeparator.ToString() + this.ISA_Array[12] + this.ParserSegmentSeparator.ToString());
                    break;
                // Every other segment, SE included, is copied unchanged into the open part.
                default: //write it if its not those above
                    this.SegmentCounter++;
                    this.sw.Write(txSegment);
                    break;
            }//end switch

            //if we are in a repeat flush every time
            if (this.Repeating)
            {
                this.sw.Flush();
            }//end if
            
        } //end Parser_OnRawDataRead
    }
}
