/*
 * Three checks of how the 999 Master reads an acknowledgment file: the handler's per-set events on
 * the sample, an export that must stop on a misplaced element note, and an export limited by a
 * saved field map that is then read back. Each test builds its own Master999Env in a using block,
 * so the registry keys, temp folder and tables it touches are reset when it ends. The two export
 * tests call SaveConnection, CreateTables and SaveAllFields in that order before Commands999 runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DynamicArrayNamespace;
using HIPAA999Master.Classes;
using HIPAAUtilities;
using Xunit;

namespace Security.Tests.Master999
{
    public class RulesTests
    {
        [Fact]
        public void EachTransactionSetOfAFileIsAnAckOfItsOwn()
        {
            using (new Master999Env(false))
            {
                var acks = new List<Ack999>();
                var handler = new Handler999();
                // The handler keeps one current Acknowledgment, so each one is taken as its
                // RecordIsReady event fires, giving one list entry per event.
                handler.RecordIsReady += (sender, e) => acks.Add(handler.Acknowledgment);
                handler.Parse(Master999Env.Sample);

                Assert.Equal(2, handler.RecordsCount);
                Assert.Equal(new[] { "12345:P:0001 0002", "12346:R:0003" },
                    acks.Select(a => a.OriginalGroupControlNo + ":" + a.AckCode + ":" + string.Join(" ", a.TS_List.Select(t => t.OriginalTransactionControlNo))));
                Assert.Equal(new[] { "5" }, acks[1].ErrorCodes);
                Assert.Equal("ack.999", acks[0].FileName);
            }
        }

        [Fact]
        public void AnElementNoteBeforeAnySegmentErrorStopsTheFile()
        {
            using (var env = new Master999Env(false))
            {
                env.SaveConnection();
                env.CreateTables();
                env.SaveAllFields();
                var file = env.CopySample();
                var lines = File.ReadAllLines(file).ToList();
                var ik4 = lines.FindIndex(l => l.StartsWith("IK4"));
                // The copy of the first IK4 goes in at the first IK3's place, ahead of the
                // original, which pushes the original one line down; that is why the removal uses
                // ik4 + 1.
                lines.Insert(lines.FindIndex(l => l.StartsWith("IK3")), lines[ik4]);
                lines.RemoveAt(ik4 + 1);
                File.WriteAllLines(file, lines);

                var export = new Commands999 { Path = file, NeedToExportToDb = true };
                Assert.True(export.Initialize());
                export.Execute();

                Assert.True(LogUtil.ErrorsHappened);
                // With the error logged, not even the file's header row is stored.
                Assert.Equal(0, env.Query("SELECT * FROM ImplementationAck").Rows.Count);
            }
        }

        [Fact]
        public void OnlyTheFieldsOfTheSavedMapsAreStoredAndTheAckIsReadBackWithAllFieldsSelected()
        {
            using (var env = new Master999Env(false))
            {
                env.SaveConnection();
                env.CreateTables();
                env.SaveAllFields();
                var fields = new DynamicArray();
                fields.Field(-1).StringValue = @"ImplementationAck\FileName";
                fields.Field(-1).StringValue = @"ImplementationAck\AckCode";
                // Replaces the all-fields ack map saved just before with only FileName and
                // AckCode, so the export must leave every other ImplementationAck column, such as
                // SenderID, null.
                env.Reg.SetFieldInArray("999AckFields", fields);

                var export = new Commands999 { Path = env.CopySample(), NeedToExportToDb = true };
                Assert.True(export.Initialize());
                export.Execute();

                var ack = env.Query("SELECT * FROM ImplementationAck ORDER BY ID").Rows[0];
                Assert.Equal("P", ack["AckCode"]);
                Assert.Equal(System.DBNull.Value, ack["SenderID"]);
                // The transaction maps stay fully selected, so all three transaction responses of
                // the sample's two acks are stored, each matching one of the two conditions.
                Assert.Equal(3, env.Query("SELECT * FROM TransactionResponse WHERE ErrorCode1 = '5' OR AckCode = 'A'").Rows.Count);

                // Show Ack after every field is selected again: the columns left empty read as no value
                env.SaveAllFields(true);
                // ReadAck takes the stored row's ID as a string; the fields never written come
                // back as DateTime.MinValue and 0.
                var shown = new SQLExport999().ReadAck(ack["ID"].ToString());
                Assert.Equal("P", shown.AckCode);
                Assert.Equal(System.DateTime.MinValue, shown.SendTime);
                Assert.Equal(0, shown.IncludedTS);
            }
        }
    }
}
