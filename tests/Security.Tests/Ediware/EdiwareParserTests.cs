/*
 * Drives etX12Parser over a sample 999 file and over an inline two-interchange string, with Record
 * turning every event into one log line, then asserts on the order and content of those lines. The
 * tests cover several behaviours. Envelope element events come before the segment and raw events
 * of their segment. Separators are taken from each interchange's own ISA. Stop ends a run. A
 * handler's exception reaches the caller. Bad segments raise error events without ending the run.
 * Text with no ISA gives a single error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ediware;
using Xunit;

namespace Security.Tests
{
    public class EdiwareParserTests
    {
        /// <summary>
        /// The first interchange uses '|' between elements, '&gt;' inside composites, a newline
        /// after each segment and '!' for repetition. The second uses '*', ':' and '~', is a 00401
        /// header, and carries only a TA1. Its segments follow one another with no line breaks.
        /// </summary>
        private const string Eligibility270 =
            "ISA|00|          |00|          |ZZ|SUBMITTER      |ZZ|PAYER          |240315|1230|!|00501|000000002|0|P|>\n" +
            "GS|HS|SUBMITTER|PAYER|20240315|1230|2|X|005010X279A1\n" +
            "ST|270|0001|005010X279A1\n" +
            "BHT|0022|13|REQ1|20240315|1230\n" +
            "HL|1||20|1\n" +
            "NM1|PR|2|PAYER|||||PI|12345\n" +
            "HL|2|1|21|0\n" +
            "NM1|IL|1|DOE|JOHN||||MI|W123\n" +
            "EQ|30!1|HC>99213||\n" +
            "SE|8|0001\n" +
            "GE|1|2\n" +
            "IEA|1|000000002\n" +
            "ISA*00*          *00*          *ZZ*PAYER          *ZZ*SUBMITTER      *240315*1231*U*00401*000000003*0*P*:~" +
            "TA1*000000002*240315*1231*A*000~" +
            "IEA*0*000000003~";

        /// <summary>Subscribes to every event and writes one line per event, in the order raised.</summary>
        private static List<string> Record(etX12Parser parser)
        {
            // Each handler is added here, ahead of any handler a test adds later, so for one event
            // the log line is written before the test's own handler runs. Envelope lines take the
            // form "ISA6=value". A segment line joins its elements' DataAsString with commas, a
            // raw line names only the segment, and an error line gives the segment and its code.
            var log = new List<string>();
            parser.OnInterchangeHeadRead += (s, e) => log.Add("ISA" + e.ElementId + "=" + e.Element);
            parser.OnInterchangeTailRead += (s, e) => log.Add("IEA" + e.ElementId + "=" + e.Element);
            parser.OnGroupHeadRead += (s, e) => log.Add("GS" + e.ElementId + "=" + e.Element);
            parser.OnGroupTailRead += (s, e) => log.Add("GE" + e.ElementId + "=" + e.Element);
            parser.OnTransactionHeadRead += (s, e) => log.Add("ST" + e.ElementId + "=" + e.Element);
            parser.OnTransactionTailRead += (s, e) => log.Add("SE" + e.ElementId + "=" + e.Element);
            // Empty elements stay as empty places between the commas, so "HL|1||20|1" logs as "seg
            // HL:1,,20,1".
            parser.OnSegmentReadArray += (s, e) =>
                log.Add("seg " + e.Segment + ":" + string.Join(",", e.Elements.Select(x => x.DataAsString)));
            parser.OnRawDataRead += (s, e) => log.Add("raw " + e.Segment);
            parser.OnX12Error += (s, e) => log.Add("error " + e.Segment + " " + e.ErrorCode);
            return log;
        }

        [Fact]
        public void A999FileRaisesEnvelopeElementsFirstAndAHandlerAddedAtSTGetsTheRest()
        {
            var parser = new etX12Parser();
            var log = Record(parser);
            var lateSegments = new List<string>();
            // This adds a second handler while the ST event is being raised. The lateSegments
            // assertion below shows that the new handler first sees AK1 and not that same ST.
            parser.OnSegmentReadArray += (s, e) =>
            {
                if (e.Segment == "ST")
                    parser.OnSegmentReadArray += (s2, e2) => lateSegments.Add(e2.Segment);
            };
            parser.Configuration.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ediware", "Data", "ack999.x12");

            parser.Parse();

            // The first 18 lines are ISA1 to ISA16, then the ISA segment line, then its raw line.
            // Splitting on '=' or ' ' keeps only each line's prefix.
            Assert.Equal(Enumerable.Range(1, 16).Select(i => "ISA" + i).Concat(new[] { "seg", "raw" }),
                log.Take(18).Select(l => l.Split('=', ' ')[0]));
            // ISA6 keeps its fixed-width padding of trailing spaces.
            Assert.Equal("ISA6=PAYERID        ", log[5]);
            Assert.Equal(new[] { "ST1=999", "ST2=0001", "ST3=005010X231A1", "seg ST:999,0001,005010X231A1", "raw ST" },
                log.SkipWhile(l => !l.StartsWith("ST")).Take(5));
            // A composite element keeps its ':' sub-element separator inside DataAsString, so
            // "5:1" stays one element.
            Assert.Contains("seg IK4:5:1,1331,7,ZZ", log);
            Assert.Equal(new[] { "IEA1=1", "IEA2=000000001", "seg IEA:1,000000001", "raw IEA" }, log.Skip(log.Count - 4));
            Assert.DoesNotContain(log, l => l.StartsWith("error"));
            Assert.Equal(new[] { "AK1", "AK2", "IK3", "CTX", "IK4", "IK3", "IK4", "IK5", "AK2", "IK5", "AK9", "SE", "GE", "IEA" },
                lateSegments);
            // These are the separators read from the file's own ISA header.
            Assert.Equal(new[] { '*', ':', '~', '^' }, new[]
            {
                (char)parser.Configuration.ElementSeparator, (char)parser.Configuration.SubElementSeparator,
                (char)parser.Configuration.SegmentSeparator, (char)parser.Configuration.RepetitionSeparator
            });
            Assert.Equal(100, parser.PercentDone);
        }

        [Fact]
        public void A270ReadsEachInterchangeWithItsOwnSeparatorsAndKeepsBlanksAndRepetitions()
        {
            var parser = new etX12Parser();
            var log = Record(parser);
            var separators = new List<string>();
            var rebuilt = new StringBuilder();
            // ISA16 is the last header element, and by the time it is raised the configuration
            // already holds that interchange's separators.
            parser.OnInterchangeHeadRead += (s, e) =>
            {
                if (e.ElementId == 16)
                    separators.Add(new string(new[]
                    {
                        (char)parser.Configuration.ElementSeparator, (char)parser.Configuration.SubElementSeparator,
                        (char)parser.Configuration.SegmentSeparator, (char)parser.Configuration.RepetitionSeparator
                    }));
            };
            // Segment id, element separator, RawData and segment separator together rebuild each
            // segment. Because the final assertion compares this with the input, RawData must be
            // everything after the first element separator, up to the terminator.
            parser.OnRawDataRead += (s, e) => rebuilt.Append(e.Segment + (char)parser.Configuration.ElementSeparator +
                                                            e.RawData + (char)parser.Configuration.SegmentSeparator);

            parser.ParseString(Eligibility270);

            // The 00401 interchange has no repetition character, so its fourth separator reads
            // back as '\0'.
            Assert.Equal(new[] { "|>\n!", "*:~\0" }, separators);
            Assert.Contains("seg HL:1,,20,1", log);
            // The '!' repetition and '>' sub-element characters stay inside the element text, and
            // the two trailing empty elements are kept.
            Assert.Contains("seg EQ:30!1,HC>99213,,", log);
            Assert.Contains("seg TA1:000000002,240315,1231,A,000", log);
            Assert.Equal(new[] { "GE1=1", "GE2=2", "seg GE:1,2" }, log.SkipWhile(l => !l.StartsWith("GE")).Take(3));
            Assert.DoesNotContain(log, l => l.StartsWith("error"));
            Assert.Equal(Eligibility270, rebuilt.ToString());
        }

        [Fact]
        public void StopEndsTheRunAfterTheCurrentSegmentAndTheNextRunStartsAfresh()
        {
            var parser = new etX12Parser();
            var segments = new List<string>();
            var stopAtHL = true;
            parser.OnSegmentReadArray += (s, e) =>
            {
                segments.Add(e.Segment);
                // Stop is set from inside the first handler, while HL's event is being raised.
                if (e.Segment == "HL" && stopAtHL) parser.Configuration.Stop = true;
            };
            parser.OnSegmentReadArray += (s, e) => segments.Add("second " + e.Segment);

            parser.ParseString(Eligibility270);
            // The run ends after the HL segment, but the second handler is still called for HL, as
            // the next assertion shows.
            Assert.Equal(new[] { "ISA", "GS", "ST", "BHT", "HL" }, segments.Where(x => !x.StartsWith("second")));
            Assert.Equal("second HL", segments.Last());

            segments.Clear();
            stopAtHL = false;
            parser.ParseString(Eligibility270);
            // The new run starts again from the beginning and reads all 15 segments: 12 in the
            // first interchange and 3 (ISA, TA1, IEA) in the second.
            Assert.Equal(15, segments.Count(x => !x.StartsWith("second")));
        }

        [Fact]
        public void AnExceptionFromAHandlerLeavesParseUnchanged()
        {
            var parser = new etX12Parser();
            var thrown = new ApplicationException("This file is not a '999' but a '270' Transaction.");
            var segments = new List<string>();
            parser.OnTransactionHeadRead += (s, e) =>
            {
                // ST01 is raised before ST's segment event, so only ISA and GS reach the segment
                // log.
                if (e.ElementId == 1) throw thrown;
            };
            parser.OnSegmentReadArray += (s, e) => segments.Add(e.Segment);

            var caught = Assert.Throws<ApplicationException>(() => parser.ParseString(Eligibility270));

            // The exception reaches the caller as the same instance, not wrapped in another.
            Assert.Same(thrown, caught);
            Assert.Equal(new[] { "ISA", "GS" }, segments);
        }

        [Fact]
        public void MalformedAndMisplacedSegmentsReachTheErrorEventAndTheRunGoesOn()
        {
            var parser = new etX12Parser();
            var log = Record(parser);
            // Only the first interchange is kept. Its lowercase "nm1" is malformed, and the REF
            // after GE sits outside any group.
            var text = Eligibility270.Substring(0, Eligibility270.IndexOf("ISA*", StringComparison.Ordinal))
                .Replace("NM1|IL", "nm1|IL").Replace("GE|1|2\n", "GE|1|2\nREF|EJ|1\n");

            parser.ParseString(text);

            Assert.Equal(new[] { "error nm1 1", "error REF 2" }, log.Where(l => l.StartsWith("error")));
            // The malformed segment raises no segment event, but parsing carries on through EQ to
            // IEA.
            Assert.DoesNotContain(log, l => l.StartsWith("seg nm1"));
            Assert.Contains("seg EQ:30!1,HC>99213,,", log);
            // The misplaced REF still gets its segment event, raised straight after its error.
            Assert.Equal("error REF 2", log[log.IndexOf("seg REF:EJ,1") - 1]);
            Assert.Equal("raw IEA", log.Last());
        }

        [Theory]
        [InlineData("GS*HS*SUBMITTER*PAYER~ST*270*0001~")]
        [InlineData("")]
        public void TextWithoutAnIsaRaisesOneErrorAndNoSegments(string text)
        {
            var parser = new etX12Parser();
            var log = Record(parser);

            parser.ParseString(text);

            // Both the GS/ST-only text and the empty string give exactly one error, code 3 on ISA,
            // and no segment or envelope events.
            Assert.Equal(new[] { "error ISA 3" }, log);
            Assert.False(parser.Configuration.DetectSeparators);
        }
    }
}
