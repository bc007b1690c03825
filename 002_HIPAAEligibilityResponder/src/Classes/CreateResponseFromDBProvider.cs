/*
 * Handles toolbar actions on the SQL requests form: building a 271 response for the request whose
 * ID is shown, viewing and sending the produced file, and previewing a printed report. Creating a
 * response loads one request from the database into the shared HandlerEligibility.colEBI under key
 * 1, asks the user to confirm in a dialog, then hands colEBI to Create271FileService.CreateFile,
 * exports the response to SQL, runs a compliance check when EDI exchange is used and offers to
 * open the file. The send and report handlers rely on what that click leaves behind: the service
 * instance, colEBI and the static output path.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAEligibility;
using HIPAAEligibility.Classes;
using HIPAAUtilities;
using EDI_Exchange.Classes;

namespace HIPAAEligibilityResponder.Classes
{
	class CreateResponseFromDBProvider: ICreateResponseFromDBProvider
	{
		private readonly FrmEligSQLRequests _frm270SqlEligibility;
		/// <summary>
		/// Created on the first create-response click and reused; the send handler uses this same
		/// instance.
		/// </summary>
		private Create271FileService clsCreate271;

		public CreateResponseFromDBProvider(FrmEligSQLRequests frm270SqlEligibility)
		{
			_frm270SqlEligibility = frm270SqlEligibility;
		}

		public void ToolStripBtnCreateResponse_Click(object sender, EventArgs e)
		{
			try
			{
				// After the clear, CurrentID becomes 1, so the request is stored under key 1, the
				// key read back after the dialog.
				HandlerEligibility.colEBI.Clear();

				HandlerEligibility.CurrentID = HandlerEligibility.colEBI.Count + 1;
				HandlerEligibility.CurrentItem = SqlToArray270.GetRequest(_frm270SqlEligibility._db, _frm270SqlEligibility.txtID.Text,
					_frm270SqlEligibility._headerTable, _frm270SqlEligibility._detailTable);

				HandlerEligibility.colEBI.Add(HandlerEligibility.CurrentID, HandlerEligibility.CurrentItem.StringValue);

				string outputFileName = _frm270SqlEligibility.txtFilename.Text;
				using (Frm271CreateResponse frmCreate271 = new Frm271CreateResponse(outputFileName, true))
				{
					// Anything but OK in the confirmation dialog stops without building a
					// response.
					if (frmCreate271.ShowDialog(_frm270SqlEligibility) != DialogResult.OK)
					{
						return;
					}
				}

				HandlerEligibility.CurrentID = 1;
				HandlerEligibility.CurrentItem = new DynamicArray(HandlerEligibility.colEBI[1]);

				// When both field 104 (value 1) and field 100 are empty there is nothing to
				// answer, so it stops silently.
				if (HandlerEligibility.CurrentItem.Value(104, 1).StringValue == "" && HandlerEligibility.CurrentItem.Field(100).StringValue == "")
				{
					return;
				}

				if (clsCreate271 == null)
				{
					clsCreate271 = new Create271FileService();
				}


				// CreateFile reports its own problems, so a failure just returns here.
				if (!clsCreate271.CreateFile(outputFileName, HandlerEligibility.colEBI))
				{
					return;
				}
				_frm270SqlEligibility.tsbViewReport.Visible = true;
				_frm270SqlEligibility.tsbViewFile.Visible = true;

				SQLExport271 exportToSQLFromSQL = new SQLExport271();
				// The database export is separate from the file: if it cannot start, the user is
				// warned but the written file stays.
				if (exportToSQLFromSQL.Initialize())
				{
					exportToSQLFromSQL.ShortFileName = clsCreate271.ShortFileName;
					exportToSQLFromSQL.WriteHeader(HandlerEligibility.CurrentItem, clsCreate271.ShortFileName);
					exportToSQLFromSQL.WriteSQLResponseRecord(HandlerEligibility.CurrentItem, true, true);
					exportToSQLFromSQL.Finish();
				}
				else
				{
					HIPAAMessageBox.ShowWarning("Can't save response into database", "");
				}

				if (EdiExchange.EdiExchangeIsUsed)
				{
					// Starts a fresh log item, whose text is shown if the compliance check finds
					// errors.
					HIPAAUtilities.LogUtil.NewLogItem();
					ComplianceCheck compCheck = new ComplianceCheck();
					bool hasErrors;
					// The Send button is shown only when the compliance check on the written file
					// returns true.
					_frm270SqlEligibility.tsbSendFile.Visible = compCheck.ProcessOutgoingFile(Create271FileService.StrOutfile, out hasErrors);
					if (hasErrors)
					{
						using (HIPAAUtilities.FrmProcessResults f = new HIPAAUtilities.FrmProcessResults {txtProcessResults = { Text = LogEligibility.Instance.ItemLogStringValue() } })
						{
							f.ShowDialog();
						}
					}
				}

				if (HIPAAMessageBox.ShowConfirmation("The file " + Create271FileService.StrOutfile + " has been created.  Do you want to see it?",
					"Response File", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					Commands270.ShowEdiEditor(_frm270SqlEligibility);
				}
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
			}
		}

		public void TsbViewFile_Click(object sender, EventArgs e)
		{
			Commands270.ShowEdiEditor(_frm270SqlEligibility);
		}

		/// <summary>
		/// Sending is possible only with EDI exchange, and uses the service left by a previous
		/// create-response click.
		/// </summary>
		public void TsbSendFile_Click(object sender, EventArgs e)
		{
			try
			{
				if (!EdiExchange.EdiExchangeIsUsed)
				{
					return;
				}

				if (clsCreate271.SendFileResponse())
				{
					HIPAAMessageBox.ShowInformation("File " + Create271FileService.StrOutfile + " was sent successfully!", "");
                }
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
			}
		}

		public void TsbViewReport_Click(object sender, EventArgs e)
		{
			try
			{
				FrmHipaaPrintPreview frm = new FrmHipaaPrintPreview((LogUtil) LogEligibility.Instance,
					(RegistryUtil) RegistryEligResponder.GetRegistryWrapper());
				// The report is built from the shared colEBI and the file name currently in the
				// form; print events are wired before the preview opens.
				PrintForm271 pf = new PrintForm271(_frm270SqlEligibility.txtFilename.Text);
				pf.SetRecordSet(HandlerEligibility.colEBI);
				frm.Document = new System.Drawing.Printing.PrintDocument();
				if (frm.Document != null)
				{
					frm.Document.BeginPrint += new PrintEventHandler(pf.BeginPrint);
					frm.Document.PrintPage += new PrintPageEventHandler(pf.PrintPage);
					frm.ShowDialog(_frm270SqlEligibility);
				}
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex.Message);
			}
		}
	}
}
