/*
 * Parses one 999 acknowledgment and saves it to the database. Read999 builds a Handler999 over the
 * parser and segment arrays it is given. It hooks the handler's record event only when the SQL
 * export initializes. When a record is reported, the event handler writes the acknowledgment,
 * keeps the success flag and database ID, closes the connection and raises AcknowledgmentIsReady.
 * The read-only properties forward to the handler's acknowledgment, so they need Read999 to have
 * run first, while ShowAckOnScreen works on its own from a stored ID.
 */
using System;
using System.Windows.Forms;
using Ediware;

using HIPAABase.Messages;

using HIPAAUtilities;
using HIPAAUtilities.Print;

namespace HIPAA999Master.Classes
{
    public class AckMaster
    {
        #region fields
        private Handler999 _hndl;
        private SQLExport999 sql;
        /// <summary>
        /// Stays false until a record event writes the acknowledgment, and stays false when SQL
        /// initialization failed, since no write happens then.
        /// </summary>
        public Boolean Success;
        /// <summary>
        /// Reset to empty on each Read999 call and set to the acknowledgment's database ID after
        /// the write.
        /// </summary>
        public string ID;
        #endregion

        #region GET props
        public String OriginalGroupCtrlNo
        {
            get { return _hndl.Acknowledgment.OriginalGroupControlNo; }
        }
        public String GroupCode
        {
            get { return _hndl.Acknowledgment.AckCode; }
        }
        public String SetCodes
        {
            get { return _hndl.Acknowledgment.TSAckCodes(); }
        }
        public String OriginalTransactionType
        {
            get { return _hndl.Acknowledgment.OriginalFileType; }
        }
        #endregion
        #region methods
        public void Read999(etX12Parser parser, string[] gsArray, string[] stArray)
        {
            ID = "";
            try
            {
                Success = false;
                _hndl = new Handler999(parser, gsArray, stArray); 
                
                sql = new SQLExport999();
                // If the export fails to initialize, nothing is subscribed, so Success and ID stay
                // at their reset values and AcknowledgmentIsReady is never raised for this read.
                if (sql.Initialize(false))
                    _hndl.RecordIsReady += new EventHandler(Hndl_RecordIsReadyForSQL);
                else
                    Log999.GetLog().LogEvent("\tCan't save information from 999 files into database.");
                             
            }
            catch (Exception ex)
            {
                Log999.GetLog().ErrorMessage(ex);
            }
        }
        #endregion

        #region events
       
        // Посылка для хранения в БД
        private void Hndl_RecordIsReadyForSQL(object sender, EventArgs e)
        {
            // Success reflects only this write, and the connection is closed before subscribers
            // are told the acknowledgment is ready.
            Success = sql.WriteAck(_hndl.Acknowledgment);
            ID = _hndl.Acknowledgment.DatabaseID;
            sql.CloseConnection();
            
            InvokeAcknowledgmentIsReady(EventArgs.Empty);
        }
        #endregion
        #region event AcknowledgmentIsReady

        public event EventHandler AcknowledgmentIsReady;
        private void InvokeAcknowledgmentIsReady(EventArgs e)
        {
            if (AcknowledgmentIsReady != null)
                AcknowledgmentIsReady(this, e);
        }
        #endregion
        #region static method
        public static void ShowAckOnScreen(IWin32Window owner, string id)
        {
            SQLExport999 sqlExp = new SQLExport999();
            Ack999 ack = sqlExp.ReadAck(id);
            // An unknown ID ends with a warning box, not an exception.
            if (ack == null)
            {
                HIPAAMessageBox.ShowWarning("Can't find Acknowledgment record with ID '" + id + "' in the database", "");
                return;
            }
            
            PrintForm999 frm = new PrintForm999(ack.FileName);
            frm.SetRecord(ack);

            PrintProcessor prn = new PrintProcessor(Log999.GetLog(), false);
            prn.SetPreviewType(true, owner);
            prn.Print(frm);
        }
        #endregion
    }
}
