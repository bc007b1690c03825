/*
 * Feeds two copies of a 999 acknowledgement, joined into one string, to an EDIProcessor subclass
 * that records segments while Stop is false. The test checks that recording ends at the first IEA
 * with a single ISA seen, and which EDI version the processor reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ediware;
using HIPAAUtilities;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.Utilities
{
    public class EDIProcessorTests
    {
        private class SegmentRecorder : EDIProcessor
        {
            public SegmentRecorder(LogUtil log) : base("999", log)
            {
            }

            public List<string> Segments { get; } = new List<string>();

            protected override void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e)
            {
                // Segments that arrive after Stop turns true are not recorded, so the list shows
                // where processing stopped.
                if (!Stop)
                    Segments.Add(e.Segment);
            }
        }

        [Fact]
        public void OnlyTheFirstInterchangeOfAFileIsProcessed()
        {
            string ack = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ediware", "Data", "ack999.x12"));
            using (var processor = new SegmentRecorder(new RecordingLog()))
            {
                // Two interchanges back to back in one string.
                processor.ParseString(ack + ack);

                Assert.Equal("IEA", processor.Segments[processor.Segments.Count - 1]);
                Assert.Single(processor.Segments, "ISA");
                Assert.Equal("005010X231A1", processor.EdiVersion);
            }
        }
    }
}
