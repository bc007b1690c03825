/*
 * Fills and checks the ISA and GS envelope fields of a create-file form, then joins them into
 * segment text. The constructor reads the four delimiters and hooks form events that unlock
 * ISA02/ISA04 and copy ISA06/ISA08 into GS02/GS03. Fill_ISA_and_GS reads the company settings
 * first, because FileID and both fill steps depend on _itemCompany. It fills ISA before GS, so
 * values that Fill_GS writes replace those copied from ISA06/ISA08. SetElementsFromTP can lay
 * trading-partner values over the filled form. ValidateISA and ValidateGS report empty required
 * fields, and ISA() and GS() build the text from whatever the controls hold at that moment.
 */
using DynamicArrayNamespace;
using System;
using System.Text;
using System.Windows.Forms;

namespace HIPAAUtilities.CreateFiles
{
    public class CreateFormHelper
    {
        /// <summary>
        /// Every method reads and writes this form's controls directly, so the controls themselves
        /// are the only state for element values.
        /// </summary>
        private readonly IFrmCreate _form;

        /// <summary>
        /// Returns the company FileID only when a company was read and has a non-empty Name, and an
        /// empty string otherwise. It stays empty until ReadCompany or Fill_ISA_and_GS has run.
        /// </summary>
        public string FileID
        {
            get
            {
                if (_itemCompany != null && !string.IsNullOrEmpty(_itemCompany.Name))
                {
                    return _itemCompany.FileID;
                }

                return "";
            }
        }

        /// <summary>
        /// These four are loaded once in the constructor. ES goes between every element and ST
        /// after the last element of a segment. RS is written into ISA11 and SS into ISA16.
        /// </summary>
        public string ES;
        public string SS;
        public string RS;
        public string ST;
        /// <summary>
        /// Set by ReadCompany. A company counts as present only when this is non-null and has a
        /// non-empty Name; FileID, Fill_ISA and Fill_GS all repeat that test.
        /// </summary>
        private CompanySetup _itemCompany;

        public CompanySetup ItemCompany
        {
            get { return _itemCompany; }
        }

        /// <summary>
        /// Registry keys for the saved ISA and GS records. Callers may change them before filling
        /// to read a different record.
        /// </summary>
        public string ISARegHive { get; set; } = "ISA";
        public string GSRegHive { get; set; } = "GS";

        public CreateFormHelper(IFrmCreate form)
        {
            _form = form;
            // The delimiters are fixed at construction, so an existing helper keeps the values it
            // read here.
            FrmDelimiters.GetDelimiters(out ES, out SS, out RS, out ST);

            _form.ISA1.SelectedIndexChanged += ISA1_SelectedIndexChanged;
            _form.ISA3.SelectedIndexChanged += ISA3_SelectedIndexChanged;
            // Setting ISA06 or ISA08 in code also raises TextChanged. Filling ISA06 therefore
            // copies the value into GS02, and filling ISA08 copies it into GS03.
            _form.ISA6.TextChanged += ISA6_TextChanged;
            _form.ISA8.TextChanged += ISA8_TextChanged;
        }

        private void ISA3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ISA04 is editable only when ISA03 is "01". Any other qualifier clears and locks it,
            // which matches the rule ValidateISA applies.
            if (_form.ISA3.Text == "01")
            {
                _form.ISA4.ReadOnly = false;
            }
            else
            {
                _form.ISA4.Text = "";
                _form.ISA4.ReadOnly = true;
            }
        }

        private void ISA1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ISA02 is editable only when ISA01 is "03". Any other qualifier clears and locks it,
            // which matches the rule ValidateISA applies.
            if (_form.ISA1.Text == "03")
            {
                _form.ISA2.ReadOnly = false;
            }
            else
            {
                _form.ISA2.Text = "";
                _form.ISA2.ReadOnly = true;
            }
        }

        private void ISA6_TextChanged(object sender, EventArgs e)
        {
            // The value is trimmed so that surrounding spaces in ISA06 do not reach GS02.
            _form.GS2.Text = _form.ISA6.Text.Trim();
        }

        private void ISA8_TextChanged(object sender, EventArgs e)
        {
            _form.GS3.Text = _form.ISA8.Text.Trim();
        }

        public void Fill_ISA_and_GS(LogUtil log, DateTime dtNow, string interChangeID, bool dontUseReg = false)
        {
            // The company must be read before either fill, because both consult _itemCompany. ISA
            // is filled before GS so that GS values written in Fill_GS replace the copies made
            // from ISA06/ISA08.
            RegistryUtil reg = RegistryUtil.GetRegistryWrapper();
            ReadCompany(reg, log);
            Fill_ISA(dtNow, interChangeID, reg, dontUseReg);
            Fill_GS(dtNow, interChangeID, reg, dontUseReg);
        }

        public void ReadCompany(RegistryUtil reg, LogUtil log)
        {
            CompanySetup.ReadCompany(reg, log, out _itemCompany);
        }

        private void Fill_ISA(DateTime dtNow, string interChangeID, RegistryUtil _reg, bool dontUseReg)
        {
            // ISA09 gets a two-digit year with month and day, and ISA10 gets hours and minutes;
            // for example, 9:05 gives "0905".
            _form.ISA9.Text = dtNow.ToString("yyMMdd");
            _form.ISA10.Text = dtNow.ToString("HHmm");
            _form.ISA13.Text = interChangeID;
            _form.ISA11.Text = RS;
            _form.ISA16.Text = SS;

            bool hasCompanySettings = _itemCompany != null && !string.IsNullOrEmpty(_itemCompany.Name);

            // Company settings supply ISA05/ISA06, ISA14 and ISA15. When the company has no
            // SenderID, qualifier "30" and the EIN are used instead.
            if (hasCompanySettings)
            {
                _form.ISA5.Text = _itemCompany.SenderIDQualifier;
                _form.ISA6.Text = StringFunc.Format(_itemCompany.SenderID, "!@@@@@@@@@@@@@@@");
                if (!string.IsNullOrEmpty(_itemCompany.SenderID))
                {
                    _form.ISA5.Text = _itemCompany.SenderIDQualifier;
                    _form.ISA6.Text = StringFunc.Format(_itemCompany.SenderID, "!@@@@@@@@@@@@@@@");
                }
                else
                {
                    // EIN
                    _form.ISA5.Text = "30";
                    _form.ISA6.Text = StringFunc.Format(_itemCompany.EIN, "!@@@@@@@@@@@@@@@");
                }
                _form.ISA14.Text = _itemCompany.ACK;
                _form.ISA15.Text = _itemCompany.TP;
            }

            // With dontUseReg, ISA01–ISA04 are reset to "00" and empty, and the registry is never
            // opened. Company-derived fields set above are kept.
            if (dontUseReg)
            {
                _form.ISA1.Text = "00";
                _form.ISA2.Text = "";
                _form.ISA3.Text = "00";
                _form.ISA4.Text = "";
                return;
            }

            using (var iSA = _reg.GetFieldInArray(ISARegHive))
            {

                // A missing or empty registry record gets the same reset as dontUseReg.
                if (iSA == null || string.IsNullOrEmpty(iSA.StringValue))
                {
                    _form.ISA1.Text = "00";
                    _form.ISA2.Text = "";
                    _form.ISA3.Text = "00";
                    _form.ISA4.Text = "";
                    return;
                }

                // Registry sender fields apply only when no company is present, so company values
                // win. Field n of the saved record fills element ISA(n−1); for example, Field(7)
                // fills ISA06.
                if (!(hasCompanySettings))
                {
                    _form.ISA5.Text = iSA.Field(6).StringValue;
                    _form.ISA6.Text = iSA.Field(7).StringValue;
                }
                _form.ISA1.Text = iSA.Field(2).StringValue;
                _form.ISA2.Text = iSA.Field(3).StringValue;
                _form.ISA3.Text = iSA.Field(4).StringValue;
                _form.ISA4.Text = iSA.Field(5).StringValue;
                _form.ISA7.Text = iSA.Field(8).StringValue;
                _form.ISA8.Text = iSA.Field(9).StringValue;
                _form.ISA14.Text = iSA.Field(15).StringValue;
                _form.ISA15.Text = iSA.Field(16).StringValue;
            }
        }

        private void Fill_GS(DateTime dtNow, string interChangeID, RegistryUtil _reg, bool dontUseReg)
        {
            _form.GS4.Text = dtNow.ToString("yyyyMMdd");
            _form.GS5.Text = dtNow.ToString("HHmm");
            // GS06 is the interchange ID without leading zeros, so "032090507" becomes "32090507".
            // A null ID stays null.
            _form.GS6.Text = interChangeID?.TrimStart('0');

            using (var gS = _reg.GetFieldInArray(GSRegHive))
            {
                // Company EDINO is written before the early returns, so GS02 keeps it even when
                // the registry record is empty or dontUseReg is set.
                bool hasCompanySettings = _itemCompany != null && !string.IsNullOrEmpty(_itemCompany.Name);
                if (hasCompanySettings)
                {
                    _form.GS2.Text = _itemCompany.EDINO;
                }

                if (gS == null || string.IsNullOrEmpty(gS.StringValue))
                {
                    return;
                }

                // Unlike Fill_ISA, this opens the registry even when dontUseReg is set and only
                // ignores its values.
                if (dontUseReg)
                {
                    return;
                }

                // Field(3) fills GS02 and Field(4) fills GS03, the same offset of one as the ISA
                // record. GS02 comes from the registry only when no company is present.
                if (!hasCompanySettings)
                {
                    _form.GS2.Text = gS.Field(3).StringValue;
                }
                _form.GS3.Text = gS.Field(4).StringValue;
            }
        }

        public void ValidateISA(StringBuilder errorMessage)
        {
            // Each empty required field adds one line. ISA02 and ISA04 are required only under the
            // qualifiers that unlock them in the handlers.
            CheckElement(errorMessage, _form.ISA1, "Authorization Info Qualifier", "ISA_01");
            if (_form.ISA1.Text == "03")
            {
                CheckElement(errorMessage, _form.ISA2, "Authorization Info", "ISA_02");
            }
            CheckElement(errorMessage, _form.ISA3, "Security Info Qualifier", "ISA_03");
            if (_form.ISA3.Text == "01")
            {
                CheckElement(errorMessage, _form.ISA4, "Security Info", "ISA_04");
            }
            CheckElement(errorMessage, _form.ISA5, "Sender ID Qualifier", "ISA_05");
            CheckElement(errorMessage, _form.ISA6, "Sender ID", "ISA_06");
            CheckElement(errorMessage, _form.ISA7, "Receiver ID Qualifier", "ISA_07");
            CheckElement(errorMessage, _form.ISA8, "Receiver ID", "ISA_08");
            CheckElement(errorMessage, _form.ISA14, "Acknowledgment Yes/No", "ISA_14");
            CheckElement(errorMessage, _form.ISA15, "Test/Production indicator", "ISA_15");

            // Length also counts any text the caller had already put in the builder, so the blank
            // separator line is added in that case too.
            if (errorMessage.Length > 0)
            {
                errorMessage.AppendLine();
            }
        }

        public void ValidateGS(StringBuilder errorMessage)
        {
            CheckElement(errorMessage, _form.GS2, "Application Sender Code", "GS_02");
            CheckElement(errorMessage, _form.GS3, "Application Receiver Code", "GS_03");
        }

        /// <summary>
        /// Only emptiness is checked, so whitespace-only text passes. A missing ISA06, for example,
        /// adds "Sender ID is required (ISA_06 Element)".
        /// </summary>
        public static void CheckElement(StringBuilder errorMessage, Control cntrl, string name, string element)
        {
            if (string.IsNullOrEmpty(cntrl.Text))
            {
                errorMessage.AppendLine(name + " is required (" + element + " Element)");
            }
        }

        public string ISA()
        {
            // ISA02/ISA04 and ISA06/ISA08 go through StringFunc.Format with masks holding ten and
            // fifteen '@', the fixed X12 widths of those elements. ISA12 is taken from the form
            // unchanged, because no method in this class fills it.
            return "ISA" + ES +
                _form.ISA1.Text + ES +
                StringFunc.Format(_form.ISA2.Text, "!@@@@@@@@@@") + ES +
                _form.ISA3.Text + ES +
                StringFunc.Format(_form.ISA4.Text, "!@@@@@@@@@@") + ES +
                _form.ISA5.Text + ES +
                StringFunc.Format(_form.ISA6.Text, "!@@@@@@@@@@@@@@@") + ES +
                _form.ISA7.Text + ES +
                StringFunc.Format(_form.ISA8.Text, "!@@@@@@@@@@@@@@@") + ES +
                _form.ISA9.Text + ES +
                _form.ISA10.Text + ES +
                _form.ISA11.Text + ES +
                _form.ISA12.Text + ES +
                _form.ISA13.Text + ES +
                _form.ISA14.Text + ES +
                _form.ISA15.Text + ES +
                _form.ISA16.Text + ST;
        }

        public string GS()
        {
            // GS06 is trimmed of leading zeros again here, so a value typed with zeros is written
            // without them. No method in this class fills GS1, GS7 or GS8, so they are read from
            // the form as they are.
            return "GS" + ES +
                _form.GS1.Text + ES +
                _form.GS2.Text + ES +
                _form.GS3.Text + ES +
                _form.GS4.Text + ES +
                _form.GS5.Text + ES +
                _form.GS6.Text?.TrimStart('0') + ES +
                _form.GS7.Text + ES +
                _form.GS8.Text + ST;
        }

        public void SetElementsFromTP(TradingPartnerUtility _tp)
        {

            // ISA01–ISA04 always come from the trading partner and replace any values from the
            // company or the registry.
            var fromTradingPartner = EDIEnvelopeCreator.GetISA01_04FromTradingPartner(_tp);

            string isa1 = fromTradingPartner.Item1;
            string isa2 = fromTradingPartner.Item2;
            string isa3 = fromTradingPartner.Item3;
            string isa4 = fromTradingPartner.Item4;

            _form.ISA1.Text = isa1;
            _form.ISA2.Text = isa2;
            _form.ISA3.Text = isa3;
            _form.ISA4.Text = isa4;

            // A non-empty AssignedID replaces the sender with qualifier "ZZ". Here and below, an
            // empty partner value leaves the existing field as it is.
            string assignedID = _tp.EdiIdentification.AssignedID;
            if (!string.IsNullOrEmpty(assignedID))
            {
                _form.ISA5.Text = "ZZ";
                _form.ISA6.Text = assignedID;
            }


            if (!string.IsNullOrEmpty(_tp.EdiIdentification.ReceiverIDQualifier))
            {
                _form.ISA7.Text = StringFunc.Format(Convert.ToString(_tp.EdiIdentification.ReceiverIDQualifier), "@@");
            }

            if (!string.IsNullOrEmpty(_tp.EdiIdentification.ReceiverID))
            {
                _form.ISA8.Text = StringFunc.Format(Convert.ToString(_tp.EdiIdentification.ReceiverID), "!@@@@@@@@@@@@@@@");
            }

            // Statuses not listed, and a null status (which matches no case, not even ""), leave
            // ISA15 unchanged.
            switch (_tp.Status)
            {
                case "Inactive":
                case "Test only":
                case "":

                    _form.ISA15.Text = "T";
                    break;

                case "Approved":
                    _form.ISA15.Text = "P";
                    break;
            }

            // A non-empty partner app code overrides GS02/GS03, including values the ISA06/ISA08
            // handlers just copied.
            if (!string.IsNullOrEmpty(_tp.EdiIdentification.ReceiverAppCode))
            {
                _form.GS3.Text = _tp.EdiIdentification.ReceiverAppCode;
            }

            if (!string.IsNullOrEmpty(_tp.EdiIdentification.SenderAppCode))
            {
                _form.GS2.Text = _tp.EdiIdentification.SenderAppCode;
            }
        }
    }
}
