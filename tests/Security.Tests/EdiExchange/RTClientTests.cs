/*
 * Sends a real-time 270 through RTClient to a local CORE endpoint over MIME and checks the 271
 * that comes back. The partner is built in memory with the endpoint's credentials and address, and
 * the request is a temporary file removed afterwards.
 */
using System.IO;
using System.Net.Sockets;
using EDI_Exchange.Classes;
using HIPAAUtilities;
using Xunit;

namespace Security.Tests.EdiExchange
{
    public class RTClientTests
    {
        // The CORE endpoint stand-in that .ci/run starts (README, Stand-ins)
        const string Endpoint = "http://127.0.0.1:8090/core";

        [Fact]
        public void RealTime270OverMimeGetsThe271OfThePartner()
        {
            // RTClient shows a modal message box when the endpoint cannot be reached; this throws instead
            new TcpClient("127.0.0.1", 8090).Close();

            // SendMethod MIME together with the Core credentials and RTMimeAddr are what the
            // request is sent with.
            var partner = new TradingPartnerUtility { TradingPartnerId = "coreclient-TP", SendMethod = "MIME", Status = "Test only" };
            partner.Core.Username = "coreclient";
            partner.Core.Password = "secret";
            partner.Core.RTMimeAddr = Endpoint;
            partner.EdiIdentification.SourceName = "PAYER";
            string file = Path.Combine(Path.GetTempPath(), "coreclient-rt270.edi");
            // The sender is CLINIC and the receiver PAYER, and TRN*1 carries the trace that the
            // reply must echo.
            File.WriteAllText(file, "ISA*00*          *00*          *ZZ*CLINIC         *ZZ*PAYER          *261214*0900*^*00501*000000101*0*T*:~" +
                "GS*HS*CLINIC*PAYER*20261214*0900*101*X*005010X279A1~ST*270*0001*005010X279A1~BHT*0022*13*REF1*20261214*0900~" +
                "HL*1**20*1~NM1*PR*2*PAYER*****PI*12345~HL*2*1*21*1~NM1*1P*2*CLINIC*****XX*1234567893~HL*3*2*22*0~" +
                "TRN*1*TRACE77*9877281234~NM1*IL*1*DOE*JOHN****MI*W123~DMG*D8*19800101~EQ*30~SE*12*0001~GE*1*101~IEA*1*000000101~");
            try
            {
                string type;
                string reply = RTClient.SendRTEDI("270", partner, "CLINIC", "coreclient-rt270.edi", file, out type, "coreclient-pid-1");

                Assert.Equal("X12_271_Response_005010X279A1", type);
                // The reply's ISA swaps the two: PAYER sends and CLINIC receives.
                Assert.StartsWith("ISA*00*          *00*          *ZZ*PAYER          *ZZ*CLINIC         *", reply);
                Assert.Contains("~ST*271*0001*005010X279A1~BHT*0022*11*REF1*", reply);
                // The 271 returns the request's trace as TRN*2 with the same numbers.
                Assert.Contains("~TRN*2*TRACE77*9877281234~", reply);
                Assert.Contains("~EB*1**30~", reply);
            }
            finally
            {
                // Runs whether or not an assertion failed, so the temporary file never stays
                // behind.
                File.Delete(file);
            }
        }
    }
}
