/*
 * Delivers outbound EDI files to trading partners and records each delivery in the send log.
 * Send_File optionally PGP-encrypts the file, uploads it by SFTP or FTP/FTPS according to the
 * partner's settings, then moves the local file into an archive folder. MIME and SOAP partners are
 * instead routed through RTClient by the Send_FileWith entry points and the request helpers. The
 * public entry points first fill the shared static mitemLog with fields parsed from the ISA/GS
 * envelope, and the private WriteInSendLog overloads complete and store that row after sending, so
 * the entry point must run before its internal send. The static strFilePath and tradingPartner
 * fields are likewise per-call state that Encrypt_File and WriteInSendLog read back.
 */
using System;
using System.Windows.Forms;
using HIPAAUtilities;
using DynamicArrayNamespace;
using System.IO;
using Chilkat;
using HIPAABase.Messages;

namespace EDI_Exchange.Classes
{
	public class SendFile
	{
		/// <summary>
		/// Path of the file currently being sent; Encrypt_File overwrites it with the encrypted
		/// output path, so Send_File uploads and archives whatever this holds after encryption.
		/// </summary>
		public static string strFilePath;

		/// <summary>
		/// Send-log row shared between a public send entry point, which fills envelope fields 10 to
		/// 12 and record fields 6 to 8, and the WriteInSendLog overloads, which add receiver, type,
		/// date, time and file name before writing it.
		/// </summary>
		static DynamicArray mitemLog;
		/// <summary>
		/// Last receiver passed in; the payload WriteInSendLog overloads read its SendMethod when
		/// updating the 276 send log.
		/// </summary>
		static TradingPartnerUtility tradingPartner;
		/// <summary>
		/// Returns true when the file is delivered or left in the Outbox, and false on any missing
		/// setup, connection, authentication, directory or upload failure; exceptions are logged
		/// and also yield false.
		/// </summary>
		public static bool Send_File(TradingPartnerUtility TradingPartner, string filePath, string fileType)
		{
			tradingPartner = TradingPartner;
			Registry regWrapper = EDI_Exchange.Classes.Registry.GetRegistryWrapper();

			try
			{
				strFilePath = filePath;
				if (TradingPartner != null)
				{
					// Encryption runs first because it may replace strFilePath with the encrypted
					// file's path, which the file name below and the upload both use.
					if(!Encrypt_File(TradingPartner, strFilePath))
						return false;
					// Splits on both backslash and the platform separator so the name is the last
					// segment either way, e.g. C:\Out\claim.x12 gives claim.x12.
					string[] spl = strFilePath.Split('\\', Path.DirectorySeparatorChar);
					string fileName = spl[spl.Length-1];
					// Only FTP continues to the upload code below. Outbox and any unlisted method
					// return true with the file left in place, MIME and SOAP return false here
					// because they are sent through RTClient, and FTP without a host returns
					// false.
					switch (TradingPartner.SendMethod)
					{
						case "Outbox": 
							LogExchange.Instance.LogEvent("\tNo send method defined for " + TradingPartner.EdiIdentification.ReceiverID + ". File successfully written in Outbox.");
							return true;
						case "FTP":
							if(string.IsNullOrEmpty(TradingPartner.RemoteFTP.FTP))
							{
								LogExchange.Instance.ErrorMessage("FTP is not set up for this trading partner. No action taken");
								return false;
							}
							break;
						case "MIME":
							return false;
						case "SOAP":
							return false;
						default: return true;
					}
					// A FTPorSFTP value containing SFTP selects SSH transfer; any other value uses
					// Ftp2, with Explicit or Implicit choosing the TLS mode.
					if (TradingPartner.RemoteFTP.FTPorSFTP.Contains("SFTP"))
					{
						Chilkat.SFtp sFtp = new SFtp();
						// An Archive flag of T turns on the library's verbose logging for this
						// session.
						if (TradingPartner.RemoteFTP.Archive == "T")
							sFtp.VerboseLogging = true;
						sFtp.UnlockComponent("CHILKAT_UNLOCK_CODE");
						
						// Set some timeouts, in milliseconds:
                        sFtp.ConnectTimeoutMs = 5000;
                        sFtp.IdleTimeoutMs = 10000;

						// The port is resolved by FtpScanner from the partner's configured port
						// with both flags false; the FTP branch makes the same call with true and
						// its TLS flag.
						int port = FtpScanner.GetCurrentPort(TradingPartner.RemoteFTP.Port, false, false);
						bool success = sFtp.Connect(TradingPartner.RemoteFTP.FTP, port);
						if (!success)
						{
							LogExchange.Instance.ErrorMessage("Could not connect to the remote SFTP host. File not delivered!\n" + sFtp.LastErrorText);
							return false;
						}

						// PK in the mode string selects key authentication, and UP together with
						// PK sends both password and key; otherwise only user name and password
						// are used.
						if (TradingPartner.RemoteFTP.FTPorSFTP.Contains("PK"))
						{
							Chilkat.SshKey pk = new SshKey();
							// The passphrase and key path come from the PGP section of Registry;
							// an empty passphrase leaves the key's Password unset.
							string password = regWrapper.RegistryValue("SFTP_PassPhrase");
							if (!string.IsNullOrEmpty(password))
								pk.Password = password;

							string pathPriv = regWrapper.RegistryValue("PrivatKeyFile");
							string privKeyText = pk.LoadText(pathPriv);
							if (privKeyText == null)
							{
								LogExchange.Instance.ErrorMessage("No private key found.\n" + pk.LastErrorText);
								return false;
							}
							// The key text must be in OpenSSH private key format; any other
							// content fails here and stops the send.
							success = pk.FromOpenSshPrivateKey(privKeyText);
							if (!success)
							{
								LogExchange.Instance.ErrorMessage("Could not open private key\n" + pk.LastErrorText);
								return false;
							}
							if (TradingPartner.RemoteFTP.FTPorSFTP.Contains("UP"))
							{
								success = sFtp.AuthenticatePwPk(TradingPartner.RemoteFTP.RemoteUser, TradingPartner.RemoteFTP.RemotePassword, pk);
							}
							else
							{
								success = sFtp.AuthenticatePk(TradingPartner.RemoteFTP.RemoteUser, pk);
							}
							if (!success)
							{
								LogExchange.Instance.ErrorMessage("Could not authenticate with private key.\n" + sFtp.LastErrorText);
								return false;
							}
						}
						else
						{
							success = sFtp.AuthenticatePw(TradingPartner.RemoteFTP.RemoteUser, TradingPartner.RemoteFTP.RemotePassword);
							if (!success)
							{
								LogExchange.Instance.ErrorMessage("Could not authenticate with the remote SFTP host. File not delivered!\n" + sFtp.LastErrorText);
								if (sFtp.IsConnected)
									sFtp.Disconnect();
								return false;
							}
						}

						//  Initialize the SFTP subsystem:
						success = sFtp.InitializeSftp();
						if (!success)
						{
							LogExchange.Instance.ErrorMessage("Could not initialize SFTP subsystem. File not delivered!\n" + sFtp.LastErrorText);
							if (sFtp.IsConnected)
								sFtp.Disconnect();
							return false;
						}

						// Upload paths are built from the remote working directory returned by
						// RealPath; if it is empty, paths start at the root, e.g.
						// /folder834/claim.x12.
						string dir = sFtp.RealPath(".", "");
						if (string.IsNullOrEmpty(dir))
							dir = "";
						bool bFoundTypeSpecificFolder = false;
						// A type-specific folder from InboxFolder takes precedence; Put is
						// appended only when no folder matches the file type.
						if (!string.IsNullOrEmpty(TradingPartner.RemoteFTP.InboxFolder))
						{
							string folder;
							bFoundTypeSpecificFolder = FindFtpTypeSpecificFolder(TradingPartner.RemoteFTP.InboxFolder, fileType, out folder);
							if (bFoundTypeSpecificFolder)
								dir += "/" + folder;
						}

						if (!bFoundTypeSpecificFolder && !string.IsNullOrEmpty(TradingPartner.RemoteFTP.Put))
							dir += "/" + TradingPartner.RemoteFTP.Put;

						//  We're going to open a file on the server for writing:
						string handle = sFtp.OpenFile(dir + "/" + fileName, "writeOnly", "createNew");
						// The createNew disposition makes OpenFile fail when a remote file of the
						// same name exists, so nothing is overwritten and the send returns false.
						if (string.IsNullOrEmpty(handle))
						{
							LogExchange.Instance.ErrorMessage("Creating file handle for '" + fileName + "' on server failed.", sFtp.LastErrorText);
							sFtp.Disconnect();
							return false;
						}

						//  Upload from the local file to the SFTP server.
						success = sFtp.UploadFile(handle, strFilePath);
						if (!success)
						{
							LogExchange.Instance.ErrorMessage("Could not upload file '" + strFilePath + "'. Not delivered!\n" + sFtp.LastErrorText);
							sFtp.Disconnect();
							return false;
						}

						sFtp.CloseHandle(handle);
						sFtp.Disconnect();
					}
					else
					{
						Ftp2 ftpUp = new Ftp2();
						ftpUp.UnlockComponent("CHILKAT_UNLOCK_CODE");
						ftpUp.Hostname = TradingPartner.RemoteFTP.FTP;
						ftpUp.Username = TradingPartner.RemoteFTP.RemoteUser;
						ftpUp.Password = TradingPartner.RemoteFTP.RemotePassword;
						// Explicit requests TLS after connecting (AUTH TLS) and Implicit uses TLS
						// from the start; any other value keeps the component's default settings.
						if (TradingPartner.RemoteFTP.FTPorSFTP == "Explicit")
						{
							ftpUp.AuthTls = true;
							ftpUp.Ssl = false;
						}
						else if (TradingPartner.RemoteFTP.FTPorSFTP == "Implicit")
						{
							ftpUp.AuthTls = false;
							ftpUp.Ssl = true;
						}
						// Ssl is read after the Explicit/Implicit block above sets it, so the
						// port is chosen from the configured TLS mode.
						ftpUp.Port = FtpScanner.GetCurrentPort(TradingPartner.RemoteFTP.Port, true, ftpUp.Ssl);
						// AutoFeat and AutoSetUseEpsv let the component query server features
						// after connecting and decide on EPSV by itself.
						ftpUp.AutoFeat = true;
						ftpUp.AutoSetUseEpsv = true;
						bool success;

						//  Connect and login to the FTP server.
						bool fm = ftpUp.Connect();

						// Passive mode is set after Connect; it applies to the data connection
						// that PutFile opens.
						ftpUp.Passive = true;

						if (fm == false)
						{
							LogExchange.Instance.ErrorMessage("Could not connect to the remote ftp host. File not delivered!\n" + ftpUp.LastErrorText);
							return false;
						}
						bool bFoundTypeSpecificFolder = false;
						// When InboxFolder is set, the client changes to /folder even if no folder
						// matches the type, in which case folder is empty and the target is /; the
						// Put folder below can then still apply.
						if (!string.IsNullOrEmpty(TradingPartner.RemoteFTP.InboxFolder))
						{
							string folder;
							bFoundTypeSpecificFolder = FindFtpTypeSpecificFolder(TradingPartner.RemoteFTP.InboxFolder, fileType, out folder);
							if (ftpUp.ChangeRemoteDir("/" + folder) == false)
							{
								LogExchange.Instance.ErrorMessage("Could not navigate to ftp put directory. File not delivered!\n" + ftpUp.LastErrorText);
								return false;
							}
						}

						// The directory change runs only when the first two conditions hold, since
						// && stops at the first false operand.
						if (!bFoundTypeSpecificFolder && 
							!string.IsNullOrEmpty(TradingPartner.RemoteFTP.Put) && ftpUp.ChangeRemoteDir("/" + TradingPartner.RemoteFTP.Put) == false)
						{
							LogExchange.Instance.ErrorMessage("Could not navigate to ftp put directory. File not delivered!\n" + ftpUp.LastErrorText);
							return false;
						}

						success = ftpUp.PutFile(strFilePath, fileName);
						if (success == false)
						{
							LogExchange.Instance.ErrorMessage("Could not drop File " + strFilePath + ". Not delivered!\n" + ftpUp.LastErrorText);
							// After a failed upload the remote name is deleted, removing any
							// partial file left under it.
							ftpUp.DeleteRemoteFile(fileName);
							return false;
						}
					}
					// Archiving happens only after a successful upload and moves the possibly
					// encrypted file at strFilePath, not the original path.
					Archive_File(strFilePath);
					LogExchange.Instance.LogEvent("\tFile " + strFilePath + " sent successfully!");
					return true;
				}
				else
					return false;
			}
			catch (Exception ex)
			{
				LogExchange.Instance.ErrorMessage(ex);
				return false;
			}
		}

		// Ftp inbox folders in Trading partner object looks like:
		// "835;834;837;276;277|folder1/folder2;834|folder834;837|folder837;277|folder277;276|folder276;"
		private static bool FindFtpTypeSpecificFolder(string inboxFolders, string fileType, out string folder)
		{
			folder = "";
			// Entries are separated by semicolons and map types to folders as type|folder; the
			// first entry that starts with the type and has a folder wins. For 834 with the sample
			// string, the bare 834 entry is skipped and 834|folder834 yields folder834; for 277
			// the result is folder1/folder2.
			string[] spInboxFolders = inboxFolders.Split(';');
			foreach (string subFolders in spInboxFolders)
			{
				if (subFolders.StartsWith(fileType))
				{
					int pos = subFolders.IndexOf('|');
					// pos > 0 requires a type before the bar, and pos < Length-1 requires at least
					// one character after it.
					if (pos > 0 && pos < subFolders.Length-1)
					{
						folder = subFolders.Substring(pos+1);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Null, empty or Success results, and anything not starting with an ISA segment, are
		/// ignored; otherwise the response is written into the Inbox and, if a file was written,
		/// passed to AutoprocessFile.
		/// </summary>
		public static void GetAndProcessResponse(string result, string type, string shortFileName, EdiCommands cmd,LogUtil log, string interchangeID, CompanySetup itemCompany, TradingPartnerUtility tradingPartner)
		{
			if (string.IsNullOrEmpty(result) || result == "Success")
				return;
			if (!result.StartsWith("ISA"))
				return;
			string dir = EdiExchange.GetInboxDir();
			string outFile;
			string respFile = EdiExchange.WriteToFileResponse(dir, shortFileName, type, result, interchangeID, itemCompany,
				tradingPartner, log, out outFile);
			if (!string.IsNullOrEmpty(respFile))
				EdiExchange.AutoprocessFile(cmd, Path.Combine(dir, outFile),"",false);
		}
	
		/// <summary>
		/// Entry point for sends with no payload ID: prepares mitemLog from the payload's ISA
		/// header, then sends through Send_FileWithoutPayloadIDInternal, which writes the log row.
		/// </summary>
		public static string Send_FileWithoutPayloadID(string payloadType, TradingPartnerUtility receiver, string senderID,
														string fileName, string filePath, string payload, 
														out string responsePayloadType, bool isBatch = false, DynamicArray records = null)
		{
			tradingPartner = receiver;
			mitemLog = new DynamicArray();
			// Field 10 holds the first 106 characters, the fixed-length ISA segment, and field 11
			// the nine characters at offset 90, the ISA13 interchange control number.
			mitemLog.Field(10).StringValue = payload.Substring(0, 106).Trim();
			if (!string.IsNullOrEmpty(payload))
				mitemLog.Field(11).StringValue = payload.Substring(90, 9).Trim(); // we don't need to check which delimiter is used, as 11th element will trim anything beyond
			if (records != null)
			{
				// Record identifiers 1 to 3 of records go to log fields 6 to 8.
				mitemLog.Field(6).StringValue = records.Field(1).StringValue;
				mitemLog.Field(7).StringValue = records.Field(2).StringValue;
				mitemLog.Field(8).StringValue = records.Field(3).StringValue;
			}

			return Send_FileWithoutPayloadIDInternal(payloadType, receiver, senderID, fileName, filePath, out responsePayloadType, isBatch);
		}

		/// <summary>
		/// Same as Send_FileWithoutPayloadID but also extracts GS06 into field 12 and logs under
		/// the payload ID.
		/// </summary>
		public static string Send_FileWithPayloadID(string payloadType, TradingPartnerUtility receiver, string senderID,
			string fileName, string filePath, string payloadID, string payload, out string responsePayloadType, bool isBatch = false,
			DynamicArray records = null, DBHelper helper = null, bool debugLogs = false)
		{
			tradingPartner = receiver;
			mitemLog = new DynamicArray();
			mitemLog.Field(10).StringValue = payload.Substring(0, 106).Trim();
			if (!string.IsNullOrEmpty(payload))
			{
				mitemLog.Field(11).StringValue = payload.Substring(90, 9).Trim(); // we don't need to check which delimiter is used, as 11th element will trim anything beyond
				// Index 105 is the ISA segment terminator; the next terminator is searched within
				// 90 characters from 106 to cut out the GS segment, whose element separator is its
				// third character. For GS*HC*S*R*D*T*17*X*V the split gives nine parts and part 6,
				// 17, is stored as the group control number.
				char delim = payload[105];
				int ePos = payload.IndexOf(delim, 106, 90);
				if (ePos > 106)
				{
					string payLoad = payload.Substring(106, ePos - 106);
					if (payLoad.StartsWith("GS"))
					{
						char payloadDelim = payLoad[2];
						string[] arrPayload = payLoad.Split(payloadDelim);
						if (arrPayload.Length > 7)
							mitemLog.Field(12).StringValue = arrPayload[6].Trim();
					}
				}
			}
			if (records != null)
			{
				mitemLog.Field(6).StringValue = records.Field(1).StringValue;
				mitemLog.Field(7).StringValue = records.Field(2).StringValue;
				mitemLog.Field(8).StringValue = records.Field(3).StringValue;
			}

			return Send_FileWithPayloadIDInternal(payloadType, payloadID, receiver, senderID, fileName, filePath, 
				out responsePayloadType, isBatch, helper, debugLogs);
		}

		/// <summary>
		/// Overload for a payload sent as text rather than a file: the given payloadID goes
		/// straight into field 12, and SendPayloadInternal hands the payload to
		/// RTClient.SendRTEDIPayload whatever the SendMethod.
		/// </summary>
		public static string Send_FileWithPayloadID(string payloadType, TradingPartnerUtility receiver, string senderID, string payloadID, string payload,
		string fileName, string filePath, out string responsePayloadType, DBHelper helper = null)
		{
			tradingPartner = receiver;

			mitemLog = new DynamicArray();
			mitemLog.Field(10).StringValue = payload.Substring(0, 106).Trim();
			if (!string.IsNullOrEmpty(payload))
				mitemLog.Field(11).StringValue = payload.Substring(90, 9).Trim(); // we don't need to check which delimiter is used, as 11th element will trim anything beyond
			mitemLog.Field(12).StringValue = payloadID;

			return SendPayloadInternal(payloadType, payloadID, receiver, senderID, payload, fileName, filePath, out responsePayloadType, helper);
		}

		#region private internal
		private static string Send_FileWithoutPayloadIDInternal(string payloadType, TradingPartnerUtility receiver, string senderID,
														string fileName, string filePath, 
														out string responsePayloadType, bool isBatch = false)
		{
			tradingPartner = receiver;
			string result;
			// MIME and SOAP partners go through RTClient, batch or real time per isBatch; other
			// methods use Send_File and map its result to Success or null, with an empty response
			// type.
			if (receiver.SendMethod == "MIME" || receiver.SendMethod == "SOAP")
			{
				result = isBatch ? RTClient.SendBatchEDI(payloadType, receiver, senderID, fileName, filePath, out responsePayloadType)
					: RTClient.SendRTEDI(payloadType, receiver, senderID, fileName, filePath, out responsePayloadType);
			}
			else
			{
				result = Send_File(receiver, filePath, payloadType) ? "Success" : null;
				responsePayloadType = "";
			}
			// The log row is written whether or not the send succeeded.
			WriteInSendLog(payloadType, receiver, fileName, "");
			return result;
		}

		private static string Send_FileWithPayloadIDInternal(string payloadType, string payloadID, TradingPartnerUtility receiver,
			string senderID, string fileName, string filePath, out string responsePayloadType, bool isBatch = false,
			DBHelper helper = null, bool debugLogs = false)
		{
			// Elapsed time covers the send only and is logged as whole minutes plus the seconds
			// and milliseconds components.
			DateTime start = DateTime.Now;
			string result;
			if (receiver.SendMethod == "MIME" || receiver.SendMethod == "SOAP")
			{
				result = isBatch ? RTClient.SendBatchEDI(payloadType, payloadID, receiver, senderID, fileName, filePath, out responsePayloadType) :
					RTClient.SendRTEDI(payloadType, receiver, senderID, fileName, filePath, out responsePayloadType, payloadID, helper, debugLogs);
			}
			else
			{
				result = Send_File(receiver, filePath, payloadType) ? "Success" : null;
				responsePayloadType = "";
			}
			TimeSpan duration = DateTime.Now - start;
			LogExchange.Instance.LogEvent(String.Format("\tIt took {0} minutes, {1}.{2} seconds to send this file",(int)duration.TotalMinutes, duration.Seconds,duration.Milliseconds));
			WriteInSendLog(payloadType, receiver, fileName, payloadID);
			return result;
		}

		private static string SendPayloadInternal(string payloadType, string payloadID, TradingPartnerUtility receiver,
					string senderID, string payload, string fileName, string filePath,
					out string responsePayloadType, DBHelper helper = null)
		{
			DateTime start = DateTime.Now;
			string result = RTClient.SendRTEDIPayload(payloadType, receiver, senderID, payload, out responsePayloadType, payloadID, helper);
			
			TimeSpan duration = DateTime.Now - start;
			LogExchange.Instance.LogEvent(String.Format("\tIt took {0} minutes, {1}.{2} seconds to send this file",
				(int)duration.TotalMinutes, duration.Seconds, duration.Milliseconds));
			// Uses the payload-ID overload of WriteInSendLog, which keys the row as
			// receiver*payloadID.276.
			WriteInSendLog(payloadType, receiver, payloadID);
			return result;
		}

		/// <summary>
		/// The three request helpers below act only for MIME or SOAP partners; for any other send
		/// method they return null with an empty response type.
		/// </summary>
		public static string Request_Ack(string payloadType, string payloadID, TradingPartnerUtility receiver, string senderID,
			out string responsePayloadType)
		{
			if (receiver.SendMethod == "MIME" || receiver.SendMethod == "SOAP")
			{
				return RTClient.Request999(payloadType, payloadID, receiver, senderID, out responsePayloadType);
			}
			responsePayloadType = "";
			return null;
		}

		public static string Ack_Submit(string payloadID, TradingPartnerUtility receiver, string senderID,
				string filePath, out string responsePayloadType)
		{
			if (receiver.SendMethod == "MIME" || receiver.SendMethod == "SOAP")
				return RTClient.SendBatchResultsAck(payloadID, receiver, senderID, filePath, out responsePayloadType);
			responsePayloadType = "";
			return null;
		}

		public static string Request_Reqults(string payloadType, string payloadID, TradingPartnerUtility receiver,
					string senderID, out string responsePayloadType)
		{
			if (receiver.SendMethod == "MIME" || receiver.SendMethod == "SOAP")
				return RTClient.SendBatchResultsRequest(payloadType, payloadID, receiver, senderID, out responsePayloadType);
			responsePayloadType = "";
			return null;
		}
		#endregion private internal

		/// <summary>
		/// Returns false when the file is missing or encryption throws, true without changes when
		/// the partner's mode is not PGP, and otherwise the result of EncryptAndSign.
		/// </summary>
		public static bool Encrypt_File(TradingPartnerUtility TradingPartner, string FilePath)
		{
			try
			{
				if (!File.Exists(FilePath))
				{
					LogExchange.Instance.ErrorMessage("File not found for encryption. Path: " + FilePath);
					return false;
				}
				if (TradingPartner.Encryption.PGPorEncryption != "PGP")
					return true;
				// The encrypted output path is written into the static strFilePath, which is how
				// Send_File picks up the file to upload.
				return Encryption.EncryptAndSign(TradingPartner.Encryption.Certificate, FilePath, out strFilePath, true);
			}
			catch (Exception ex)
			{
				LogExchange.Instance.ErrorMessage(ex);
				return false;
			}
		}

		/// <summary>
		/// Moves a sent file into a folder named after its parent folder plus Archive, e.g.
		/// C:\Out\claim.x12 goes to C:\OutArchive\claim.x12; a missing file is ignored.
		/// </summary>
		public static void Archive_File(string filePath)
		{
			if (!File.Exists(filePath))
				return;
			int pos = filePath.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
			string fileName = filePath.Substring(pos + 1);
			string archiveDir = filePath.Substring(0, pos) + "Archive";
			if (!Directory.Exists(archiveDir))
				Directory.CreateDirectory(archiveDir);
			string archiveName = fileName;
			// On a name clash, the source's creation date in the culture's short format, with
			// slashes turned into underscores, is inserted before the extension; a name without an
			// extension, or starting with its dot, keeps its name and replaces the old archive
			// copy.
			if (File.Exists(archiveDir + "\\" + fileName))
			{
				pos = fileName.LastIndexOf('.');
				if (pos > 0)
				{
					string baseName = fileName.Substring(0, pos);
					DateTime created = File.GetCreationTime(filePath).Date;
					archiveName = baseName + "_" + created.ToShortDateString().Replace('/', '_') + fileName.Substring(pos);
				}
			}
			// File.Move fails if the target exists, so any archive file with the final name is
			// deleted first.
			if (File.Exists(archiveDir + "\\" + archiveName))
				File.Delete(archiveDir + "\\" + archiveName);
			File.Move(filePath, archiveDir + "\\" + archiveName);
		}

		#region sql functions

		/// <summary>
		/// Looks up the trading partner by ID together with the ISA05 and GS02 values, then
		/// delegates to the ISqlToArrayExchange overload.
		/// </summary>
		public static bool SendFileResponse(string tradingPartnerId, string transactionType, string fileName, ref string strText,
			string ISA_05, string GS_02, DynamicArray recordIds = null)
		{
			try
			{
				SqlToArrayExchange mySql = new SqlToArrayExchange();
				TradingPartnerUtility tradingPartner = mySql.ReadTradingPartnerSQLEx(tradingPartnerId, ISA_05, GS_02);
				return SendFileResponse(mySql, tradingPartner, transactionType, fileName, ref strText, recordIds);
			}
			catch (Exception ex)
			{
				LogExchange.Instance.ErrorMessage(ex);
				return false;
			}
		}

		public static bool SendFileResponse(TradingPartnerUtility tradingPartner, string transactionType, string fileName, ref string strText,
			DynamicArray recordIds = null)
		{
			try
			{
				return SendFileResponse(new SqlToArrayExchange(), tradingPartner, transactionType, fileName, ref strText, recordIds);
			}
			catch (Exception ex)
			{
				LogExchange.Instance.ErrorMessage(ex);
				return false;
			}
		}

		/// <summary>
		/// Sends a response file to the partner and, on success, writes a send-log row; the early
		/// exits for a missing or unfilled partner close the data connection.
		/// </summary>
		public static bool SendFileResponse(ISqlToArrayExchange sqlDA, TradingPartnerUtility tradingPartner, string transactionType, string fileName, ref string strText,
			DynamicArray recordIds = null)
		{
			try
			{
				if (tradingPartner == null)
				{
					LogExchange.Instance.ErrorMessage("Trading Partner was not found in database");
					sqlDA.CloseConnection();
					return false;
				}
				// This name marks a placeholder partner row that has not been filled in.
				if (tradingPartner.Name == "--Please Fill This Record--")
				{
					LogExchange.Instance.ErrorMessage("Trading Partner's Record is not filled.");
					sqlDA.CloseConnection();
					return false;
				}
				if (tradingPartner.SendMethod == "MIME" || tradingPartner.SendMethod == "SOAP")
				{
					string responseType;
					CompanySetup itemCompanySetup = new CompanySetup();
					// The company name from setup is sent as the sender ID, and the file name
					// after the last backslash as the short name.
					HIPAAUtilities.CompanySetup.ReadCompany(EDI_Exchange.Classes.Registry.GetRegistryWrapper(), LogExchange.Instance, out itemCompanySetup);
					string result = Send_FileWithoutPayloadID(transactionType, tradingPartner, itemCompanySetup.Name,
											fileName.Substring(fileName.LastIndexOf("\\") + "\\".Length), fileName,
											strText, out responseType, isBatch: false, records: null);
					if (result == null)
					{
						LogExchange.Instance.ErrorMessage("Response was not sent!");
						return false;
					}
				}
				else
				{
					if (tradingPartner.SendMethod == "FTP" && string.IsNullOrEmpty(tradingPartner.RemoteFTP.FTP))
					{
						// With a visible form the user may fill the partner in, after which the
						// partner is re-read; if the user declines, the send is still attempted
						// and Send_File reports the missing FTP host.
						if (LogUtil.FormIsVisible)
						{
							if (HIPAAMessageBox.ShowConfirmation("FTP is not set up for this trading partner. Please fill the trading partner form",
								"", MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								FrmTradingPartner tradingForm = new FrmTradingPartner(sqlDA, false, null);
								tradingForm.ShowDialog();
								tradingPartner = sqlDA.ReadTradingPartnerUtilitySQLObject(tradingPartner.EdiIdentification.ReceiverID);
							}
						}
						else
						{
							LogExchange.Instance.ErrorMessage("FTP is not set up for this trading partner.");
							sqlDA.CloseConnection();
							return false;
						}
					}
					if (!Send_File(tradingPartner, fileName, transactionType))
					{
						LogExchange.Instance.ErrorMessage("Response was not sent!");
						return false;
					}
				}
				//add row to send log
				WriteInSendLog(sqlDA, tradingPartner, transactionType, fileName, strText, recordIds);
				return true;
			}
			catch (Exception ex)
			{
				LogExchange.Instance.ErrorMessage(ex);
				return false;
			}
		}

		/// <summary>
		/// Writes the database send-log row for a response; for 276 transactions it instead updates
		/// SendLog under TradingPartnerId*shortFileName.
		/// </summary>
		private static void WriteInSendLog(ISqlToArrayExchange sqlDA, TradingPartnerUtility tradingPartner, string transactionType, string fileName, string strText,
			DynamicArray recordIds)
		{
			int fileNamePos = fileName.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
			string shortFileName = (fileNamePos >= 0 && fileNamePos < fileName.Length - 1) ? fileName.Substring(fileNamePos + 1) : fileName;
			// The test is whether transactionType occurs within the text 276, so 276 itself
			// matches.
			if ("276".Contains(transactionType))
			{
				string key = tradingPartner.TradingPartnerId + "*" + shortFileName;
				SendLog sl = new SendLog(LogExchange.Instance);
				sl.UpdateAfterSend(key, tradingPartner.SendMethod, true);
			}
			else
			{
				DynamicArray itemLog = new DynamicArray();

				itemLog.Field(1).StringValue = tradingPartner.EdiIdentification.ReceiverID;
				itemLog.Field(2).StringValue = transactionType;
				// Date and time are stored through Iconv with the D and MT conversions into fields
				// 3 and 4.
				itemLog.Iconv(DateTime.Today.ToLongDateString(), "D", new int[] { 3 });
				itemLog.Iconv(DateTime.Now.ToLongTimeString(), "MT", new int[] { 4 });

				// Field 10 is filled only for text longer than 300 characters and field 11 only
				// for text longer than 99, so a short text leaves them empty.
				if (strText?.Length > 300)
					itemLog.Field(10).StringValue = strText.Substring(0, 300);
				if (strText?.Length > 99)
					itemLog.Field(11).StringValue = strText.Substring(90, 9).Trim();
				// GS06 is stored without leading zeros, e.g. 000000017 becomes 17.
				itemLog.Field(12).StringValue = GetGS06(strText)?.TrimStart('0');
				itemLog.Field(5).StringValue = shortFileName;
				if (recordIds != null)
				{
					// Here record identifiers 3 to 5 fill fields 6 to 8, unlike the entry points
					// above, which use identifiers 1 to 3.
					itemLog.Field(6).StringValue = recordIds.Field(3).StringValue;
					itemLog.Field(7).StringValue = recordIds.Field(4).StringValue;
					itemLog.Field(8).StringValue = recordIds.Field(5).StringValue;
				}
				sqlDA.WriteInSendLog(tradingPartner.EdiIdentification.ReceiverID + "*" + shortFileName, itemLog);
				sqlDA.CloseConnection();
			}
		}

		/// <summary>
		/// Completes mitemLog, prepared by an entry point, and stores it; without a payload ID the
		/// key is receiver**file, e.g. ABC**claim.x12, and with one the payload ID alone is the
		/// key.
		/// </summary>
		private static void WriteInSendLog(string payloadType, TradingPartnerUtility receiver, string fileName, string PayloadId = "")
		{
			// Only backslash separates the folder here, unlike the other file-name overload.
			int fileNamePos = fileName.LastIndexOf('\\');
			string shortFileName = (fileNamePos >= 0 && fileNamePos < fileName.Length - 1) ? fileName.Substring(fileNamePos + 1) : fileName;
			SqlToArrayExchange sqlDA = new SqlToArrayExchange();
			if (mitemLog == null)
				mitemLog = new DynamicArray();

			mitemLog.Field(1).StringValue = receiver.EdiIdentification.ReceiverID;
			mitemLog.Field(2).StringValue = payloadType;
			mitemLog.Iconv(DateTime.Today.ToLongDateString(), "D", new int[] { 3 });
			mitemLog.Iconv(DateTime.Now.ToLongTimeString(), "MT", new int[] { 4 });
			mitemLog.Field(5).StringValue = shortFileName;
			string strKey = string.IsNullOrEmpty(PayloadId) ? 
				receiver.EdiIdentification.ReceiverID + "*" + PayloadId + "*" + shortFileName : PayloadId;
			sqlDA.WriteInSendLog(strKey, mitemLog, PayloadId);
			sqlDA.CloseConnection();
		    if ("276".Contains(payloadType))
		    {
				string key = string.IsNullOrEmpty(PayloadId) ? 
					receiver.EdiIdentification.ReceiverID + "*" + PayloadId + "*" + shortFileName : PayloadId;
				SendLog sl = new SendLog(LogExchange.Instance);
				// Reads the send method from the static tradingPartner set by the entry point.
				sl.UpdateAfterSend(key, tradingPartner.SendMethod, true);
			    return;
		    }
		}

	    /// <summary>
	    /// Log writer for text payloads, keyed as receiver*payloadID.276, e.g. ABC*P1.276; a 276
	    /// type also updates SendLog by partner ID.
	    /// </summary>
	    private static void WriteInSendLog(string payloadType, TradingPartnerUtility receiver, string PayloadId)
	    {
		    SqlToArrayExchange sqlDA = new SqlToArrayExchange();
		    if (mitemLog == null)
			    mitemLog = new DynamicArray();

		    mitemLog.Field(1).StringValue = receiver.EdiIdentification.ReceiverID;
		    mitemLog.Field(2).StringValue = payloadType;
		    mitemLog.Iconv(DateTime.Today.ToLongDateString(), "D", new int[] { 3 });
		    mitemLog.Iconv(DateTime.Now.ToLongTimeString(), "MT", new int[] { 4 });
		    sqlDA.WriteInSendLog(receiver.EdiIdentification.ReceiverID + "*" + PayloadId+".276", mitemLog, PayloadId);
		    sqlDA.CloseConnection();
		    if ("276".Contains(payloadType))
		    {
			    SendLog sl = new SendLog(LogExchange.Instance);
			    sl.UpdateAfterSend(tradingPartner.TradingPartnerId, tradingPartner.SendMethod, true);
			    return;
		    }
	    }

	    /// <summary>
	    /// Returns the trimmed GS06 of the first GS segment after the ISA header, or an empty
	    /// string for text under 196 characters or when no well-formed GS segment ends within 90
	    /// characters.
	    /// </summary>
	    private static string GetGS06(string strText)
	    {
		    if (strText == null || strText.Length < 196) // GS* + SenderDuns + ISA15 + ISA16 + ISA15 + ISA16 + ISA15 + ISA16 + ISA16 + GS06 = 106 and just a one GS + up to 90 chars for GS06
			    return "";
					char delim = strText[105];
					int ePos = strText.IndexOf(delim, 106, 90);
					if (ePos > 106)
					{
						string payLoad = strText.Substring(106, ePos - 106);
						if (payLoad.StartsWith("GS"))
						{
							char payloadDelim = payLoad[2];
							string[] arrPayload = payLoad.Split(payloadDelim);
							if (arrPayload.Length > 7)
								return arrPayload[6].Trim();
						}
					}
					return "";
		}

		#endregion sql functions
	}
}
