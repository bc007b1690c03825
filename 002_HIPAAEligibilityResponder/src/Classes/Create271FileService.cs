/*
 * Builds an outgoing 271 eligibility response from queued request records, writes it to an outbox
 * directory, and can then send it, move the processed source file and stamp covered members in the
 * database with the file's name and time. CreateFile runs the batch path: it loads the company
 * setup, picks the file version, uses the first record to find the trading partner and start the
 * document, adds one transaction per record, wraps up and writes via WriteToFile. The autoresponse
 * path splits that work across one CreateAutoresponse call per record, with firstRecord true only
 * on the first, followed by WrapUpAutoresponse. WriteToFile sets the static StrOutfile, the short
 * file name and the creation time, so SendFileResponse and SaveFileDataToDB must come after it.
 * FinishWorkWithDB closes the connection that the autoresponse path opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibility;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using EDI_Exchange.Classes;
using FileNames = EDI_Exchange.Classes.FileNames;

namespace HIPAAEligibilityResponder.Classes
{
	public class Create271FileService : CreateEligFileService
	{
		/// <summary>
		/// Accumulates the response text and holds the transaction count and the connection-failure
		/// flag that callers read back.
		/// </summary>
		private readonly Create271String _create271;
		/// <summary>
		/// Stamped right after a successful write and stored with the short file name by
		/// SaveFileDataToDB.
		/// </summary>
		private DateTime _fileCreationTime;

		/// <summary>
		/// Filled by GetCompany and passed to both Start271 and WriteToFileResponse, so GetCompany
		/// must succeed before either.
		/// </summary>
		private CompanySetup _itemCompany;
		private DynamicArray _currentItem;
		/// <summary>
		/// Both database members stay null unless a license exists and either the database feature
		/// is off or the database is licensed; SaveFileDataToDB and FinishWorkWithDB then do
		/// nothing.
		/// </summary>
		private readonly SqlToArrayCovered _sqlToArray;
		private readonly DatabaseEligibility _db;

		public string ResultString { get { return _create271 == null ? "" : _create271.ResultString; } }

		/// <summary>
		/// Set by DefineFileVersion at the start of each build and passed to Start271.
		/// </summary>
		public string FileVersion { get; private set; }

		public Create271FileService()
		{
			_create271 = new Create271String();

			if (Program.License != null)
			{
				if (!Program.License.Features.Database || Program.License.DatabaseIsLicensed)
				{
					_db = new DatabaseEligibility();
					_sqlToArray = new SqlToArrayCovered(_db);
				}
			}
		}

		/// <summary>
		/// Returns true only when the file was actually moved; fullName is rewritten to the
		/// destination only when nothing was there to overwrite. Any exception is logged and gives
		/// false.
		/// </summary>
		public bool Move_Processed_File(ref string fullName, string shortName, string payloadID = "")
		{
			try
			{
				if (shortName == "")
                    return false;

				// With EDI exchange the processed folder is per trading partner and payload;
				// otherwise it comes from the ProcessedFilesDir registry value.
				string strProcessedFileDir = EdiExchange.EdiExchangeIsUsed ? EdiExchange.GetProcessedFileDirForTP(_tradingPartnerId, "270", _tradingPartner, payloadID) : _reg.RegistryValue("ProcessedFilesDir");

				if (System.String.IsNullOrEmpty(strProcessedFileDir))
				{
					HIPAAMessageBox.ShowWarning("You have not setup yet the Directory structure for files.", "");
					FrmSetUp frm = new FrmSetUp();
					frm.ShowDialog();
					return false;
				}

                string destinationFileName = strProcessedFileDir + "\\" + shortName;

                if (File.Exists(fullName))
                {
                    // Paths are compared as plain strings, so an identical path means the file
                    // already sits in the processed folder.
                    if (destinationFileName == fullName)
                    {
                        HIPAAMessageBox.ShowWarning("File is already in Processed folder!", "");
                        return false;
                    }
                    if (File.Exists(destinationFileName))
                    {
                        if (HIPAAMessageBox.ShowConfirmation("The file " + shortName + " exists in Processed folder. Do you want to overwrite it?", "File exists", MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
                        {
                            // File.Move throws when the destination exists, so the old copy is
                            // deleted first after the user agrees.
                            File.Delete(destinationFileName);
                            File.Move(fullName, destinationFileName);
                            return true;
                        }
                        else
                        {
                            HIPAAMessageBox.ShowWarning("File " + shortName + " was not moved.", "");
                            return false;
                        }
                    }
                    else
                    {
                        File.Move(fullName, destinationFileName);
                        fullName = destinationFileName;
                        return true;
                    }
                }
                else
                {
                    HIPAAMessageBox.ShowWarning("Processed file "+ fullName +" does not exist","");
                }
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
			}
			return false;
		}

		/// <summary>
		/// Sends whatever file the last WriteToFile produced, since StrOutfile is static.
		/// </summary>
		public bool SendFileResponse()
		{
			return SendFileResponse(StrOutfile);
		}

		public bool SendFileResponse(string fileName)
		{
			try
			{
				// SQL connection settings must be present in the registry before anything is sent.
				if (_reg.IsNullOrEmpty("Database") ||
					_reg.IsNullOrEmpty("Type") ||
					_reg.IsNullOrEmpty("Database"))
				{
					HIPAAMessageBox.ShowWarning("Please give SQL connection information", "");
					return false;
				}

				string response = _create271.ResultString;

				// The response text goes out under transaction type 271 with the ISA05 and GS02
				// values held for this trading partner; the sender's result is returned as is.
				return SendFile.SendFileResponse(_tradingPartnerId, "271", fileName, ref response, _isa05, _gs02, null);
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
				return false;
			}
		}

		public bool WriteToFile(string shortFileName, string payloadID = "")
		{
			// OutboxRoot is filled by CheckOutbox, which CreateFile calls before this; with EDI
			// exchange a per-trading-partner outbox replaces it.
			string strOutboxRoot = OutboxRoot;
			if (EdiExchange.EdiExchangeIsUsed)
			{
				strOutboxRoot = FileNames.DefaultOutbox.GetOutboxDirForTP(_tradingPartnerId, "271", _tradingPartner, payloadID);
			}

			// Returns the full output path, or an empty string on failure, and gives the short
			// name back through _shortFileName.
			StrOutfile = EdiExchange.WriteToFileResponse(strOutboxRoot, shortFileName, "271", _create271.ResultString,
				_create271.InterchangeID, _itemCompany, _tradingPartner, LogEligibility.Instance, out _shortFileName);

			_fileCreationTime = DateTime.Now;

			return StrOutfile != "";
		}

		public bool CheckOutbox()
		{
			// Refreshes OutboxRoot on every check so a changed setting takes effect; the directory
			// must also exist on disk.
			GetOutboxRoot();

			if (string.IsNullOrEmpty(OutboxRoot) || !Directory.Exists(OutboxRoot))
			{
				LogEligibility.Instance.ErrorMessage("You have not setup Directories for Response and Processed file. No action performed. Please do this first");
				return false;
			}
			return true;
		}

		private void GetOutboxRoot()
		{
			if (EdiExchange.EdiExchangeIsUsed)
			{
				OutboxRoot = FileNames.DefaultOutbox.GetOutboxDir();
			}
			else
			{
				OutboxRoot = _reg.RegistryValue("Outbox");
			}
		}

		protected string OutboxRoot { get; set; }

		private bool GetCompany()
		{
			try
			{
				// Cleared first so the flag reflects only this read: set on a connection failure,
				// left false when the company is simply missing.
				_create271.ConnectionIsFailed = false;

				using (CompanySetup itemCompany = new CompanySetup(_reg, LogEligibility.Instance))
				{

					if (!itemCompany.ReadCompany(null, false))
					{
						if (itemCompany.OpenConnectionFailed)
						{
							_create271.ConnectionIsFailed = true;
						}
						else
						{
							LogEligibility.Instance.ErrorMessage("You have not setup your company information. No meaningful EDI file can be created. Please do this first");
						}
						return false;
					}
					_itemCompany = itemCompany;
				}

				return true;
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
				return false;
			}
		}

		/// <summary>
		/// Dictionary keys are ignored; each value is a serialized record, handled in enumeration
		/// order. With an empty dictionary Start271 is never called, but WrapUp and the write still
		/// run.
		/// </summary>
		public bool CreateFile(string shortFileName, Dictionary<long, string> colEBI, string payloadID = "")
		{
			try
			{
				if (!GetCompany())
					return false;

				bool firstRecord = true;
				DefineFileVersion(HandlerEligibility.version);
				foreach (var entry in colEBI)
				{
					_currentItem = new DynamicArray(entry.Value);
					if (firstRecord)
					{
						// The trading partner is taken from the first record only, so every record
						// in the batch goes under it.
						FindTP(_currentItem);

						// A failed start opens company setup so the user can correct it, and the
						// file is abandoned.
						if (!_create271.Start271(_itemCompany, _tradingPartner, _currentItem, FileVersion))
						{
							FrmCompanySetup cc = new FrmCompanySetup(_reg, LogEligibility.Instance, "CompanySetup.htm",
								DictionariesEligibility.EntityCode, false);
							cc.ShowDialog();

							return false;
						}

						firstRecord = false;
					}


					_create271.CreateTransaction(_currentItem);
				}

				_create271.WrapUp();
				
				// A missing outbox opens directory setup instead of writing, and the build is
				// reported as failed.
				if (CheckOutbox())
				{
					if (!WriteToFile(shortFileName, payloadID))
                        return false;
				}
				else
				{
					FrmSetUp frm = new FrmSetUp();
					frm.ShowDialog();
					return false;
				}

				// Even after a successful write, zero transactions count as failure whenever a
				// LastDirectory value is set.
				if (_create271.TransactionsCount == 0 && _reg["LastDirectory"] != null && (string)_reg["LastDirectory"] != "")
					return false;

				return true;
			}
			catch (AbortProcessingException)
			{
				return false;
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
				return false;
			}
		}

		private void DefineFileVersion(string version)
		{
			// Any version text containing "5010", such as "5010", gives 005010X279A1; anything
			// else, such as "4010", gives 004010X092A1.
			FileVersion = version.Contains("5010") ? "005010X279A1" : "004010X092A1";   
		}

		//For autoresponse
		public bool CreateAutoresponse(DynamicArray currentItem, bool firstRecord)
		{
			try
			{
				// Without the database license no record is answered, but the error is logged only
				// once, on the first record.
				if (Program.License.Features.Database && !Program.License.DatabaseIsLicensed)
				{
					if (firstRecord)
					{
						LogEligibility.Instance.ErrorMessage("Autoresponse needs a valid License for work with database.");
					}
					return false;
				}

				DefineFileVersion(HandlerEligibility.version);

				// Connection, company and trading partner are set up only on the first record and
				// reused for later ones; a refused open or a connection not in Open state sets
				// ConnectionIsFailed.
				if (firstRecord)
				{
					_create271.ConnectionIsFailed = !_db.OpenDataConnection(false);

					if (!_create271.ConnectionIsFailed)
					{
						if (_db.CurrentConnection.State != ConnectionState.Open)
						{
							_create271.ConnectionIsFailed = true;
							return false;
						}
					}
					else
					{
						return false;
					}

					if (!GetCompany())
					{
						return false;
					}

					FindTP(currentItem);

					// This passes the derived FileVersion, as CreateFile does.
					if (!_create271.Start271(_itemCompany, _tradingPartner, currentItem, FileVersion))
					{
						return false;
					}
				}

				// Every record, the first included, becomes one transaction; members are looked up
				// through FindMember on the covered-members database object, with the current
				// payload ID.
				_create271.AutoresponseTransaction(currentItem, _sqlToArray.FindMember, Program.PayloadId);
				return true;
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
				return false;
			}
		}

		

		public bool WrapUpAutoresponse()
		{
			try
			{
				// Nothing accumulated means no document to close, so false tells the caller there
				// is nothing to write.
				if (_create271.SbResultString.Length == 0)
				{
					return false;
				}

				_create271.WrapUp();

				return true;
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
				return false;
			}
		}

		/// <summary>
		/// Stamps covered members with the short file name and creation time from the last
		/// WriteToFile; logs only when the update reports success.
		/// </summary>
		public void SaveFileDataToDB()
		{
			try
			{
				if (_sqlToArray == null)
				{
					return;
				}
				if (_create271 == null)
				{
					return;
				}
				bool b = _sqlToArray.SetFileNameAndTimeForMembers(_shortFileName, _fileCreationTime);
				if (b)
				{
					LogEligibility.Instance.LogEvent("\tFile data is saved to Covered Members table");
				}
			}
			catch (Exception e)
			{
				LogEligibility.Instance.ErrorMessage(e);
			}
		}

		public void FinishWorkWithDB()
		{
			if (_db != null)
				_db.CloseConnection();
		}

		/// <summary>
		/// Static, so it is shared by every instance and read by other classes after a file is
		/// written.
		/// </summary>
		public static string StrOutfile = "";
		public static string StrOutPath = "";
	}
}
