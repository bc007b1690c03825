/*
 * Sends X12 EDI transactions to trading partners inside CORE envelope fields, as real-time
 * requests or as batch submissions, acknowledgement retrievals and results retrievals. Public
 * dispatchers such as SendRTEDI, SendBatchEDI, Request999, SendBatchResultsRequest and
 * SendBatchResultsAck map a short transaction code to a CORE payload type. They then read the
 * partner's send method, credentials and addresses and refuse plain-http endpoints unless the
 * partner is in test status, before handing off to a transport sender. SOAP senders get WCF
 * channels from CreateISOAPClient (text encoding) or CreateMTOMClient (MTOM), and MIME senders
 * post multipart form bodies from CreateMIMEMessage through an HttpClient from CreateMIMEClient.
 * Each sender creates its client per call, and results come back as strings (a payload, an error
 * code or an error message) with the partner's payload type in an out parameter.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using EDI_Exchange.Classes.FluentCassandra;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Xml;
using HIPAAUtilities;
using System.Net.Security;
using HIPAABase.Messages;
using EDI_Exchange.CoreClient.MessageContracts;
using EDI_Exchange.CoreClient.OperationContracts;
using EDI_Exchange.CoreClient;

namespace EDI_Exchange.Classes
{
    /// <summary>
    /// Static entry point for sending CORE envelopes over SOAP 1.1, SOAP 1.2, MTOM or multipart
    /// MIME. The per-thread targetAddress field is overwritten by each dispatcher before it calls a
    /// sender, so concurrent sends from different threads do not see each other's address.
    /// </summary>
    public static class RTClient
    {
        /// <summary>
        /// Because the field is thread-static, the "" initializer runs only for the thread that
        /// triggers type initialization; on any other thread the field reads as null until a
        /// dispatcher assigns it.
        /// </summary>
        [ThreadStatic]
        static string targetAddress = "";

        /// <summary>
        /// Runs once, before the first use of RTClient, and adds a process-wide certificate
        /// validation delegate to ServicePointManager, so the rule below is shared with any other
        /// code in the process that relies on that callback.
        /// </summary>
        static RTClient()
        {
            // Because += combines delegates, when other handlers are also registered the multicast
            // call returns the result of the last one added, not necessarily this one.
            ServicePointManager.ServerCertificateValidationCallback += delegate (object se,
            X509Certificate cert,
            X509Chain chain,
            SslPolicyErrors sslerror)
            {
                // A server certificate passes only when no SslPolicyErrors flag is set; a name
                // mismatch or an untrusted chain makes the handler return false, and the
                // connection fails.
                return sslerror == SslPolicyErrors.None;
            };
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the input with SHA-1, giving 20 bytes, so the digest depends
        /// on every character, line endings included.
        /// </summary>
        static byte[] GetHash(string input)
        {
            return SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(input));
        }

        /// <summary>
        /// Formats the digest as uppercase hex with two characters per byte, so the result is
        /// always 40 characters long; a byte of value 10 becomes "0A". This string is the CheckSum
        /// sent with MIME and MTOM batch payloads.
        /// </summary>
        static string GetHashString(string input)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var b in GetHash(input))
                sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        #region CORE Multiple Protocol

        /// <summary>
        /// Real-time dispatcher for a payload stored in a file. The order of steps matters: an
        /// unknown code returns null before the file is touched, then the file is read, then the
        /// receiver is checked. Every rejection returns null with responsePayloadType set to "", so
        /// the return value alone does not tell the reasons apart; only the SOAP address checks
        /// also write to LogExchange.
        /// </summary>
        public static string SendRTEDI(string payloadType, TradingPartnerUtility receiver, string senderID, string fileName, string filePath, out string responsePayloadType, string payloadID = null, DBHelper helper = null, bool debugLogs = false)
        {

            // Maps the short X12 code to the CORE payload type name; for example "276" becomes
            // "X12_276_Request_005010X212". Any other code, null included, goes to the default
            // branch.
            switch (payloadType)
            {
                case "270":
                    payloadType = "X12_270_Request_005010X279A1";
                    break;
                case "276":
                    payloadType = "X12_276_Request_005010X212";
                    break;
                case "277":
                    payloadType = "X12_277_Response_005010X212";
                    break;
                case "278":
                    payloadType = "X12_278_Request_005010X217E1_2";
                    break;
                default:
                    // The out parameter must be assigned on every return path, which is why each
                    // early exit in these dispatchers sets it to an empty string.
                    responsePayloadType = "";
                    return null;
            }

            // A caller-supplied payloadID is kept unchanged; a null or empty one is replaced by a
            // time-based GUID string, so every request leaving this method carries an identifier.
            if (string.IsNullOrEmpty(payloadID))
                payloadID = GuidGenerator.GenerateTimeBasedGuid().ToString();

            // Filled from the file below and sent unchanged as the envelope payload.
            string payload = ""; // The EDI mesage to be sent

            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing; the text is decoded with Encoding.Default, so the result depends on the
            // runtime's default encoding.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs, Encoding.Default))
            {
                payload = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
            }

            // A null receiver is only checked after the file has been read, so a missing file
            // throws even when no partner is given.
            if (receiver != null)
            {
                // SendMethod selects the transport by exact, case-sensitive comparison with "SOAP"
                // or "MIME"; any other value ends in null.
                string sendMethod = receiver.SendMethod;
                string username = receiver.Core.Username;
                string password = receiver.Core.Password;

                bool testTrading = false;
                // Test status is an exact, case-sensitive match on "Test only"; only partners with
                // it may use plain http addresses.
                testTrading = receiver.Status.Equals("Test only");
                if (sendMethod == "SOAP")
                {
                    // This writes the per-thread static field, not a local variable.
                    targetAddress = receiver.Core.RTSoapAddr;

                    //target address checking
                    if (targetAddress.IndexOf("http") < 0)
                    {
                        LogExchange.Instance.ErrorMessage("The SOAP address does not contain 'http'");
                        responsePayloadType = "";
                        return null;
                    }

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        LogExchange.Instance.ErrorMessage("Unsecured traffic is only allowed with Trading Partners with status 'Test only'");
                        responsePayloadType = "";
                        return null;
                    }

                    // The two SOAP 1.1 names go to the BasicHttpBinding sender, which takes no
                    // certificate thumbprint, logging helper or version string; every other
                    // SoapVersion value, null included, goes to SendRTSOAP together with the
                    // version string and the debug flag.
                    if (receiver.SoapVersion == "SOAP 1.1" || receiver.SoapVersion == "SOAP 1.1 WSA 10")
                        return SendRTSOAP11(targetAddress, username, password, payloadType, payloadID, senderID, receiver.EdiIdentification.SourceName, payload, out responsePayloadType);
                    else
                        return SendRTSOAP(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.SourceName, payload, receiver.SoapVersion, out responsePayloadType, helper, debugLogs);
                }
                else if (sendMethod == "MIME")
                {
                    // MIME uses the partner's separate real-time MIME address, and the same scheme
                    // rule as SOAP follows.
                    targetAddress = receiver.Core.RTMimeAddr;

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        LogExchange.Instance.ErrorMessage("Unsecured traffic is only allowed with Trading Partners with status 'Test only'");
                        responsePayloadType = "";
                        return null;
                    }
                    // The envelope's receiver ID here is the partner's SourceName; the batch
                    // dispatchers send ReceiverID instead.
                    return SendRTMIME(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.SourceName, payload, out responsePayloadType);
                }
                else
                {
                    // A receiver whose SendMethod is neither value gets no log entry, only the
                    // null result.
                    responsePayloadType = "";
                    return null;
                }
            }
            else
            {
                responsePayloadType = "";
                return null;
            }
        }

        /// <summary>
        /// Same dispatch as SendRTEDI for an in-memory payload: nothing is read from disk, and
        /// payloadID goes to the sender exactly as given, so a null or empty ID is not replaced.
        /// The debug flag is not forwarded, so SendRTSOAP runs with its default.
        /// </summary>
        public static string SendRTEDIPayload(string payloadType, TradingPartnerUtility receiver, string senderID, string payload, out string responsePayloadType, string payloadID, DBHelper helper = null)
        {

            switch (payloadType)
            {
                case "270":
                    payloadType = "X12_270_Request_005010X279A1";
                    break;
                case "276":
                    payloadType = "X12_276_Request_005010X212";
                    break;
                case "277":
                    payloadType = "X12_277_Response_005010X212";
                    break;
                case "278":
                    payloadType = "X12_278_Request_005010X217E1_2";
                    break;
                default:
                    responsePayloadType = "";
                    return null;
            }

            // The receiver check comes straight after the code mapping, because there is no file
            // to read first.
            if (receiver != null)
            {
                string sendMethod = receiver.SendMethod;
                string username = receiver.Core.Username;
                string password = receiver.Core.Password;

                bool testTrading = false;
                testTrading = receiver.Status.Equals("Test only");
                if (sendMethod == "SOAP")
                {
                    // Assigned before any check, so this thread's field keeps the last address
                    // even when the send is refused below.
                    targetAddress = receiver.Core.RTSoapAddr;

                    //target address checking
                    if (targetAddress.IndexOf("http") < 0)
                    {
                        LogExchange.Instance.ErrorMessage("The SOAP address does not contain 'http'");
                        responsePayloadType = "";
                        return null;
                    }

                    // Same scheme rule as SendRTEDI: "http" before "://" is refused for partners
                    // not in "Test only" status.
                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        LogExchange.Instance.ErrorMessage("Unsecured traffic is only allowed with Trading Partners with status 'Test only'");
                        responsePayloadType = "";
                        return null;
                    }
                    if (receiver.SoapVersion == "SOAP 1.1" || receiver.SoapVersion == "SOAP 1.1 WSA 10")
                        return SendRTSOAP11(targetAddress, username, password, payloadType, payloadID, senderID, receiver.EdiIdentification.SourceName, payload, out responsePayloadType);
                    else
                        return SendRTSOAP(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.SourceName, payload, receiver.SoapVersion, out responsePayloadType, helper);
                }
                else if (sendMethod == "MIME")
                {
                    // Real-time MIME address, checked with the same scheme rule.
                    targetAddress = receiver.Core.RTMimeAddr;

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        LogExchange.Instance.ErrorMessage("Unsecured traffic is only allowed with Trading Partners with status 'Test only'");
                        responsePayloadType = "";
                        return null;
                    }
                    return SendRTMIME(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.SourceName, payload, out responsePayloadType);
                }
                else
                {
                    responsePayloadType = "";
                    return null;
                }
            }
            else
            {
                responsePayloadType = "";
                return null;
            }
        }

        /// <summary>
        /// Batch submission of a file under a caller-chosen payloadID. Unlike the real-time
        /// dispatchers there is no "277" mapping, so that code returns null, and a refused
        /// plain-http address returns null without a LogExchange message. The file is read with
        /// File.OpenText, which decodes it as UTF-8 and honours a byte-order mark.
        /// </summary>
        public static string SendBatchEDI(string payloadType, string payloadID, TradingPartnerUtility receiver, string senderID, string fileName, string filePath, out string responsePayloadType)
        {

            switch (payloadType)
            {
                case "270":
                    payloadType = "X12_270_Request_005010X279A1";
                    break;
                case "276":
                    payloadType = "X12_276_Request_005010X212";
                    break;
                case "278":
                    payloadType = "X12_278_Request_005010X217E1_2";
                    break;
                default:
                    responsePayloadType = "";
                    return null;
            }

            // These start empty and are filled only when a receiver exists; the null-receiver
            // branch returns before they are read.
            string sendMethod = "";
            string username = "";
            string password = "";

            string payload = "";
            // The payload is read before the receiver check, so a missing file throws even when
            // receiver is null.
            using (StreamReader sender = File.OpenText(filePath))
            {
                payload = sender.ReadToEnd();
            }

            if (receiver != null)
            {
                // Credentials come from the partner's Core settings; whether they are used depends
                // on the transport builder chosen later.
                sendMethod = receiver.SendMethod;
                username = receiver.Core.Username;
                password = receiver.Core.Password;

                bool testTrading = false;
                // Same exact "Test only" match as the real-time dispatchers.
                testTrading = receiver.Status.Equals("Test only");
                if (sendMethod == "SOAP")
                {
                    // Both branches pass the trading partner's ReceiverID instead of SourceName.
                    targetAddress = receiver.Core.BatchSoapSub;

                    //target address checking
                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        // Plain http for a non-test partner is refused silently here, with no
                        // LogExchange message.
                        responsePayloadType = "";
                        return null;
                    }

                    // Batch SOAP goes through the MTOM sender, whose return value is the partner's
                    // error code rather than a payload.
                    return SendSOAPBatchSubmission(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, payload, receiver.SoapVersion, out responsePayloadType);
                }
                else if (sendMethod == "MIME")
                {
                    // MIME batch submissions post to the partner's MIME submission address.
                    targetAddress = receiver.Core.BatchMimeSub;

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responsePayloadType = "";
                        return null;
                    }
                    // Returns "Success" when the partner accepted the batch, the partner's error
                    // message otherwise, or "" when the reply does not parse.
                    return SendMIMEBatchSubmission(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, payload, out responsePayloadType);
                }
                else
                {
                    responsePayloadType = "";
                    return null;
                }
            }
            else
            {
                responsePayloadType = "";
                return null;
            }
        }

        /// <summary>
        /// Overload that creates its own time-based payload ID instead of taking one; the generated
        /// ID is not returned to the caller.
        /// </summary>
        public static string SendBatchEDI(string payloadType, TradingPartnerUtility receiver, string senderID, string fileName, string filePath, out string responsePayloadType)
        {

            switch (payloadType)
            {
                case "270":
                    payloadType = "X12_270_Request_005010X279A1";
                    break;
                case "276":
                    payloadType = "X12_276_Request_005010X212";
                    break;
                case "278":
                    payloadType = "X12_278_Request_005010X217E1_2";
                    break;
                default:
                    responsePayloadType = "";
                    return null;
            }

            string sendMethod = "";
            string username = "";
            string password = "";
            // A new ID is made on every call, before the file read and the receiver check, even
            // when the call later returns null.
            string payloadId = GuidGenerator.GenerateTimeBasedGuid().ToString();

            string payload = "";
            using (StreamReader sender = File.OpenText(filePath))
            {
                payload = sender.ReadToEnd();
            }

            if (receiver != null)
            {
                sendMethod = receiver.SendMethod;
                username = receiver.Core.Username;
                password = receiver.Core.Password;

                bool testTrading = false;
                testTrading = receiver.Status.Equals("Test only");
                if (sendMethod == "SOAP")
                {
                    //target address checking
                    targetAddress = receiver.Core.BatchSoapSub;
                    // Same scheme rule as the other overload, with no logging on refusal.
                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responsePayloadType = "";
                        return null;
                    }
                    // Same MTOM sender as the other overload; only the source of the payload ID
                    // differs.
                    return SendSOAPBatchSubmission(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadId, senderID, receiver.EdiIdentification.ReceiverID, payload, receiver.SoapVersion, out responsePayloadType);
                }
                else if (sendMethod == "MIME")
                {
                    targetAddress = receiver.Core.BatchMimeSub;

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responsePayloadType = "";
                        return null;
                    }
                    // The MIME path also receives the generated ID and the partner's ReceiverID.
                    return SendMIMEBatchSubmission(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadId, senderID, receiver.EdiIdentification.ReceiverID, payload, out responsePayloadType);
                }
                else
                {
                    responsePayloadType = "";
                    return null;
                }
            }
            else
            {
                responsePayloadType = "";
                return null;
            }
        }

        /// <summary>
        /// Asks the partner for the acknowledgement of an earlier batch identified by payloadID.
        /// payloadType is passed on without the code mapping the other dispatchers apply. Any
        /// exception, whether from reading the partner settings or from a sender, is caught and
        /// becomes null with an empty response type.
        /// </summary>
        public static string Request999(string payloadType, string payloadID, TradingPartnerUtility receiver, string senderID, out string responsePayloadType)
        {

            try
            {
                string resultpayload = "";
                responsePayloadType = "";
                // responsePayloadType was already set to "", so this early return needs no further
                // assignment.
                if (receiver == null)
                {
                    return null;
                }

                string username = receiver.Core.Username;
                string password = receiver.Core.Password;
                // A local variable with the same name hides the thread-static field, so this
                // method leaves the field's value untouched.
                string targetAddress = "";

                if (receiver.SendMethod == "MIME")
                {
                    // Prefers the retrieval address and falls back to the submission address when
                    // it is null or empty.
                    targetAddress = receiver.Core.BatchMimeRe;

                    if (string.IsNullOrEmpty(targetAddress))
                    {
                        targetAddress = receiver.Core.BatchMimeSub;
                    }

                    // MIME retrieval sends the envelope without a payload, so no PayloadLength,
                    // CheckSum or Payload parts are included.
                    resultpayload = SendMIMEBatchAckRequest(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, out responsePayloadType);
                }
                else if (receiver.SendMethod == "SOAP")
                {
                    // Same fallback rule for SOAP: BatchSoapRe first, then BatchSoapSub.
                    targetAddress = receiver.Core.BatchSoapRe;

                    if (string.IsNullOrEmpty(targetAddress))
                    {
                        targetAddress = receiver.Core.BatchSoapSub;
                    }

                    // The SOAP sender returns null on a failed call; when the reply has no payload
                    // its decoding throws, and the catch below turns that into null as well.
                    resultpayload = SendSOAPBatchAckRequest(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, receiver.SoapVersion, out responsePayloadType);
                }
                else
                {
                    // A send method other than MIME or SOAP leaves responsePayloadType as "".
                    return null;
                }

                // Either the decoded acknowledgement text or whatever the chosen sender returned
                // for a failure.
                return resultpayload;
            }
            catch (Exception)
            {
                // Covers any exception, including a null Core or EdiIdentification on the
                // receiver.
                responsePayloadType = "";
                return null;
            }
        }

        /// <summary>
        /// Requests the results of an earlier batch and names the response type wanted: a "270"
        /// submission asks for 271 results and "276" for 277 results. Other codes, "278" included,
        /// return null. Only the retrieval addresses BatchSoapRe and BatchMimeRe are read, without
        /// the fallback Request999 applies.
        /// </summary>
        public static string SendBatchResultsRequest(string payloadType, string payloadID, TradingPartnerUtility receiver, string senderID, out string responsePayloadType)
        {

            // The mapping names the results type rather than the request type, unlike the
            // submission dispatchers.
            switch (payloadType)
            {
                case "270":
                    payloadType = "X12_005010_Request_Batch_Results_271";
                    break;
                case "276":
                    payloadType = "X12_005010_Request_Batch_Results_277";
                    break;
                default:
                    responsePayloadType = "";
                    return null;
            }

            string sendMethod = "";
            string username = "";
            string password = "";

            if (receiver != null)
            {
                sendMethod = receiver.SendMethod;
                username = receiver.Core.Username;
                password = receiver.Core.Password;

                bool testTrading = false;
                testTrading = receiver.Status.Equals("Test only");
                if (sendMethod == "SOAP")
                {
                    // The retrieval address is written to this thread's field before the scheme
                    // test.
                    targetAddress = receiver.Core.BatchSoapRe;

                    //target address checking
                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responsePayloadType = "";
                        return null;
                    }
                    // Returns the decoded results payload, or "" when none came back; a
                    // COREEnvelopeError reply is shown to the user first.
                    return SendSOAPBatchResultsRequest(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, receiver.SoapVersion, out responsePayloadType);
                }
                else if (sendMethod == "MIME")
                {
                    // MIME results retrieval uses the MIME retrieval address.
                    targetAddress = receiver.Core.BatchMimeRe;

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responsePayloadType = "";
                        return null;
                    }
                    // The MIME variant returns the file part only when the partner's error code is
                    // "Success", and "" otherwise, transport failures included.
                    return SendMIMEBatchResultsRequest(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, out responsePayloadType);
                }
                else
                {
                    responsePayloadType = "";
                    return null;
                }
            }
            else
            {
                responsePayloadType = "";
                return null;
            }
        }

        /// <summary>
        /// Sends the 999 acknowledgement stored at filePath back to the partner for results it
        /// delivered. The payload type is fixed, and both transports use the retrieval addresses.
        /// responseType is assigned first so every return path already has a value.
        /// </summary>
        public static string SendBatchResultsAck(string payloadID, TradingPartnerUtility receiver, string senderID, string filePath, out string responseType)
        {

            responseType = "";
            // Fixed type for every call; no transaction code is taken from the caller.
            string payloadType = "X12_999_SubmissionRequest_005010X231A1";

            string sendMethod = "";
            string username = "";
            string password = "";

            string payload = "";
            // Read before the receiver check, so a missing file throws even when receiver is null.
            using (StreamReader sender = File.OpenText(filePath))
            {
                payload = sender.ReadToEnd();
            }

            if (receiver != null)
            {
                sendMethod = receiver.SendMethod;
                username = receiver.Core.Username;
                password = receiver.Core.Password;

                bool testTrading = false;
                testTrading = receiver.Status.Equals("Test only");
                if (sendMethod == "SOAP")
                {
                    // The acknowledgement goes to the retrieval address, not the submission one.
                    targetAddress = receiver.Core.BatchSoapRe;

                    //target address checking
                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responseType = "";
                        return null;
                    }
                    // SendSOAPBatchResultsAck takes payload before senderID, unlike the other
                    // senders, and the arguments here follow that order.
                    return SendSOAPBatchResultsAck(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, payload, senderID, receiver.EdiIdentification.ReceiverID, receiver.SoapVersion, out responseType);
                }
                else if (sendMethod == "MIME")
                {
                    targetAddress = receiver.Core.BatchMimeRe;

                    if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() == "http" && !testTrading)
                    {
                        responseType = "";
                        return null;
                    }
                    // Returns the partner's errormessage field, which may be empty on acceptance,
                    // or "" when the reply does not parse.
                    return SendMIMEBatchAckSubmission(targetAddress, username, password, receiver.Core.SSLCertificate, payloadType, payloadID, senderID, receiver.EdiIdentification.ReceiverID, payload, out responseType);
                }
                else
                {
                    responseType = "";
                    return null;
                }
            }
            else
            {
                // A null receiver returns null only after the file read above has succeeded.
                responseType = "";
                return null;
            }
        }

        #endregion

        #region CORE SOAP 1.1

        /// <summary>
        /// Sends a real-time request over a SOAP 1.1 BasicHttpBinding with transport security and
        /// HTTP Basic credentials, so the endpoint is expected to use https. Failures are shown in
        /// a message box instead of being thrown; the return value then comes from the placeholder
        /// response built before the call, and responsePayloadType is "".
        /// </summary>
        public static string SendRTSOAP11(string targetAddress, string user, string password, string payloadType, string payloadID, string senderID, string receiverID, string payload, out string responsePayloadType)
        {

            //HTTPS
            BasicHttpBinding binding = new BasicHttpBinding();
            // With Transport mode TLS carries the security, and the user name and password travel
            // as HTTP Basic credentials rather than in a WS-Security header.
            binding.Security.Mode = BasicHttpSecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

            // The address is used exactly as the dispatcher passed it.
            EndpointAddress epa = new EndpointAddress(targetAddress);

            //generate the proxy 
            SOAP11.RealTimeInterface client = new ChannelFactory<SOAP11.RealTimeInterfaceChannel>(binding, epa)
            {
                Credentials =
                {
                    UserName =
                    {
                        UserName = user,
                        Password = password
                    }
                }
            }.CreateChannel();

            //create the request object
            SOAP11.CORERealTimeRequest theRequest = new SOAP11.CORERealTimeRequest();
            // The envelope carries the mapped payload type, the processing mode, the ID, a UTC
            // timestamp, both party IDs, the rule version and the raw EDI text.
            theRequest.payloadType = payloadType;
            theRequest.processingMode = "RealTime"; //Enumeration
            theRequest.payloadID = payloadID;
            // Adds a literal "Z" after the UTC time, which gives, for example,
            // "2020-01-02T01:04:05Z".
            theRequest.timeStamp = DateTime.UtcNow.ToString("s") + "Z";
            theRequest.senderID = senderID;
            theRequest.receiverID = receiverID; //CORE payer
            // Every sender in this class stamps the same CORE rule version, "2.2.0".
            theRequest.coreRuleVersion = "2.2.0";
            theRequest.payload = payload;

            SOAP11.realTimeTransactionRequest req = new SOAP11.realTimeTransactionRequest(theRequest);
            // Pre-built so the final return line has an object to read from when the call throws.
            SOAP11.realTimeTransactionResponse resp = new SOAP11.realTimeTransactionResponse(new SOAP11.CORERealTimeResponse());
            try
            {
                resp = client.realTimeTransaction(req);
                responsePayloadType = resp.realTimeTransactionReturn.payloadType;
            }
            catch (Exception ex)
            {
                // The error goes to the user interface and is not rethrown, so callers see only
                // the placeholder's payload and an empty type.
                HIPAAMessageBox.ShowError(ex.Message, "");
                responsePayloadType = "";
            }

            // After a successful call this is the partner's payload, without any check of its
            // error fields.
            return resp.realTimeTransactionReturn.payload;
        }

        /// <summary>
        /// Chooses authentication from the address scheme and the configured credentials, in this
        /// order: any non-https scheme gets user name and password over plain HTTP; https with both
        /// user name and password gets them in a WS-Security header over HTTPS; https with only a
        /// thumbprint gets TLS client-certificate authentication; anything else throws. With https
        /// and all three set, the user name path wins and the certificate is ignored.
        /// </summary>
        static ISOAP CreateISOAPClient(string targetAddress, string user, string password, string sslCertificate, string payloadID, string soapVersion, DBHelper helper)
        {
            ChannelFactory<ISOAP> factory = null;

            if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() != "https")
            {
                CustomBinding binding = new CustomBinding();
                TextMessageEncodingBindingElement txtBinding = new TextMessageEncodingBindingElement();
                // "SOAP 1.2 WSA 10" adds WS-Addressing 1.0 headers; every other version string,
                // the SOAP 1.1 names included, yields plain SOAP 1.2.
                if (soapVersion == "SOAP 1.2 WSA 10")
                    txtBinding.MessageVersion = MessageVersion.Soap12WSAddressing10;
                else
                    txtBinding.MessageVersion = MessageVersion.Soap12;
                binding.Elements.Add(txtBinding);
                // Puts a user name token in the SOAP security header; AllowInsecureTransport is
                // what lets that token travel over a non-HTTPS transport, which WCF otherwise
                // refuses.
                TransportSecurityBindingElement security = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
                security.AllowInsecureTransport = true;
                // No timestamp element is added to the security header.
                security.IncludeTimestamp = false;
                security.MessageSecurityVersion = MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10;
                binding.Elements.Add(security);
                // Buffer and message limits are raised to Int32.MaxValue so large EDI replies are
                // not cut off by the default 64 KB limit.
                binding.Elements.Add(new HttpTransportBindingElement { MaxBufferSize = Int32.MaxValue, MaxReceivedMessageSize = 2147483647 });
                factory = new ChannelFactory<ISOAP>(binding, targetAddress);
                factory.Credentials.UserName.UserName = user;
                factory.Credentials.UserName.Password = password;
            }
            else if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(password))
            {
                // Credential branch for https addresses, reached only when both user name and
                // password are non-blank.
                CustomBinding binding = new CustomBinding();
                TextMessageEncodingBindingElement txtBinding = new TextMessageEncodingBindingElement();
                if (soapVersion == "SOAP 1.2 WSA 10")
                    txtBinding.MessageVersion = MessageVersion.Soap12WSAddressing10;
                else
                    txtBinding.MessageVersion = MessageVersion.Soap12;
                binding.Elements.Add(txtBinding);
                TransportSecurityBindingElement security = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
                // Same binding as the plain-HTTP branch, but with AllowInsecureTransport off and
                // an HTTPS transport element.
                security.AllowInsecureTransport = false;
                security.IncludeTimestamp = false;
                security.MessageSecurityVersion = MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10;
                binding.Elements.Add(security);
                binding.Elements.Add(new HttpsTransportBindingElement { MaxBufferSize = Int32.MaxValue, MaxReceivedMessageSize = 2147483647 });
                factory = new ChannelFactory<ISOAP>(binding, targetAddress);
                factory.Credentials.UserName.UserName = user;
                factory.Credentials.UserName.Password = password;
            }
            else if (!String.IsNullOrWhiteSpace(sslCertificate))
            {
                // Certificate branch: TLS with a client certificate and no message-level
                // credentials; reader quotas are widened except for nesting depth.
                WSHttpBinding binding = new WSHttpBinding
                {
                    MaxBufferPoolSize = 2147483647,
                    MaxReceivedMessageSize = 2147483647,
                    ReaderQuotas = new XmlDictionaryReaderQuotas()
                    {
                        MaxStringContentLength = Int32.MaxValue,
                        MaxArrayLength = Int32.MaxValue,
                        MaxBytesPerRead = Int32.MaxValue,
                        MaxNameTableCharCount = Int32.MaxValue,
                        MaxDepth = 32
                    },
                    Security =
                    {
                        Mode = SecurityMode.Transport,
                        Transport =
                        {
                            ClientCredentialType = HttpClientCredentialType.Certificate
                        }
                    }
                };
                factory = new ChannelFactory<ISOAP>(binding, targetAddress);
                // The thumbprint is looked up in the current user's personal store, and
                // SetCertificate throws if no certificate matches.
                factory.Credentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindByThumbprint, sslCertificate);
            }
            else
            {
                // Reached only for https addresses that have neither a complete user name/password
                // pair nor a thumbprint.
                throw new Exception("Please setup UserName/Password or Certificate Thumbrint for Authtication");
            }
            // Both behaviours are attached to every channel this method returns, whichever branch
            // built the binding; the logging behaviour gets the helper and payloadID, and the
            // helper may be null.
            factory.Endpoint.EndpointBehaviors.Add(new LoggingBehaviour(helper, payloadID));
            factory.Endpoint.EndpointBehaviors.Add(new ClientExceptionHandlingBehavior());
            // Returns the channel proxy; the ChannelFactory itself is not kept.
            return factory.CreateChannel();
        }

        /// <summary>
        /// Real-time SOAP 1.2 sender. It returns the response payload on success and otherwise a
        /// string starting with "Error:", so callers tell success from failure by that prefix;
        /// responsePayloadType carries the partner's payload type. Exceptions from building the
        /// client, such as missing credentials, are not caught here and reach the caller after the
        /// finally block runs.
        /// </summary>
        public static string SendRTSOAP(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string payload, string soapVersion, out string responsePayloadType, DBHelper helper = null, bool debugLogs = false)
        {
            // Holds the channel proxy despite its name; declared outside the try so the finally
            // block can close it.
            ISOAP factory = null;
            try
            {
                factory = CreateISOAPClient(targetAddress, user, password, sslCertificate, payloadID, soapVersion, helper);

                // The timestamp is local time without a zone designator, unlike the UTC value with
                // "Z" in SendRTSOAP11, and the payload is wrapped in a CDataField rather than
                // passed as a plain string.
                RealTimeRequestMessage request = new RealTimeRequestMessage
                {
                    PayloadType = payloadType,
                    ProcessingMode = "RealTime",
                    PayloadID = payloadID,
                    TimeStamp = DateTime.Now.ToString("s"),
                    SenderID = senderID,
                    ReceiverID = receiverID,
                    CORERuleVersion = "2.2.0",
                    Payload = new CDataField(payload)
                };

                // Placeholder that the catch block reads when the call fails.
                RealTimeResponseMessage response = new RealTimeResponseMessage();
                try
                {
                    response = factory.RealTimeTransaction(request);
                }
                catch (Exception ex)
                {
                    // response is still the placeholder after a failed call; if its payload is
                    // null or empty the exception message is returned, otherwise execution falls
                    // through to the checks below with the placeholder's fields.
                    if (String.IsNullOrEmpty(response.Payload))
                    {
                        responsePayloadType = response.PayloadType;
                        return "Error: Exception: " + ex.Message;
                    }
                }
                responsePayloadType = response.PayloadType;
                // Checked before the payload type, so a reply without a body reports its error
                // code and message.
                if (response.Payload == null)
                {
                    return "Error: No Payload. \nErrorCode: " + response.ErrorCode + "\nErrorMessage: " + response.ErrorMessage;
                }
                // Case-insensitive match, so "coreenvelopeerror" and "COREEnvelopeError" both take
                // this branch.
                if (response.PayloadType.ToLower() == "COREEnvelopeError".ToLower())
                {
                    return "Error: CORE Envelope Error. \nErrorCode: " + response.ErrorCode + "\nErrorMessage: " + response.ErrorMessage;
                }
                else if (response.ErrorMessage != "")
                {
                    // Only an ErrorMessage exactly equal to "" lets the payload through; null also
                    // differs from "" and produces an error string.
                    return "Error: " + response.ErrorCode + ": " + response.ErrorMessage;
                }
                
                return response.Payload;
            }
            finally
            {
                // A faulted channel is aborted, because Close on it throws; the null-conditional
                // casts cover the case where CreateISOAPClient threw and factory is still null.
                if (((ICommunicationObject)factory)?.State == CommunicationState.Faulted)
                    ((ICommunicationObject)factory).Abort();
                else
                    ((ICommunicationObject)factory)?.Close();
                factory = null;
            }
        }

        #endregion

        #region CORE MIME

        /// <summary>
        /// Builds the HttpClient for MIME sends. With a user name and password the client is plain,
        /// because those credentials travel as form fields built by CreateMIMEMessage; otherwise a
        /// certificate found by thumbprint is attached for TLS client authentication; with neither
        /// it throws. Credentials win over a thumbprint, the same precedence as the SOAP builders.
        /// </summary>
        static HttpClient CreateMIMEClient(string user, string password, string sslCertificate)
        {
            HttpClient client = null;

            if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(password))
            {
                // No handler options here: authentication rests only on the Username and Password
                // form parts.
                client = new HttpClient();
            }
            else if (!String.IsNullOrWhiteSpace(sslCertificate))
            {
                using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadOnly);
                    // validOnly is false, so expired or untrusted certificates still match; the
                    // first match is used.
                    var certificates = store.Certificates.Find(X509FindType.FindByThumbprint, sslCertificate, false);
                    if (certificates.Count == 0)
                    {
                        throw new Exception("Certificate with thumbprint " + sslCertificate + " not found.");
                    }
                    X509Certificate2 certificate = certificates[0];
                    // disposeHandler is true, so disposing the client also disposes this handler.
                    client = new HttpClient(new HttpClientHandler { ClientCertificates = { certificate } }, true);
                }
            }
            else
            {
                // Same message as the SOAP builders, thrown when neither credential form is
                // configured.
                throw new Exception("Please setup UserName/Password or Certificate Thumbrint for Authtication");
            }
            return client;
        }

        /// <summary>
        /// Builds the CORE multipart form body with a fixed boundary. Each text part has its
        /// Content-Type header removed so it carries only its Content-Disposition, and part names
        /// are quoted explicitly. When payload is null, as for acknowledgement and results
        /// retrieval, the PayloadLength, CheckSum and Payload parts are left out.
        /// </summary>
        static MultipartFormDataContent CreateMIMEMessage(string processingMode, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string payload)
        {
            MultipartFormDataContent mfdContent = new MultipartFormDataContent("---------------------------1wptsybwsw6d7-1aif3ghfom0wd1bdepe4e2zz8m");
            // Username and Password parts appear only when both are non-blank, the same test
            // CreateMIMEClient uses to pick the credential path.
            if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(password))
            {
                var UsernameContent = new StringContent(user);
                UsernameContent.Headers.Remove("Content-Type");
                mfdContent.Add(UsernameContent, "\"Username\"");

                var PasswordContent = new StringContent(password);
                PasswordContent.Headers.Remove("Content-Type");
                mfdContent.Add(PasswordContent, "\"Password\"");
            }

            var payloadTypeContent = new StringContent(payloadType);
            payloadTypeContent.Headers.Remove("Content-Type");
            mfdContent.Add(payloadTypeContent, "\"PayloadType\"");

            // processingMode is "RealTime" from SendRTMIME and "Batch" from every batch sender.
            var processingModeContent = new StringContent(processingMode);
            processingModeContent.Headers.Remove("Content-Type");
            mfdContent.Add(processingModeContent, "\"ProcessingMode\"");

            var payloadIDContent = new StringContent(payloadID);
            payloadIDContent.Headers.Remove("Content-Type");
            mfdContent.Add(payloadIDContent, "\"PayloadID\"");

            // Uses DateTime.Now in the sortable XML dateTime format, independent of culture.
            var timeStampContent = new StringContent(DateTime.Now.ToString("s"));
            timeStampContent.Headers.Remove("Content-Type");
            mfdContent.Add(timeStampContent, "\"TimeStamp\"");

            var senderIDContent = new StringContent(senderID);
            senderIDContent.Headers.Remove("Content-Type");
            mfdContent.Add(senderIDContent, "\"SenderID\"");

            var receiverIDContent = new StringContent(receiverID);
            receiverIDContent.Headers.Remove("Content-Type");
            mfdContent.Add(receiverIDContent, "\"ReceiverID\"");

            // Fixed rule version, matching the SOAP envelopes.
            var CORERuleVersionContent = new StringContent("2.2.0");
            CORERuleVersionContent.Headers.Remove("Content-Type");
            mfdContent.Add(CORERuleVersionContent, "\"CORERuleVersion\"");

            if (payload != null)
            {
                // PayloadLength counts the string's characters while Payload is sent as UTF-8
                // bytes; the two agree for ASCII text, so a 1,200-character X12 file gives "1200"
                // and 1,200 bytes.
                var PayloadLengthContent = new StringContent(payload.Length.ToString());
                PayloadLengthContent.Headers.Remove("Content-Type");
                mfdContent.Add(PayloadLengthContent, "\"PayloadLength\"");

                // The CheckSum is the 40-character uppercase SHA-1 hex of the same UTF-8 bytes
                // sent in the Payload part.
                var CheckSumContent = new StringContent(GetHashString(payload));
                CheckSumContent.Headers.Remove("Content-Type");
                mfdContent.Add(CheckSumContent, "\"CheckSum\"");

                var byteContent = new ByteArrayContent(Encoding.UTF8.GetBytes(payload));
                byteContent.Headers.Add("Content-Type", "text/plain");
                // The payload is added as a file part, with a quoted file-name parameter and an
                // explicit text/plain type.
                mfdContent.Add(byteContent, "\"Payload\"", "\"TEST\"");
            }
            return mfdContent;
        }

        /// <summary>
        /// Posts a real-time MIME request and blocks until the reply arrives. A non-success HTTP
        /// status and transport failures both return "Error: No Payload" strings after a message
        /// box; a parsed reply returns the file part only when errorcode is "Success", and every
        /// other outcome returns "" with an empty response type.
        /// </summary>
        public static string SendRTMIME(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string payload, out string responsePayloadType)
        {
            HttpClient client = null;

            try
            {
                client = CreateMIMEClient(user, password, sslCertificate);
                // The client and the body are built separately; exceptions from either, such as a
                // missing certificate, are not caught here.
                MultipartFormDataContent mfdContent = CreateMIMEMessage("RealTime", user, password, sslCertificate, payloadType, payloadID, senderID, receiverID, payload);

                try
                {
                    // .Result blocks the calling thread; a failed request surfaces as an
                    // AggregateException, which the outer catch handles.
                    using (HttpResponseMessage response = client.PostAsync(targetAddress, mfdContent).Result)
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            using (System.IO.Stream responseStream = new MemoryStream())
                            {
                                // The whole reply is buffered in memory and rewound so the parser
                                // reads from the start.
                                response.Content.CopyToAsync(responseStream).Wait();
                                responseStream.Position = 0;
                                // "payload" names the file part to extract; the parameter lookups
                                // below use lowercase keys.
                                var multipartResult = new HttpMultipartParser.HttpMultipartParser(responseStream, "payload");
                                if (multipartResult.Success)
                                {
                                    var receivedPayloadType = multipartResult.Parameters["payloadtype"];
                                    // Set as soon as the reply parses, but reset to "" at the end
                                    // unless the success path returns.
                                    responsePayloadType = receivedPayloadType;

                                    var receivedErrorMessage = multipartResult.Parameters["errormessage"];
                                    var receivedErrorCode = multipartResult.Parameters["errorcode"];

                                    // A CORE envelope error is shown to the user but does not stop
                                    // processing; the error-code test below decides the return
                                    // value.
                                    if (receivedPayloadType != null && receivedPayloadType.ToLower() == "COREEnvelopeError".ToLower())
                                    {
                                        HIPAAMessageBox.ShowError("ErrorCode: " + receivedErrorCode + "\nErrorMessage: " + receivedErrorMessage, "COREEnvelopeError");
                                    }

                                    // Only the exact, case-sensitive text "Success" yields a
                                    // payload.
                                    if (receivedErrorCode == "Success")
                                    {
                                        try
                                        {
                                            // The file part's bytes are decoded as UTF-8; a
                                            // decoding exception is shown, and the method then
                                            // falls through to return "".
                                            var decryptedResponse = Encoding.UTF8.GetString(multipartResult.FileContents);
                                            if (decryptedResponse == null)
                                            {
                                                HIPAAMessageBox.ShowError("No Payload. ErrorCode: " + receivedErrorCode + "\nErrorMessage: " + receivedErrorMessage, "");
                                            }
                                            return decryptedResponse;
                                        }
                                        catch (Exception ex)
                                        {
                                            HIPAAMessageBox.ShowError("Exception during EDI send.\n" + ex.Message, "Error while sending EDI request");
                                        }
                                    }
                                }
                                // Reached when parsing fails, when the error code is not
                                // "Success", or after a decoding error.
                                responsePayloadType = "";
                                return "";
                            }
                        }
                        else
                        {
                            HIPAAMessageBox.ShowError("Exception during MIME send.\n" + response.StatusCode.ToString() + ": " + response.ReasonPhrase, "");
                            responsePayloadType = "";
                            // Non-2xx replies are not parsed; the status name and reason phrase
                            // form the error string, for example "ErrorCode: Unauthorized".
                            return "Error: No Payload. \nErrorCode: " + response.StatusCode.ToString() + "\nErrorMessage: " + response.ReasonPhrase;
                        }
                    }
                }
                catch (AggregateException ae)
                {
                    // Collects every inner exception message, one per line, for the dialog and the
                    // returned error string.
                    var errorReason = string.Empty;
                    foreach (var innerException in ae.InnerExceptions)
                    {
                        errorReason += innerException.Message + "\n";
                    }
                    HIPAAMessageBox.ShowError(errorReason, "");
                    responsePayloadType = "";
                    return "Error: No Payload. \nErrorCode: \nErrorMessage: " + errorReason;
                }
            }
            finally
            {
                // The client is disposed on every exit, together with the certificate handler
                // created in CreateMIMEClient.
                client?.Dispose();
                client = null;
            }
        }

        #endregion

        #region CORE MTOM

        /// <summary>
        /// Follows CreateISOAPClient's branch order and credential rules; the two custom bindings
        /// use MTOM encoding instead of text. No logging or exception-handling behaviours are
        /// attached to these channels.
        /// </summary>
        static IMTOM CreateMTOMClient(string targetAddress, string user, string password, string sslCertificate, string soapVersion)
        {
            ChannelFactory<IMTOM> factory = null;

            // Same scheme test as CreateISOAPClient: any scheme other than "https" takes the
            // plain-HTTP branch.
            if (targetAddress.Substring(0, targetAddress.IndexOf("://")).ToLower() != "https")
            {
                CustomBinding binding = new CustomBinding();
                MtomMessageEncodingBindingElement mtomBinding = new MtomMessageEncodingBindingElement();
                if (soapVersion == "SOAP 1.2 WSA 10")
                    mtomBinding.MessageVersion = MessageVersion.Soap12WSAddressing10;
                else
                    mtomBinding.MessageVersion = MessageVersion.Soap12;
                // Raises the encoder's buffer limit to match the transport's, so large batch files
                // fit.
                mtomBinding.MaxBufferSize = int.MaxValue;
                binding.Elements.Add(mtomBinding);
                var security = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
                security.AllowInsecureTransport = true;
                security.IncludeTimestamp = false;
                security.MessageSecurityVersion = MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10;
                binding.Elements.Add(security);
                binding.Elements.Add(new HttpTransportBindingElement { MaxBufferSize = Int32.MaxValue, MaxReceivedMessageSize = 2147483647 });
                // The channel factory gets the credentials used for the user name token in the
                // security header.
                factory = new ChannelFactory<IMTOM>(binding, targetAddress);
                factory.Credentials.UserName.UserName = user;
                factory.Credentials.UserName.Password = password;
            }
            else if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(password))
            {
                // https branch with a complete user name/password pair, using the same security
                // element with insecure transport disallowed.
                CustomBinding binding = new CustomBinding();
                MtomMessageEncodingBindingElement mtomBinding = new MtomMessageEncodingBindingElement();
                if (soapVersion == "SOAP 1.2 WSA 10")
                    mtomBinding.MessageVersion = MessageVersion.Soap12WSAddressing10;
                else
                    mtomBinding.MessageVersion = MessageVersion.Soap12;
                mtomBinding.MaxBufferSize = int.MaxValue;
                binding.Elements.Add(mtomBinding);
                var security = SecurityBindingElement.CreateUserNameOverTransportBindingElement();
                security.AllowInsecureTransport = false;
                security.IncludeTimestamp = false;
                security.MessageSecurityVersion = MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10;
                binding.Elements.Add(security);
                binding.Elements.Add(new HttpsTransportBindingElement { MaxBufferSize = Int32.MaxValue, MaxReceivedMessageSize = 2147483647 });
                factory = new ChannelFactory<IMTOM>(binding, targetAddress);
                factory.Credentials.UserName.UserName = user;
                factory.Credentials.UserName.Password = password;
            }
            else if (!String.IsNullOrWhiteSpace(sslCertificate))
            {
                // Certificate branch, identical to the real-time builder's.
                WSHttpBinding binding = new WSHttpBinding
                {
                    MaxBufferPoolSize = 2147483647,
                    MaxReceivedMessageSize = 2147483647,
                    ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas()
                    {
                        MaxStringContentLength = Int32.MaxValue,
                        MaxArrayLength = Int32.MaxValue,
                        MaxBytesPerRead = Int32.MaxValue,
                        MaxNameTableCharCount = Int32.MaxValue,
                        MaxDepth = 32
                    },
                    Security =
                    {
                        Mode = SecurityMode.Transport,
                        Transport =
                        {
                            ClientCredentialType = HttpClientCredentialType.Certificate
                        }
                    }
                };
                factory = new ChannelFactory<IMTOM>(binding, targetAddress);
                factory.Credentials.ClientCertificate.SetCertificate(StoreLocation.CurrentUser, StoreName.My, X509FindType.FindByThumbprint, sslCertificate);
            }
            else
            {
                throw new Exception("Please setup UserName/Password or Certificate Thumbrint for Authtication");
            }
            // The returned proxy is closed or aborted by each batch sender's finally block.
            return factory.CreateChannel();
        }

        /// <summary>
        /// Submits a batch file over MTOM and returns the partner's error code, for example
        /// "Success", not a payload. A failed call returns "Error: " plus the exception message
        /// with an empty type, and a null response payload type becomes "". payload must not be
        /// null, since its length, hash and bytes are all taken while the request is built.
        /// </summary>
        public static string SendSOAPBatchSubmission(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string payload, string soapVersion, out string responsePayloadType)
        {
            IMTOM factory = null;
            try
            {
                factory = CreateMTOMClient(targetAddress, user, password, sslCertificate, soapVersion);
                // PayloadLength is the character count, and CheckSum the SHA-1 hex of the UTF-8
                // bytes placed in Payload.
                BatchSubmissionMessage request = new BatchSubmissionMessage
                {
                    PayloadType = payloadType,
                    ProcessingMode = "Batch",
                    PayloadID = payloadID,
                    PayloadLength = payload.Length,
                    TimeStamp = DateTime.Now.ToString("s"),
                    SenderID = senderID,
                    ReceiverID = receiverID,
                    CORERuleVersion = "2.2.0",
                    CheckSum = GetHashString(payload),
                    Payload = Encoding.UTF8.GetBytes(payload)
                };

                BatchSubmissionResponseMessage response = new BatchSubmissionResponseMessage();
                try
                {
                    response = factory.BatchSubmitTransaction(request);
                }
                catch (Exception ex)
                {
                    // The return inside the catch means the placeholder response is never read by
                    // this method.
                    responsePayloadType = "";
                    return "Error: " + ex.Message;
                }

                responsePayloadType = (response.PayloadType != null) ? response.PayloadType : "";
                // This is the partner's reply, because the failure path has already returned.
                return response.ErrorCode;
            }
            finally
            {
                // Abort for a faulted channel, Close otherwise, and nothing when the client was
                // never created.
                if (((ICommunicationObject)factory)?.State == CommunicationState.Faulted)
                    ((ICommunicationObject)factory).Abort();
                else
                    ((ICommunicationObject)factory)?.Close();
                factory = null;
            }
        }

        /// <summary>
        /// Retrieves the acknowledgement for an earlier batch by payloadID, sending no payload. Any
        /// failed call returns null; otherwise the reply payload is decoded with Encoding.Default,
        /// which throws if the partner sent no payload, and that exception leaves this method.
        /// </summary>
        public static string SendSOAPBatchAckRequest(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string soapVersion, out string responsePayloadType)
        {
            IMTOM factory = null;
            try
            {
                factory = CreateMTOMClient(targetAddress, user, password, sslCertificate, soapVersion);
                BatchSubmissionAckRetrievalRequestMessage request = new BatchSubmissionAckRetrievalRequestMessage
                {
                    PayloadType = payloadType,
                    ProcessingMode = "Batch",
                    PayloadID = payloadID,
                    TimeStamp = DateTime.Now.ToString("s"),
                    SenderID = senderID,
                    ReceiverID = receiverID,
                    CORERuleVersion = "2.2.0"
                };

                BatchSubmissionAckRetrievalResponseMessage response = new BatchSubmissionAckRetrievalResponseMessage();
                try
                {
                    // The service operation is named for results acknowledgement retrieval, but
                    // here it carries the batch submission acknowledgement request.
                    response = factory.BatchResultsAckRetrieval(request);
                }
                catch
                {
                    // Swallows every exception type and reports no detail.
                    responsePayloadType = "";
                    return null;
                }
                responsePayloadType = response.PayloadType;
                return Encoding.Default.GetString(response.Payload);
            }
            finally
            {
                if (((ICommunicationObject)factory)?.State == CommunicationState.Faulted)
                    ((ICommunicationObject)factory).Abort();
                else
                    ((ICommunicationObject)factory)?.Close();
                factory = null;
            }
        }

        /// <summary>
        /// Retrieves batch results. A failed call is shown to the user and then treated like an
        /// empty reply, so the method returns "" and the placeholder's payload type instead of
        /// throwing; a COREEnvelopeError reply is shown, but its payload is still returned.
        /// </summary>
        public static string SendSOAPBatchResultsRequest(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string soapVersion, out string responsePayloadType)
        {
            IMTOM factory = null;
            try
            {
                factory = CreateMTOMClient(targetAddress, user, password, sslCertificate, soapVersion);

                BatchResultsRetrievalRequestMessage request = new BatchResultsRetrievalRequestMessage
                {
                    PayloadType = payloadType,
                    ProcessingMode = "Batch",
                    PayloadID = payloadID,
                    TimeStamp = DateTime.Now.ToString("s"),
                    SenderID = senderID,
                    ReceiverID = receiverID,
                    CORERuleVersion = "2.2.0"
                };

                BatchResultsRetrievalResponseMessage response = new BatchResultsRetrievalResponseMessage();
                try
                {
                    response = factory.BatchResultsRetrieval(request);
                }
                catch (Exception ex)
                {

                    // On the placeholder response, Payload may be null or empty.
                    if (response.Payload == null || response.Payload.Length == 0)
                    {
                        // Shown only when the placeholder still has no payload, the normal state
                        // after a failed call.
                        HIPAAMessageBox.ShowError("Exception during EDI send.\n" + ex.Message, "Error while sending EDI request");
                    }
                }
                // Case-insensitive comparison, guarded against a null type.
                if (response.PayloadType != null && response.PayloadType.ToLower() == "COREEnvelopeError".ToLower())
                {
                    HIPAAMessageBox.ShowError("ErrorCode: " + response.ErrorCode + "\nErrorMessage: " + response.ErrorMessage, "COREEnvelopeError");
                }

                responsePayloadType = response.PayloadType;
                // A null payload gives ""; otherwise the bytes are decoded with Encoding.Default.
                return response.Payload == null ? "" : Encoding.Default.GetString(response.Payload);
            }
            finally
            {
                if (((ICommunicationObject)factory)?.State == CommunicationState.Faulted)
                    ((ICommunicationObject)factory).Abort();
                else
                    ((ICommunicationObject)factory)?.Close();
                factory = null;
            }
        }

        /// <summary>
        /// Submits the 999 acknowledgement for received results and returns the partner's error
        /// code. Exceptions from the call are swallowed, after which the placeholder's ErrorCode is
        /// returned; responsePayloadType is then set to a fixed confirmation type whatever happened
        /// during the call.
        /// </summary>
        public static string SendSOAPBatchResultsAck(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string payload, string senderID, string receiverID, string soapVersion, out string responsePayloadType)
        {
            IMTOM factory = null;
            try
            {
                factory = CreateMTOMClient(targetAddress, user, password, sslCertificate, soapVersion);
                // Built like the batch submission: character-count length, SHA-1 hex checksum and
                // UTF-8 payload bytes.
                BatchResultsAckSubmissionMessage request = new BatchResultsAckSubmissionMessage
                {
                    PayloadType = payloadType,
                    ProcessingMode = "Batch",
                    PayloadID = payloadID,
                    PayloadLength = payload.Length,
                    TimeStamp = DateTime.Now.ToString("s"),
                    SenderID = senderID,
                    ReceiverID = receiverID,
                    CORERuleVersion = "2.2.0",
                    CheckSum = GetHashString(payload),
                    Payload = Encoding.UTF8.GetBytes(payload)
                };

                BatchResultsAckSubmissionResponseMessage response = new BatchResultsAckSubmissionResponseMessage();
                try
                {
                    response = factory.BatchResultsAckSubmit(request);
                }
                catch (Exception)
                {
                    responsePayloadType = "";
                }
                // Overwrites the assignment in the catch block, so a normal return always reports
                // this fixed type.
                responsePayloadType = "X12_Response_ConfirmReceiptReceived";
                return response.ErrorCode;
            }
            finally
            {
                if (((ICommunicationObject)factory)?.State == CommunicationState.Faulted)
                    ((ICommunicationObject)factory).Abort();
                else
                    ((ICommunicationObject)factory)?.Close();
                factory = null;
            }
        }

        #endregion

        #region CORE MIME Batch

        /// <summary>
        /// Posts a batch file as multipart MIME and returns "Success", the partner's error message,
        /// or "" when the reply does not parse. The HTTP status is not examined before parsing, and
        /// transport failures are not caught, so they reach the caller as an AggregateException.
        /// </summary>
        public static string SendMIMEBatchSubmission(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string payload, out string responsePayloadType)
        {
            HttpClient client = null;

            try
            {
                client = CreateMIMEClient(user, password, sslCertificate);
                MultipartFormDataContent mfdContent = CreateMIMEMessage("Batch", user, password, sslCertificate, payloadType, payloadID, senderID, receiverID, payload);
                using (HttpResponseMessage response = client.PostAsync(targetAddress, mfdContent).Result)
                {
                    // The reply is buffered in memory and rewound before parsing.
                    System.IO.Stream responseStream = new MemoryStream();
                    response.Content.CopyToAsync(responseStream).Wait();
                    responseStream.Position = 0;
                    var multipartResult = new HttpMultipartParser.HttpMultipartParser(responseStream, "payload");
                    if (multipartResult.Success)
                    {
                        var receivedPayloadType = multipartResult.Parameters["payloadtype"];
                        responsePayloadType = receivedPayloadType;
                        var receivedErrorCode = multipartResult.Parameters["errorcode"];
                        // Case-sensitive match; any other code, null included, returns the
                        // errormessage parameter instead.
                        if (receivedErrorCode == "Success")
                        {
                            return receivedErrorCode;
                        }
                        else
                        {
                            return multipartResult.Parameters["errormessage"];
                        }
                    }
                    // An unparsable reply gives "" for both outputs.
                    responsePayloadType = "";
                    return "";
                }
            }
            finally
            {
                client?.Dispose();
                client = null;
            }
        }

        /// <summary>
        /// Requests a batch acknowledgement over MIME with no payload parts and returns the reply's
        /// file part as UTF-8 text. The partner's error code is not examined here; a decoding
        /// exception yields "" while keeping the parsed payload type.
        /// </summary>
        public static string SendMIMEBatchAckRequest(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, out string responsePayloadType)
        {
            HttpClient client = null;

            try
            {
                client = CreateMIMEClient(user, password, sslCertificate);
                MultipartFormDataContent mfdContent = CreateMIMEMessage("Batch", user, password, sslCertificate, payloadType, payloadID, senderID, receiverID, payload: null);
                using (HttpResponseMessage response = client.PostAsync(targetAddress, mfdContent).Result)
                {
                    System.IO.Stream responseStream = new MemoryStream();
                    response.Content.CopyToAsync(responseStream).Wait();
                    responseStream.Position = 0;
                    var multipartResult = new HttpMultipartParser.HttpMultipartParser(responseStream, "payload");
                    if (multipartResult.Success)
                    {
                        var receivedPayloadType = multipartResult.Parameters["payloadtype"];
                        responsePayloadType = receivedPayloadType;
                        try
                        {
                            // FileContents holds the bytes of the part named "payload".
                            return Encoding.UTF8.GetString(multipartResult.FileContents);
                        }
                        catch (Exception)
                        {
                            return "";
                        }
                    }
                    // Reached only when the reply does not parse.
                    responsePayloadType = "";
                    return "";
                }
            }
            finally
            {
                client?.Dispose();
                client = null;
            }
        }

        /// <summary>
        /// Requests batch results over MIME. The file part is returned only when errorcode is
        /// "Success"; every other outcome returns "" with an empty response type, including
        /// transport failures (shown in a dialog) and decoding errors.
        /// </summary>
        public static string SendMIMEBatchResultsRequest(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, out string responsePayloadType)
        {
            HttpClient client = null;

            try
            {
                client = CreateMIMEClient(user, password, sslCertificate);
                // No payload is sent, so the body holds only the envelope fields.
                MultipartFormDataContent mfdContent = CreateMIMEMessage("Batch", user, password, sslCertificate, payloadType, payloadID, senderID, receiverID, payload: null);

                try
                {
                    using (HttpResponseMessage response = client.PostAsync(targetAddress, mfdContent).Result)
                    {
                        System.IO.Stream responseStream = new MemoryStream();
                        response.Content.CopyToAsync(responseStream).Wait();
                        responseStream.Position = 0;
                        var multipartResult = new HttpMultipartParser.HttpMultipartParser(responseStream, "payload");
                        if (multipartResult.Success)
                        {
                            var receivedPayloadType = multipartResult.Parameters["payloadtype"];
                            responsePayloadType = receivedPayloadType;
                            var receivedErrorCode = multipartResult.Parameters["errorcode"];
                            if (receivedErrorCode == "Success")
                            {
                                try
                                {
                                    return Encoding.UTF8.GetString(multipartResult.FileContents);
                                }
                                catch (Exception ex)
                                {
                                    // A decoding failure is shown, then falls through to the empty
                                    // result below.
                                    HIPAAMessageBox.ShowError(ex.Message, "");
                                }
                            }
                        }
                        // Also reached when the error code is not "Success", which resets the
                        // payload type set above.
                        responsePayloadType = "";
                        return "";
                    }
                }
                catch (AggregateException ae)
                {
                    // Joins every inner exception message, one per line, for the dialog; the
                    // caller gets only "".
                    var errorReason = string.Empty;
                    foreach (var innerException in ae.InnerExceptions)
                    {
                        errorReason += innerException.Message + "\n";
                    }
                    HIPAAMessageBox.ShowError(errorReason, "");
                    responsePayloadType = "";
                    return "";
                }
            }
            finally
            {
                client?.Dispose();
                client = null;
            }
        }

        /// <summary>
        /// Posts a 999 acknowledgement over MIME and returns the partner's errormessage field, or
        /// "" when the reply does not parse.
        /// </summary>
        public static string SendMIMEBatchAckSubmission(string targetAddress, string user, string password, string sslCertificate, string payloadType, string payloadID, string senderID, string receiverID, string payload, out string responsePayloadType)
        {
            HttpClient client = null;

            try
            {
                client = CreateMIMEClient(user, password, sslCertificate);
                MultipartFormDataContent mfdContent = CreateMIMEMessage("Batch", user, password, sslCertificate, payloadType, payloadID, senderID, receiverID, payload);
                using (HttpResponseMessage response = client.PostAsync(targetAddress, mfdContent).Result)
                {
                    System.IO.Stream responseStream = new MemoryStream();
                    response.Content.CopyToAsync(responseStream).Wait();
                    responseStream.Position = 0;
                    var multipartResult = new HttpMultipartParser.HttpMultipartParser(responseStream, "payload");
                    if (multipartResult.Success)
                    {
                        var receivedPayloadType = multipartResult.Parameters["payloadtype"];
                        responsePayloadType = receivedPayloadType;
                        var error = "";
                        try
                        {
                            // Wrapped on its own so that any exception from the lookup leaves
                            // error as "" instead of ending the call.
                            error = multipartResult.Parameters["errormessage"];
                        }
                        catch (Exception)
                        {

                        }
                        return error;
                    }

                    // An unparsable reply gives "" for both outputs, as in the other MIME batch
                    // senders.
                    responsePayloadType = "";
                    return "";
                }
            }
            finally
            {
                client?.Dispose();
                client = null;
            }
        }

        #endregion
    }
}
