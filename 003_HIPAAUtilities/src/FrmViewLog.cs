/*
 * Shows one day's log file in a read-only text box. The constructor fixes the log folder once and
 * shows today's log. After that, each change of the date picker calls ShowDay again. ShowDay
 * builds the file path from the folder and the day, then replaces the box's text with the file's
 * contents, a "no log" note, or an error message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HIPAABase;

namespace HIPAAUtilities
{
    /// <summary>
    /// Shows the daily log file of the chosen day, as LogUtil writes it:
    /// Logs\year\month name\yyyyMMdd.log under the program's data folder, or beside the program.
    /// </summary>
    public class FrmViewLog : Form
    {
        private readonly string _helpFile;
        private readonly string _logFolder;
        private DateTimePicker dtpDay;
        private TextBox txtLog;
        private Button btnHelp;

        /// <summary>
        /// An empty logFolder means the Logs folder of this program.
        /// </summary>
        public FrmViewLog(string helpFile, string logFolder)
        {
            InitializeComponent();
            _helpFile = helpFile;
            // LogUtil writes beside the program when the program's data folder does not exist.
            string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\HIPAASuite\\" + Application.ProductName;
            // A given logFolder wins. Otherwise Logs is appended to the data folder if it exists,
            // or else to the startup folder.
            _logFolder = !string.IsNullOrEmpty(logFolder) ? logFolder
                : (Directory.Exists(dataFolder) ? dataFolder : Application.StartupPath) + "\\Logs";
            btnHelp.Visible = !string.IsNullOrEmpty(helpFile);
            // Today is shown directly, because the picker only calls ShowDay when its value
            // changes.
            ShowDay(DateTime.Today);
        }

        private void ShowDay(DateTime day)
        {
            // The month is named in EngCulture so the folder matches what LogUtil wrote whatever
            // the user's culture; a March day gives ...\year\March\yyyyMMdd.log.
            string fileName = _logFolder + "\\" + day.Year + "\\" + day.ToString("MMMM", StringFunc.EngCulture) + "\\" + day.ToString("yyyyMMdd") + ".log";
            try
            {
                if (!File.Exists(fileName))
                {
                    txtLog.Text = "There is no log for " + day.ToShortDateString() + ".";
                    return;
                }
                // FileShare.ReadWrite allows opening a log that is still open for writing, such as
                // today's.
                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    txtLog.Text = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Any read or path failure shows its message instead of escaping the constructor
                // or the picker handler.
                txtLog.Text = ex.Message;
            }
        }

        private void InitializeComponent()
        {
            dtpDay = new DateTimePicker();
            txtLog = new TextBox();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // dtpDay
            // 
            dtpDay.Location = new System.Drawing.Point(12, 12);
            dtpDay.Name = "dtpDay";
            dtpDay.Format = DateTimePickerFormat.Short;
            dtpDay.ValueChanged += (sender, e) => ShowDay(dtpDay.Value.Date);
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHelp.Location = new System.Drawing.Point(697, 10);
            btnHelp.Name = "btnHelp";
            btnHelp.Text = "Help";
            btnHelp.Click += (sender, e) => HelpBase.HelpAction(_helpFile)?.Invoke(this);
            // 
            // txtLog
            // 
            txtLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtLog.Location = new System.Drawing.Point(12, 42);
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.WordWrap = false;
            txtLog.Size = new System.Drawing.Size(760, 508);
            txtLog.Name = "txtLog";
            // 
            // FrmViewLog
            // 
            ClientSize = new System.Drawing.Size(784, 562);
            Controls.Add(dtpDay);
            Controls.Add(btnHelp);
            Controls.Add(txtLog);
            Name = "FrmViewLog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Daily Log";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
