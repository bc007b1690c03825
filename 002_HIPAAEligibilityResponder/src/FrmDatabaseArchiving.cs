/*
 * Lets an operator archive request, response and log records older than a chosen number of days,
 * each group with its own run and stop buttons, progress bar and count boxes. Each run handler
 * parses its day count, builds a cutoff date at midnight, clears the matching stop flag on the one
 * shared ArchiveService, and awaits that service with a fixed first argument of 50 and a report
 * callback. The callbacks update the group's boxes and bar through Control.Invoke, so they can be
 * called from threads other than the UI thread. A stop button only sets the service's stop flag.
 * The running flags block closing the form while any archive call is still being awaited.
 */
using System;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;

namespace HIPAAEligibilityResponder {
	public class FrmDatabaseArchiving : Form {

		/// <summary>
		/// The one service instance used by all three groups; its three stop flags are the only way
		/// this form ends a run early.
		/// </summary>
		private readonly ArchiveService _archiveService;

		/// <summary>
		/// Each running flag is set once input is valid and cleared in the handler's finally block;
		/// the closing handler reads all three.
		/// </summary>
		private bool _archiveLogsRunning;
		private bool _archiveRequestsRunning;
		private bool _archiveResponsesRunning;

		private System.ComponentModel.IContainer components;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private Label label4;
		private Button runRequestArchiveBtn;
		private TextBox archiveRequestOlderDaysTxt;
		private Label label3;
		private Label label6;
		private Button runArchiveResponseBtn;
		private Label label5;
		private TextBox archiveResponseOlderDaysTxt;
		private Label label8;
		private Button runArchiveLogsBtn;
		private Label label7;
		private TextBox archiveLogOlderDaysTxt;
		private ProgressBar requestArchiveProressBar;
		private Button stopRequestArchiveBtn;
		private Label label9;
		private TextBox countRequestHeaderForArchiveTxt;
		private Label label11;
		private Label label12;
		private TextBox archivedRequestHeaderCountTxt;
		private TextBox archivedRequestDetailCountTxt;
		private Label label15;
		private Label label14;
		private Label label10;
		private Button stopResponseArchiveBtn;
		private ProgressBar responseArchiveProressBar;
		private TextBox countResponseHeaderForArchiveTxt;
		private TextBox archivedResponseHeaderCountTxt;
		private TextBox archivedResponseMemberCountTxt;
		private Label label17;
		private Label label16;
		private Label label13;
		private Button stopLogArchiveBtn;
		private ProgressBar logsArchiveProressBar;
		private TextBox countLogsForArchiveTxt;
		private TextBox archivedTransLogErrorCountTxt;
		private TextBox archivedTransLogCountTxt;
		private Label label20;
		private Label label18;
		private TextBox archivedRequestValidationCountTxt;
		private TextBox archivedResponseBenefitCountTxt;
		private Label label19;
		private TextBox archivedRealtimeLogCountTxt;

		public FrmDatabaseArchiving() {
			InitializeComponent();
			_archiveService = new ArchiveService();
		}

		/// <summary>
		/// Runs the logs archive; the requests and responses handlers below follow the same steps
		/// with their own controls, flag and service method.
		/// </summary>
		private async void runArchiveLogsBtn_Click(object sender, EventArgs e) {
			try {
				// Empty, non-numeric or out-of-range text shows an error and returns, but finally
				// still runs, so the run button ends up enabled and the flag false.
				if( !int.TryParse( archiveLogOlderDaysTxt.Text, out int daysOld ) ) {
					HIPAAMessageBox.ShowError( "Please fill numeric value for ArchiveLogOlderDaysTxt", "" );
					return;
				}
				_archiveLogsRunning = true;
				stopLogArchiveBtn.Enabled = true;
				runArchiveLogsBtn.Enabled = false;
				// Cleared before starting so a stop pressed during an earlier run does not end
				// this one at once.
				_archiveService.StopLogsArchive = false;
				// With 30 days at 15:40, the cutoff is 00:00 of the calendar day thirty days back,
				// so any run on the same day uses the same cutoff. A negative day count gives a
				// cutoff in the future.
				DateTime olderRecordDate = DateTime.Now;
				olderRecordDate = olderRecordDate.AddDays( -daysOld );
				olderRecordDate = olderRecordDate.Date;
				await _archiveService.ArchiveTransLogs( 50, olderRecordDate, SetLogArchiveReport );
			} catch( Exception ex ) {
				HIPAAMessageBox.ShowError( ex.Message, "" );
			} finally {
				runArchiveLogsBtn.Enabled = true;
				stopLogArchiveBtn.Enabled = false;
				_archiveLogsRunning = false;
			}
		}

		/// <summary>
		/// Same steps as the logs handler, for requests, reporting through SetRequestArchiveReport.
		/// </summary>
		private async void runRequestArchiveBtn_Click(object sender, EventArgs e) {
			try {
				if( !int.TryParse( archiveRequestOlderDaysTxt.Text, out int daysOld ) ) {
					HIPAAMessageBox.ShowError( "Please fill numeric value for ArchiveRequestOlderDays", "" );
					return;
				}
				_archiveRequestsRunning = true;
				stopRequestArchiveBtn.Enabled = true;
				runRequestArchiveBtn.Enabled = false;
				_archiveService.StopRequestArchive = false;
				DateTime olderRecordDate = DateTime.Now;
				olderRecordDate = olderRecordDate.AddDays( -daysOld );
				olderRecordDate = olderRecordDate.Date;
				await _archiveService.ArchiveRequests( 50, olderRecordDate, SetRequestArchiveReport );
			} catch( Exception ex ) {
				HIPAAMessageBox.ShowError( ex.Message, "" );
			} finally {
				runRequestArchiveBtn.Enabled = true;
				stopRequestArchiveBtn.Enabled = false;
				_archiveRequestsRunning = false;
			}
		}

		/// <summary>
		/// Same steps as the logs handler, for responses, reporting through
		/// SetResponseArchiveReport.
		/// </summary>
		private async void runArchiveResponseBtn_Click(object sender, EventArgs e) {
			try {
				if( !int.TryParse( archiveResponseOlderDaysTxt.Text, out int daysOld ) ) {
					HIPAAMessageBox.ShowError( "Please fill numeric value for ArchiveResponseOlderDaysTxt", "" );
					return;
				}
				_archiveResponsesRunning = true;
				stopResponseArchiveBtn.Enabled = true;
				runArchiveResponseBtn.Enabled = false;
				_archiveService.StopResponseArchive = false;
				DateTime olderRecordDate = DateTime.Now;
				olderRecordDate = olderRecordDate.AddDays( -daysOld );
				olderRecordDate = olderRecordDate.Date;
				await _archiveService.ArchiveResponses( 50, olderRecordDate, SetResponseArchiveReport );
			} catch( Exception ex ) {
				HIPAAMessageBox.ShowError( ex.Message, "" );
			} finally {
				runArchiveResponseBtn.Enabled = true;
				stopResponseArchiveBtn.Enabled = false;
				_archiveResponsesRunning = false;
			}
		}

		/// <summary>
		/// Cancels the close and shows an error while any of the three archive calls is still being
		/// awaited.
		/// </summary>
		private void FrmArchiveProcess_Closing(object sender, FormClosingEventArgs e) {
			if( _archiveLogsRunning || _archiveRequestsRunning || _archiveResponsesRunning ) {
				e.Cancel = true;
				HIPAAMessageBox.ShowError( "Please stop running archiving processes before closing form!", "Error" );
			}
		}

		/// <summary>
		/// Only sets the flag; the run button stays disabled until the awaited request archive
		/// returns and its finally block re-enables it.
		/// </summary>
		private void stopRequestArchiveBtn_Click(object sender, EventArgs e) {
			stopRequestArchiveBtn.Enabled = false;
			_archiveService.StopRequestArchive = true;
		}

		private void stopResponseArchiveBtn_Click(object sender, EventArgs e) {
			stopResponseArchiveBtn.Enabled = false;
			_archiveService.StopResponseArchive = true;
		}

		private void stopLogsArchiveBtn_Click(object sender, EventArgs e) {
			stopLogArchiveBtn.Enabled = false;
			_archiveService.StopLogsArchive = true;
		}

		/// <summary>
		/// Report callback for requests. With resetReport true, it shows the total and sets that
		/// total as the bar's maximum. Otherwise it moves the bar to the archived header count.
		/// Both paths refresh the archived header and detail boxes.
		/// </summary>
		private void SetRequestArchiveReport(int totalRequestRecordsCount, int archivedRequestHeaderCount, int archivedRequestDetailtCount, bool resetReport) {
			if( resetReport ) {
				countRequestHeaderForArchiveTxt.Invoke( new Action( () => {
					countRequestHeaderForArchiveTxt.Text = totalRequestRecordsCount.ToString( "N0" );
				} ) );
				ResetProgressBar( totalRequestRecordsCount, requestArchiveProressBar );
			} else {
				SetProgressBar( archivedRequestHeaderCount, requestArchiveProressBar );
			}
			archivedRequestHeaderCountTxt.Invoke( new Action( () => {
				archivedRequestHeaderCountTxt.Text = archivedRequestHeaderCount.ToString( "N0" );
			} ) );
			archivedRequestDetailCountTxt.Invoke( new Action( () => {
				archivedRequestDetailCountTxt.Text = archivedRequestDetailtCount.ToString( "N0" );
			} ) );
		}

		/// <summary>
		/// Response callback; only the header count drives the bar, while the member, benefit and
		/// validation counts only fill their boxes.
		/// </summary>
		private void SetResponseArchiveReport(int totalResponseRecordsCount, int archivedResponseHeaderCount, int archivedResponseMemberCount, int archivedResponseBenefitCount, int archivedRequestValidationCount, bool resetReport) {
			if( resetReport ) {
				countResponseHeaderForArchiveTxt.Invoke( new Action( () => {
					countResponseHeaderForArchiveTxt.Text = totalResponseRecordsCount.ToString( "N0" );
				} ) );
				ResetProgressBar( totalResponseRecordsCount, responseArchiveProressBar );
			} else {
				SetProgressBar( archivedResponseHeaderCount, responseArchiveProressBar );
			}
			archivedResponseHeaderCountTxt.Invoke( new Action( () => {
				archivedResponseHeaderCountTxt.Text = archivedResponseHeaderCount.ToString( "N0" );
			} ) );
			archivedResponseBenefitCountTxt.Invoke( new Action( () => {
				archivedResponseBenefitCountTxt.Text = archivedResponseBenefitCount.ToString( "N0" );
			} ) );
			archivedResponseMemberCountTxt.Invoke( new Action( () => {
				archivedResponseMemberCountTxt.Text = archivedResponseMemberCount.ToString( "N0" );
			} ) );
			archivedRequestValidationCountTxt.Invoke( new Action( () => {
				archivedRequestValidationCountTxt.Text = archivedRequestValidationCount.ToString( "N0" );
			} ) );
		}

		/// <summary>
		/// Log callback; the trans log count drives the bar, while the error and realtime counts
		/// only fill their boxes.
		/// </summary>
		private void SetLogArchiveReport(int totalLogRecordsCount, int archivedTransLogCount, int archivedTransLogErrorCount, int archivedRealtimeLogCount, bool resetReport) {
			if( resetReport ) {
				countLogsForArchiveTxt.Invoke( new Action( () => {
					countLogsForArchiveTxt.Text = totalLogRecordsCount.ToString( "N0" );
				} ) );
				ResetProgressBar( totalLogRecordsCount, logsArchiveProressBar );
			} else {
				SetProgressBar( archivedTransLogCount, logsArchiveProressBar );
			}
			archivedTransLogCountTxt.Invoke( new Action( () => {
				archivedTransLogCountTxt.Text = archivedTransLogCount.ToString( "N0" );
			} ) );
			archivedTransLogErrorCountTxt.Invoke( new Action( () => {
				archivedTransLogErrorCountTxt.Text = archivedTransLogErrorCount.ToString( "N0" );
			} ) );
			archivedRealtimeLogCountTxt.Invoke( new Action( () => {
				archivedRealtimeLogCountTxt.Text = archivedRealtimeLogCount.ToString( "N0" );
			} ) );
		}

		/// <summary>
		/// The maximum is set before the value is zeroed, so later SetProgressBar calls are
		/// measured against the new total.
		/// </summary>
		private void ResetProgressBar(int totalRecordsToArchiveCount, ProgressBar pBar) {
			pBar.Invoke( new Action( () => {
				pBar.Maximum = totalRecordsToArchiveCount;
				pBar.Value = 0;
			} ) );
		}

		/// <summary>
		/// Clamps to Maximum because ProgressBar.Value throws when set above it; with a maximum of
		/// 1000 and a count of 1050 the bar shows 1000.
		/// </summary>
		private void SetProgressBar(int archivedRecordsCountCount, ProgressBar pBar) {
			pBar.Invoke( new Action( () => {
				pBar.Value = archivedRecordsCountCount > pBar.Maximum ? pBar.Maximum :archivedRecordsCountCount;
			} ) );
		}

		/// <summary>
		/// Frees the designer's component container, then lets the base Form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the three group boxes for requests, responses and logs, each with a default of 30
		/// days, wires the Click handlers and hooks FormClosing to the close guard.
		/// </summary>
		private void InitializeComponent() {
			groupBox2 = new GroupBox();
			label11 = new Label();
			label12 = new Label();
			label9 = new Label();
			requestArchiveProressBar = new ProgressBar();
			label4 = new Label();
			stopRequestArchiveBtn = new Button();
			runRequestArchiveBtn = new Button();
			archivedRequestHeaderCountTxt = new TextBox();
			archivedRequestDetailCountTxt = new TextBox();
			countRequestHeaderForArchiveTxt = new TextBox();
			archiveRequestOlderDaysTxt = new TextBox();
			label3 = new Label();
			groupBox3 = new GroupBox();
			label15 = new Label();
			label6 = new Label();
			label20 = new Label();
			label18 = new Label();
			label14 = new Label();
			runArchiveResponseBtn = new Button();
			label10 = new Label();
			stopResponseArchiveBtn = new Button();
			label5 = new Label();
			responseArchiveProressBar = new ProgressBar();
			archiveResponseOlderDaysTxt = new TextBox();
			countResponseHeaderForArchiveTxt = new TextBox();
			archivedResponseHeaderCountTxt = new TextBox();
			archivedRequestValidationCountTxt = new TextBox();
			archivedResponseBenefitCountTxt = new TextBox();
			archivedResponseMemberCountTxt = new TextBox();
			groupBox4 = new GroupBox();
			label17 = new Label();
			label8 = new Label();
			runArchiveLogsBtn = new Button();
			label19 = new Label();
			label16 = new Label();
			label13 = new Label();
			stopLogArchiveBtn = new Button();
			label7 = new Label();
			logsArchiveProressBar = new ProgressBar();
			archiveLogOlderDaysTxt = new TextBox();
			countLogsForArchiveTxt = new TextBox();
			archivedRealtimeLogCountTxt = new TextBox();
			archivedTransLogErrorCountTxt = new TextBox();
			archivedTransLogCountTxt = new TextBox();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			SuspendLayout();
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add( label11 );
			groupBox2.Controls.Add( label12 );
			groupBox2.Controls.Add( label9 );
			groupBox2.Controls.Add( requestArchiveProressBar );
			groupBox2.Controls.Add( label4 );
			groupBox2.Controls.Add( stopRequestArchiveBtn );
			groupBox2.Controls.Add( runRequestArchiveBtn );
			groupBox2.Controls.Add( archivedRequestHeaderCountTxt );
			groupBox2.Controls.Add( archivedRequestDetailCountTxt );
			groupBox2.Controls.Add( countRequestHeaderForArchiveTxt );
			groupBox2.Controls.Add( archiveRequestOlderDaysTxt );
			groupBox2.Controls.Add( label3 );
			groupBox2.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold );
			groupBox2.Location = new System.Drawing.Point( 18, 12 );
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size( 1238, 136 );
			groupBox2.TabIndex = 0;
			groupBox2.TabStop = false;
			groupBox2.Text = "Requests Archive";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Font = new System.Drawing.Font( "Arial", 9.75F );
			label11.Location = new System.Drawing.Point( 252, 71 );
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size( 195, 16 );
			label11.TabIndex = 5;
			label11.Text = "Archived Request Header Count:";
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Font = new System.Drawing.Font( "Arial", 9.75F );
			label12.Location = new System.Drawing.Point( 607, 72 );
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size( 187, 16 );
			label12.TabIndex = 5;
			label12.Text = "Archived Request Detail Count:";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Font = new System.Drawing.Font( "Arial", 9.75F );
			label9.Location = new System.Drawing.Point( 421, 33 );
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size( 233, 16 );
			label9.TabIndex = 5;
			label9.Text = "Total Request Header count for archive:";
			// 
			// requestArchiveProressBar
			// 
			requestArchiveProressBar.Location = new System.Drawing.Point( 6, 107 );
			requestArchiveProressBar.Name = "requestArchiveProressBar";
			requestArchiveProressBar.Size = new System.Drawing.Size( 1226, 23 );
			requestArchiveProressBar.TabIndex = 4;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font( "Arial", 9.75F );
			label4.Location = new System.Drawing.Point( 355, 33 );
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size( 35, 16 );
			label4.TabIndex = 3;
			label4.Text = "days";
			// 
			// stopRequestArchiveBtn
			// 
			stopRequestArchiveBtn.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold );
			stopRequestArchiveBtn.Location = new System.Drawing.Point( 15, 57 );
			stopRequestArchiveBtn.Name = "stopRequestArchiveBtn";
			stopRequestArchiveBtn.Size = new System.Drawing.Size( 97, 23 );
			stopRequestArchiveBtn.TabIndex = 0;
			stopRequestArchiveBtn.Text = "Stop Archive";
			stopRequestArchiveBtn.UseVisualStyleBackColor = true;
			stopRequestArchiveBtn.Click += new System.EventHandler( this.stopRequestArchiveBtn_Click );
			// 
			// runRequestArchiveBtn
			// 
			runRequestArchiveBtn.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold );
			runRequestArchiveBtn.Location = new System.Drawing.Point( 15, 28 );
			runRequestArchiveBtn.Name = "runRequestArchiveBtn";
			runRequestArchiveBtn.Size = new System.Drawing.Size( 97, 23 );
			runRequestArchiveBtn.TabIndex = 0;
			runRequestArchiveBtn.Text = "Run Archive";
			runRequestArchiveBtn.UseVisualStyleBackColor = true;
			runRequestArchiveBtn.Click += new System.EventHandler( this.runRequestArchiveBtn_Click );
			// 
			// archivedRequestHeaderCountTxt
			// 
			archivedRequestHeaderCountTxt.Location = new System.Drawing.Point( 462, 68 );
			archivedRequestHeaderCountTxt.Name = "archivedRequestHeaderCountTxt";
			archivedRequestHeaderCountTxt.ReadOnly = true;
			archivedRequestHeaderCountTxt.Size = new System.Drawing.Size( 115, 21 );
			archivedRequestHeaderCountTxt.TabIndex = 2;
			// 
			// archivedRequestDetailCountTxt
			// 
			archivedRequestDetailCountTxt.Location = new System.Drawing.Point( 813, 68 );
			archivedRequestDetailCountTxt.Name = "archivedRequestDetailCountTxt";
			archivedRequestDetailCountTxt.ReadOnly = true;
			archivedRequestDetailCountTxt.Size = new System.Drawing.Size( 104, 21 );
			archivedRequestDetailCountTxt.TabIndex = 2;
			// 
			// countRequestHeaderForArchiveTxt
			// 
			countRequestHeaderForArchiveTxt.Location = new System.Drawing.Point( 660, 30 );
			countRequestHeaderForArchiveTxt.Name = "countRequestHeaderForArchiveTxt";
			countRequestHeaderForArchiveTxt.ReadOnly = true;
			countRequestHeaderForArchiveTxt.Size = new System.Drawing.Size( 146, 21 );
			countRequestHeaderForArchiveTxt.TabIndex = 2;
			// 
			// archiveRequestOlderDaysTxt
			// 
			archiveRequestOlderDaysTxt.Location = new System.Drawing.Point( 287, 29 );
			archiveRequestOlderDaysTxt.Name = "archiveRequestOlderDaysTxt";
			archiveRequestOlderDaysTxt.Size = new System.Drawing.Size( 62, 21 );
			archiveRequestOlderDaysTxt.TabIndex = 2;
			archiveRequestOlderDaysTxt.Text = "30";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font( "Arial", 9.75F );
			label3.Location = new System.Drawing.Point( 124, 33 );
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size( 157, 16 );
			label3.TabIndex = 1;
			label3.Text = "Archive records older than";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add( label15 );
			groupBox3.Controls.Add( label6 );
			groupBox3.Controls.Add( label20 );
			groupBox3.Controls.Add( label18 );
			groupBox3.Controls.Add( label14 );
			groupBox3.Controls.Add( runArchiveResponseBtn );
			groupBox3.Controls.Add( label10 );
			groupBox3.Controls.Add( stopResponseArchiveBtn );
			groupBox3.Controls.Add( label5 );
			groupBox3.Controls.Add( responseArchiveProressBar );
			groupBox3.Controls.Add( archiveResponseOlderDaysTxt );
			groupBox3.Controls.Add( countResponseHeaderForArchiveTxt );
			groupBox3.Controls.Add( archivedResponseHeaderCountTxt );
			groupBox3.Controls.Add( archivedRequestValidationCountTxt );
			groupBox3.Controls.Add( archivedResponseBenefitCountTxt );
			groupBox3.Controls.Add( archivedResponseMemberCountTxt );
			groupBox3.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold );
			groupBox3.Location = new System.Drawing.Point( 18, 168 );
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size( 1238, 139 );
			groupBox3.TabIndex = 0;
			groupBox3.TabStop = false;
			groupBox3.Text = "Responses Archive";
			// 
			// label15
			// 
			label15.AutoSize = true;
			label15.Font = new System.Drawing.Font( "Arial", 9.75F );
			label15.Location = new System.Drawing.Point( 895, 32 );
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size( 205, 16 );
			label15.TabIndex = 5;
			label15.Text = "Archived Response Header Count:";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font( "Arial", 9.75F );
			label6.Location = new System.Drawing.Point( 362, 34 );
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size( 35, 16 );
			label6.TabIndex = 3;
			label6.Text = "days";
			// 
			// label20
			// 
			label20.AutoSize = true;
			label20.Font = new System.Drawing.Font( "Arial", 9.75F );
			label20.Location = new System.Drawing.Point( 832, 80 );
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size( 210, 16 );
			label20.TabIndex = 5;
			label20.Text = "Archived Request Validation Count:";
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Font = new System.Drawing.Font( "Arial", 9.75F );
			label18.Location = new System.Drawing.Point( 458, 80 );
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size( 204, 16 );
			label18.TabIndex = 5;
			label18.Text = "Archived Response Benefit Count:";
			// 
			// label14
			// 
			label14.AutoSize = true;
			label14.Font = new System.Drawing.Font( "Arial", 9.75F );
			label14.Location = new System.Drawing.Point( 128, 80 );
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size( 211, 16 );
			label14.TabIndex = 5;
			label14.Text = "Archived Response Member Count:";
			// 
			// runArchiveResponseBtn
			// 
			runArchiveResponseBtn.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold );
			runArchiveResponseBtn.Location = new System.Drawing.Point( 15, 29 );
			runArchiveResponseBtn.Name = "runArchiveResponseBtn";
			runArchiveResponseBtn.Size = new System.Drawing.Size( 97, 23 );
			runArchiveResponseBtn.TabIndex = 0;
			runArchiveResponseBtn.Text = "Run Archive";
			runArchiveResponseBtn.UseVisualStyleBackColor = true;
			runArchiveResponseBtn.Click += new System.EventHandler( this.runArchiveResponseBtn_Click );
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Font = new System.Drawing.Font( "Arial", 9.75F );
			label10.Location = new System.Drawing.Point( 421, 34 );
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size( 243, 16 );
			label10.TabIndex = 5;
			label10.Text = "Total Response Header count for archive:";
			// 
			// stopResponseArchiveBtn
			// 
			stopResponseArchiveBtn.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold );
			stopResponseArchiveBtn.Location = new System.Drawing.Point( 15, 58 );
			stopResponseArchiveBtn.Name = "stopResponseArchiveBtn";
			stopResponseArchiveBtn.Size = new System.Drawing.Size( 97, 23 );
			stopResponseArchiveBtn.TabIndex = 0;
			stopResponseArchiveBtn.Text = "Stop Archive";
			stopResponseArchiveBtn.UseVisualStyleBackColor = true;
			stopResponseArchiveBtn.Click += new System.EventHandler( this.stopResponseArchiveBtn_Click );
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font( "Arial", 9.75F );
			label5.Location = new System.Drawing.Point( 124, 34 );
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size( 157, 16 );
			label5.TabIndex = 1;
			label5.Text = "Archive records older than";
			// 
			// responseArchiveProressBar
			// 
			responseArchiveProressBar.Location = new System.Drawing.Point( 6, 110 );
			responseArchiveProressBar.Name = "responseArchiveProressBar";
			responseArchiveProressBar.Size = new System.Drawing.Size( 1226, 23 );
			responseArchiveProressBar.TabIndex = 4;
			// 
			// archiveResponseOlderDaysTxt
			// 
			archiveResponseOlderDaysTxt.Location = new System.Drawing.Point( 293, 29 );
			archiveResponseOlderDaysTxt.Name = "archiveResponseOlderDaysTxt";
			archiveResponseOlderDaysTxt.Size = new System.Drawing.Size( 62, 21 );
			archiveResponseOlderDaysTxt.TabIndex = 2;
			archiveResponseOlderDaysTxt.Text = "30";
			// 
			// countResponseHeaderForArchiveTxt
			// 
			countResponseHeaderForArchiveTxt.Location = new System.Drawing.Point( 673, 31 );
			countResponseHeaderForArchiveTxt.Name = "countResponseHeaderForArchiveTxt";
			countResponseHeaderForArchiveTxt.ReadOnly = true;
			countResponseHeaderForArchiveTxt.Size = new System.Drawing.Size( 146, 21 );
			countResponseHeaderForArchiveTxt.TabIndex = 2;
			// 
			// archivedResponseHeaderCountTxt
			// 
			archivedResponseHeaderCountTxt.Location = new System.Drawing.Point( 1100, 29 );
			archivedResponseHeaderCountTxt.Name = "archivedResponseHeaderCountTxt";
			archivedResponseHeaderCountTxt.ReadOnly = true;
			archivedResponseHeaderCountTxt.Size = new System.Drawing.Size( 95, 21 );
			archivedResponseHeaderCountTxt.TabIndex = 2;
			// 
			// archivedRequestValidationCountTxt
			// 
			archivedRequestValidationCountTxt.Location = new System.Drawing.Point( 1047, 77 );
			archivedRequestValidationCountTxt.Name = "archivedRequestValidationCountTxt";
			archivedRequestValidationCountTxt.ReadOnly = true;
			archivedRequestValidationCountTxt.Size = new System.Drawing.Size( 104, 21 );
			archivedRequestValidationCountTxt.TabIndex = 2;
			// 
			// archivedResponseBenefitCountTxt
			// 
			archivedResponseBenefitCountTxt.Location = new System.Drawing.Point( 670, 77 );
			archivedResponseBenefitCountTxt.Name = "archivedResponseBenefitCountTxt";
			archivedResponseBenefitCountTxt.ReadOnly = true;
			archivedResponseBenefitCountTxt.Size = new System.Drawing.Size( 104, 21 );
			archivedResponseBenefitCountTxt.TabIndex = 2;
			// 
			// archivedResponseMemberCountTxt
			// 
			archivedResponseMemberCountTxt.Location = new System.Drawing.Point( 340, 77 );
			archivedResponseMemberCountTxt.Name = "archivedResponseMemberCountTxt";
			archivedResponseMemberCountTxt.ReadOnly = true;
			archivedResponseMemberCountTxt.Size = new System.Drawing.Size( 104, 21 );
			archivedResponseMemberCountTxt.TabIndex = 2;
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add( label17 );
			groupBox4.Controls.Add( label8 );
			groupBox4.Controls.Add( runArchiveLogsBtn );
			groupBox4.Controls.Add( label19 );
			groupBox4.Controls.Add( label16 );
			groupBox4.Controls.Add( label13 );
			groupBox4.Controls.Add( stopLogArchiveBtn );
			groupBox4.Controls.Add( label7 );
			groupBox4.Controls.Add( logsArchiveProressBar );
			groupBox4.Controls.Add( archiveLogOlderDaysTxt );
			groupBox4.Controls.Add( countLogsForArchiveTxt );
			groupBox4.Controls.Add( archivedRealtimeLogCountTxt );
			groupBox4.Controls.Add( archivedTransLogErrorCountTxt );
			groupBox4.Controls.Add( archivedTransLogCountTxt );
			groupBox4.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold );
			groupBox4.Location = new System.Drawing.Point( 18, 329 );
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size( 1238, 135 );
			groupBox4.TabIndex = 0;
			groupBox4.TabStop = false;
			groupBox4.Text = "Logs Archive";
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Font = new System.Drawing.Font( "Arial", 9.75F );
			label17.Location = new System.Drawing.Point( 128, 71 );
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size( 159, 16 );
			label17.TabIndex = 5;
			label17.Text = "Archived Trans Log Count:";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Font = new System.Drawing.Font( "Arial", 9.75F );
			label8.Location = new System.Drawing.Point( 362, 38 );
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size( 35, 16 );
			label8.TabIndex = 3;
			label8.Text = "days";
			// 
			// runArchiveLogsBtn
			// 
			runArchiveLogsBtn.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold );
			runArchiveLogsBtn.Location = new System.Drawing.Point( 15, 28 );
			runArchiveLogsBtn.Name = "runArchiveLogsBtn";
			runArchiveLogsBtn.Size = new System.Drawing.Size( 97, 23 );
			runArchiveLogsBtn.TabIndex = 0;
			runArchiveLogsBtn.Text = "Run Archive";
			runArchiveLogsBtn.UseVisualStyleBackColor = true;
			runArchiveLogsBtn.Click += new System.EventHandler( this.runArchiveLogsBtn_Click );
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Font = new System.Drawing.Font( "Arial", 9.75F );
			label19.Location = new System.Drawing.Point( 823, 73 );
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size( 178, 16 );
			label19.TabIndex = 5;
			label19.Text = "Archived Realtime Log Count:";
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.Font = new System.Drawing.Font( "Arial", 9.75F );
			label16.Location = new System.Drawing.Point( 483, 72 );
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size( 191, 16 );
			label16.TabIndex = 5;
			label16.Text = "Archived Trans Log Error Count:";
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Font = new System.Drawing.Font( "Arial", 9.75F );
			label13.Location = new System.Drawing.Point( 421, 36 );
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size( 168, 16 );
			label13.TabIndex = 5;
			label13.Text = "Total Logs count for archive:";
			// 
			// stopLogArchiveBtn
			// 
			stopLogArchiveBtn.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold );
			stopLogArchiveBtn.Location = new System.Drawing.Point( 15, 57 );
			stopLogArchiveBtn.Name = "stopLogArchiveBtn";
			stopLogArchiveBtn.Size = new System.Drawing.Size( 97, 23 );
			stopLogArchiveBtn.TabIndex = 0;
			stopLogArchiveBtn.Text = "Stop Archive";
			stopLogArchiveBtn.UseVisualStyleBackColor = true;
			stopLogArchiveBtn.Click += new System.EventHandler( this.stopLogsArchiveBtn_Click );
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Font = new System.Drawing.Font( "Arial", 9.75F );
			label7.Location = new System.Drawing.Point( 124, 38 );
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size( 157, 16 );
			label7.TabIndex = 1;
			label7.Text = "Archive records older than";
			// 
			// logsArchiveProressBar
			// 
			logsArchiveProressBar.Location = new System.Drawing.Point( 6, 106 );
			logsArchiveProressBar.Name = "logsArchiveProressBar";
			logsArchiveProressBar.Size = new System.Drawing.Size( 1226, 23 );
			logsArchiveProressBar.TabIndex = 4;
			// 
			// archiveLogOlderDaysTxt
			// 
			archiveLogOlderDaysTxt.Location = new System.Drawing.Point( 293, 33 );
			archiveLogOlderDaysTxt.Name = "archiveLogOlderDaysTxt";
			archiveLogOlderDaysTxt.Size = new System.Drawing.Size( 62, 21 );
			archiveLogOlderDaysTxt.TabIndex = 2;
			archiveLogOlderDaysTxt.Text = "30";
			// 
			// countLogsForArchiveTxt
			// 
			countLogsForArchiveTxt.Location = new System.Drawing.Point( 599, 33 );
			countLogsForArchiveTxt.Name = "countLogsForArchiveTxt";
			countLogsForArchiveTxt.ReadOnly = true;
			countLogsForArchiveTxt.Size = new System.Drawing.Size( 146, 21 );
			countLogsForArchiveTxt.TabIndex = 2;
			// 
			// archivedRealtimeLogCountTxt
			// 
			archivedRealtimeLogCountTxt.Location = new System.Drawing.Point( 1029, 69 );
			archivedRealtimeLogCountTxt.Name = "archivedRealtimeLogCountTxt";
			archivedRealtimeLogCountTxt.ReadOnly = true;
			archivedRealtimeLogCountTxt.Size = new System.Drawing.Size( 104, 21 );
			archivedRealtimeLogCountTxt.TabIndex = 2;
			// 
			// archivedTransLogErrorCountTxt
			// 
			archivedTransLogErrorCountTxt.Location = new System.Drawing.Point( 689, 68 );
			archivedTransLogErrorCountTxt.Name = "archivedTransLogErrorCountTxt";
			archivedTransLogErrorCountTxt.ReadOnly = true;
			archivedTransLogErrorCountTxt.Size = new System.Drawing.Size( 104, 21 );
			archivedTransLogErrorCountTxt.TabIndex = 2;
			// 
			// archivedTransLogCountTxt
			// 
			archivedTransLogCountTxt.Location = new System.Drawing.Point( 338, 68 );
			archivedTransLogCountTxt.Name = "archivedTransLogCountTxt";
			archivedTransLogCountTxt.ReadOnly = true;
			archivedTransLogCountTxt.Size = new System.Drawing.Size( 115, 21 );
			archivedTransLogCountTxt.TabIndex = 2;
			// 
			// FrmArchiveProcess
			// 
			AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size( 1262, 474 );
			Controls.Add( groupBox4 );
			Controls.Add( groupBox3 );
			Controls.Add( groupBox2 );
			Name = "FrmArchiveProcess";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Database Archiving";
			FormClosing += new FormClosingEventHandler( FrmArchiveProcess_Closing );
			groupBox2.ResumeLayout( false );
			groupBox2.PerformLayout();
			groupBox3.ResumeLayout( false );
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout( false );
			groupBox4.PerformLayout();
			ResumeLayout( false );
		}

		#endregion
	}
}
