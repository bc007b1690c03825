/*
 * Loads one stored 999 acknowledgement back into an Ack999 object tree by walking four tables from
 * parent to child. ReadAck reads the header row by its numeric ID through the mDictAck field map.
 * ReadFromTransactionResponseTable then loads each AK2 by Ack_ID, ReadFromSegmentsTable loads each
 * IK3 by TS_ID and ReadFromElementsTable loads each IK4 by Segment_ID, the ID column of each
 * parent row keying the next query. Each level fills its own new DataTable rather than the cached
 * tables used for writing. The field helpers map a database null to an empty string, 0 or
 * DateTime.MinValue.
 */
using System;
using System.Windows.Forms;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using DatabaseSettings=HIPAAUtilities.DatabaseSettings;

namespace HIPAA999Master.Classes
{
    partial class SQLExport999 : DatabaseUtil
    {
        #region Read 999 methods

        /// <summary>
        /// Returns null when the connection, the command, ID parsing, the adapter or the lookup
        /// fails. The table names are those that OpenConnection resolved.
        /// </summary>
        public Ack999 ReadAck(string recordId)
        {
            // Passing true reports each missing table. A false here also covers the case where an
            // earlier failure already set _openConnectionFailed, so no reconnect is tried.
            if (!OpenConnection(true))
                return null;

            System.Data.Common.DbCommand command;
            // The command is bound to CurrentConnection, which the call above left open; the three
            // child readers create their own commands the same way.
            if (!CreateCommand(out command))
                return null;

            long parsedId;
            // Only an integer in invariant format reaches the query text: "42" or " 42 " give 42,
            // while "", "4.2" or "abc" return null before any query runs. The parsed value, not
            // the input string, is also what the child query uses.
            if (!long.TryParse(recordId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out parsedId))
                return null;

            // All columns of the header row are selected, and the values are then looked up
            // through mDictAck, so the SELECT itself does not depend on the mapping.
            command.CommandText = "select * from " + TableImpAckName + " where ID=" + parsedId;
            System.Data.Common.DbDataAdapter adapter = provider.CreateDataAdapter();
            if (adapter == null)
                return null;
            adapter.SelectCommand = command;
            System.Data.DataTable table = new System.Data.DataTable("ImplementationAck");

            // FillSchema gives the DataTable the source's columns, types and key before Fill loads
            // the row; exceptions from either call are not caught in this method and reach the
            // caller.
            adapter.FillSchema(table, System.Data.SchemaType.Mapped);
            adapter.Fill(table);

            // No header row with this ID gives null, and no child table is queried.
            if (table.Rows.Count==0)
                return null;

            // Only the first row is used; any further rows with the same ID are ignored.
            System.Data.DataRow row = table.Rows[0];

            // Each field is copied only when mDictAck has its logical name, the dictionary value
            // being the real column name; unmapped fields keep the Ack999 defaults.
            Ack999 ack999 = new Ack999();
            if (mDictAck.ContainsKey("FileName")) ack999.FileName = StringFromField(row, mDictAck["FileName"]);
            if (mDictAck.ContainsKey("SenderID")) ack999.SenderID = StringFromField(row, mDictAck["SenderID"]);
            // A missing column makes ReadField return null. Convert.ToDateTime(null) then gives
            // DateTime.MinValue, and a DBNull value gives DateTime.MinValue as well.
            if (mDictAck.ContainsKey("SendTime")) ack999.SendTime = DateFromField(row, mDictAck["SendTime"]);
            if (mDictAck.ContainsKey("GroupControlNo")) ack999.GroupControlNo = StringFromField(row, mDictAck["GroupControlNo"]);
            if (mDictAck.ContainsKey("TransactionControlNo")) ack999.TransactionControlNo = StringFromField(row, mDictAck["TransactionControlNo"]);
            if (mDictAck.ContainsKey("FunctionalID")) ack999.FunctionalID = StringFromField(row, mDictAck["FunctionalID"]);
            if (mDictAck.ContainsKey("OriginalGroupControlNo")) ack999.OriginalGroupControlNo = StringFromField(row, mDictAck["OriginalGroupControlNo"]);
            // Version and AckCode call ReadField directly; DBNull.ToString gives an empty string
            // here, as in StringFromField.
            if (mDictAck.ContainsKey("Version")) ack999.Version = ReadField(row, mDictAck["Version"]).ToString();
            if (mDictAck.ContainsKey("AckCode")) ack999.AckCode = ReadField(row, mDictAck["AckCode"]).ToString();
            // The three counts go through IntFromField, so a database null or a value
            // Convert.ToInt32 rejects becomes 0.
            if (mDictAck.ContainsKey("IncludedTS")) ack999.IncludedTS = IntFromField(row, mDictAck["IncludedTS"]);
            if (mDictAck.ContainsKey("ReceivedTS")) ack999.ReceivedTS = IntFromField(row, mDictAck["ReceivedTS"]);
            if (mDictAck.ContainsKey("AcceptedTS")) ack999.AcceptedTS = IntFromField(row, mDictAck["AcceptedTS"]);
            // ErrorCode1 to ErrorCode5 are read in order and empty or null values are skipped, so
            // gaps close up: "A", null, "B" in the first three columns give the list [A, B].
            for (int i = 1; i <= 5; i++)
            {
                if (mDictAck.ContainsKey("ErrorCode" + i))
                {
                    string s = StringFromField(row, mDictAck["ErrorCode" + i]);
                    if (!string.IsNullOrEmpty(s))
                    {
                        ack999.ErrorCodes.Add(s);
                    }
                }
            }
            if (mDictAck.ContainsKey("AuthInfoType")) ack999.AuthInfoType = StringFromField(row, mDictAck["AuthInfoType"]);
            if (mDictAck.ContainsKey("AuthInfo")) ack999.AuthInfo = StringFromField(row, mDictAck["AuthInfo"]);
            if (mDictAck.ContainsKey("SecurityInfoType")) ack999.SecurityInfoType = StringFromField(row, mDictAck["SecurityInfoType"]);
            if (mDictAck.ContainsKey("SecurityInfo")) ack999.SecurityInfo = StringFromField(row, mDictAck["SecurityInfo"]);
            if (mDictAck.ContainsKey("InterchangeReceiverIDType")) ack999.InterchangeReceiverIDType = StringFromField(row, mDictAck["InterchangeReceiverIDType"]);
            if (mDictAck.ContainsKey("InterchangeReceiverID")) ack999.InterchangeReceiverID = StringFromField(row, mDictAck["InterchangeReceiverID"]);
            if (mDictAck.ContainsKey("InterchangeDate")) ack999.InterchangeDate = DateFromField(row, mDictAck["InterchangeDate"]);
            // Only the time part is kept: a stored value of 14:30 on any day gives 14:30:00, and a
            // null gives 00:00:00 from DateTime.MinValue.
            if (mDictAck.ContainsKey("InterchangeTime")) ack999.InterchangeTime = DateFromField(row, mDictAck["InterchangeTime"]).TimeOfDay;
            if (mDictAck.ContainsKey("InterchangeControlNo")) ack999.InterchangeControlNo = StringFromField(row, mDictAck["InterchangeControlNo"]);
            if (mDictAck.ContainsKey("AckRequested")) ack999.AckRequested = StringFromField(row, mDictAck["AckRequested"]);
            if (mDictAck.ContainsKey("AppSenderCode")) ack999.AppSenderCode = StringFromField(row, mDictAck["AppSenderCode"]);
            if (mDictAck.ContainsKey("AppRecieverCode")) ack999.AppRecieverCode = StringFromField(row, mDictAck["AppRecieverCode"]);

            // The child rows are added to this same ack999 after its header fields are set; the
            // invariant string form of the parsed ID is what the Ack_ID filter compares against.
            ReadFromTransactionResponseTable(ack999, parsedId.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return ack999;
        }

        /// <summary>
        /// A DBNull value becomes an empty string here, which the IsNullOrEmpty checks in the
        /// error-code and context loops depend on.
        /// </summary>
        private string StringFromField(System.Data.DataRow row, string currentField)
        {
            return ReadField(row, currentField).ToString();
        }

        /// <summary>
        /// Convert.ToInt32 turns a null reference into 0 and throws on DBNull or on text such as
        /// "x"; the catch maps those throws to 0 as well, so 0 also stands for an absent value.
        /// </summary>
        private int IntFromField(System.Data.DataRow row, string currentField)
        {
            try
            {
                return Convert.ToInt32(ReadField(row, currentField));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// A database null or a missing column gives DateTime.MinValue.
        /// </summary>
        private DateTime DateFromField(System.Data.DataRow row, string currentField)
        {
            // A string value is parsed by Convert.ToDateTime with the current culture, and text it
            // cannot parse throws out of this method, unlike IntFromField.
            object value = ReadField(row, currentField);
            return value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// The check runs against the columns the query actually returned, so a field name that is
        /// absent is logged through _log and yields null instead of throwing inside the row
        /// indexer.
        /// </summary>
        private object ReadField(System.Data.DataRow row, string CurrentField)
        {
            if (!row.Table.Columns.Contains(CurrentField))
            {
                _log.ErrorMessage("Table " + row.Table.TableName + " doesn't contain field " + CurrentField);
                return null;
            }
            return row[CurrentField];
        }

        /// <summary>
        /// Fixed column names are used at this level, not a dictionary lookup, and a failed command
        /// or adapter leaves TS_List as it was without reporting an error to ReadAck.
        /// </summary>
        private void ReadFromTransactionResponseTable(Ack999 ack, string recordId)
        {
            System.Data.Common.DbCommand command;
            if (!CreateCommand(out command))
                return;

            // recordId is the invariant string of a long from ReadAck, so only a number is placed
            // in the filter.
            command.CommandText = "select * from " + TableTsName + " where Ack_ID=" + recordId;
            System.Data.Common.DbDataAdapter adapter = provider.CreateDataAdapter();
            if(adapter== null)
                return;
            adapter.SelectCommand = command;

            System.Data.DataTable table = new System.Data.DataTable("TransactionResponse");
            adapter.FillSchema(table, System.Data.SchemaType.Mapped);
            adapter.Fill(table);

            if (table.Rows.Count == 0)
                return;
            
            foreach (System.Data.DataRow row in table.Rows)
            {
                // The AK2 is added to TS_List before its segments are read, so the IK3 objects are
                // attached to an entry already in the list.
                AK2 ak2 = new AK2
                {
                    OriginalTransactionID = StringFromField(row, "OriginalTransactionID"), 
                    OriginalTransactionControlNo = StringFromField(row, "OriginalTransactionControlNo"),
                    ImplConventionReference = StringFromField(row, "ImplConventionReference"), 
                    AckCode =  StringFromField(row, "AckCode"),
                };

                // The header's gap-closing rule applies here too: empty or null ErrorCode1 to
                // ErrorCode5 values are left out.
                for (int j = 1; j <= 5; j++)
                {
                    string s = StringFromField(row, "ErrorCode" + j);
                    if (!string.IsNullOrEmpty(s))
                    {
                        ak2.ErrorCodes.Add(s);
                    }
                }
                ack.TS_List.Add(ak2);

                // read ik3
                string transResponseId = row["ID"].ToString();
                // The ID column of this transaction row is the TS_ID carried by its segment rows.
                ReadFromSegmentsTable(ak2, transResponseId);
            }
        }

        /// <summary>
        /// Each row becomes one IK3 with up to ten contexts read from the column groups prefixed
        /// CTX1_ to CTX10_.
        /// </summary>
        private void ReadFromSegmentsTable(AK2 ak2, string tsID)
        {
            System.Data.Common.DbCommand command;
            if (!CreateCommand(out command))
                return;

            command.CommandText = "select * from " + TableSegmName + " where TS_ID=" + tsID;
            System.Data.Common.DbDataAdapter adapter = provider.CreateDataAdapter();
            if (adapter == null)
                return;
            adapter.SelectCommand = command;

            System.Data.DataTable table = new System.Data.DataTable("SegmentErrors");
            adapter.FillSchema(table, System.Data.SchemaType.Mapped);
            adapter.Fill(table);

            if (table.Rows.Count == 0)
                return;

            foreach(System.Data.DataRow row in table.Rows)
            {
                IK3 ik3 = new IK3
                { 
                    SegmentID = StringFromField(row, "SegmentIDCode"), 
                    SegmentPosition = IntFromField(row, "SegmentPosition"),
                    LoopID =  StringFromField(row, "LoopID"), 
                    ErrorCode = StringFromField(row, "ErrorCode"),
                };
                // Reading stops at the first empty ContextName: if CTX1_ and CTX2_ are filled and
                // CTX3_ is empty, two contexts are read and anything in CTX4_ onward is ignored.
                for (int j = 1; j <= 10; j++)
                {
                    string currNameCTX = "CTX" + j + "_";

                    string contextName = StringFromField(row, currNameCTX + "ContextName");
                    if (string.IsNullOrEmpty(contextName))
                        break;
                    CTX ctx = new CTX
                    {
                        ContextName = contextName,
                        ContextReference = StringFromField(row, currNameCTX + "ContextReference"), 
                        SegmentID = StringFromField(row, currNameCTX + "SegmentID"), 
                        LoopID = StringFromField(row, currNameCTX + "LoopID"), 
                        SegmentPosition = IntFromField(row, currNameCTX + "SegmentPosition"),                      
                        ElementPosition = IntFromField(row, currNameCTX + "ElementPosition"),
                        ComponentDataElementPosition = IntFromField(row, currNameCTX + "ComponentDataElementPos"),
                        RepeatingDataElementPosition = IntFromField(row, currNameCTX + "RepeatingDataElementPos"),
                        ElementReference1 = StringFromField(row, currNameCTX + "ElementReference1"), 
                        ElementReference2 = StringFromField(row, currNameCTX + "ElementReference2")
                    };

                    ik3.ListCTX.Add(ctx);
                }

                ak2.SegmentErrors.Add(ik3);

                // read ik4
                string segmID = row["ID"].ToString();
                // The segment row's ID is the Segment_ID of its element rows, which are read after
                // the IK3 is already in ak2.SegmentErrors.
                ReadFromElementsTable(ik3, segmID);
            }
        }

        private void ReadFromElementsTable(IK3 ik3, string segmID)
        {
            System.Data.Common.DbCommand command;
            if (!CreateCommand(out command))
                return;

            command.CommandText = "select * from " + TableElemName + " where Segment_ID=" + segmID;
            System.Data.Common.DbDataAdapter adapter = provider.CreateDataAdapter();
            if (adapter == null)
                return;
            adapter.SelectCommand = command;

            System.Data.DataTable table = new System.Data.DataTable("ElementNotes");
            adapter.FillSchema(table, System.Data.SchemaType.Mapped);
            adapter.Fill(table);

            if (table.Rows.Count == 0)
                return;

            foreach(System.Data.DataRow row in table.Rows)
            {
                IK4 ik4 = new IK4
                {
                    ElementPosition = IntFromField(row, "ElementPosition")
                    ,ComponentDataElementPosition = IntFromField(row, "ComponentDataElementPos")
                    , RepeatingDataElementPosition = IntFromField(row, "RepeatingDataElementPos")
                    , ErrorCode = StringFromField(row, "ErrorCode")
                    , CopyOfElement =StringFromField(row, "CopyOfElement"),
                };
                // Each element row gets up to ten contexts, read with the same
                // stop-at-the-first-empty-ContextName rule as the segment rows.
                int cntMaxCTX = 10;
                for (int j = 1; j <= cntMaxCTX; j++)
                {
                    CTX ctx = new CTX();
                    string currNameCTX = "CTX" + j + "_";

                    string contextName = StringFromField(row, currNameCTX + "ContextName");
                    if (string.IsNullOrEmpty(contextName))
                        break;

                    ctx.ContextName = StringFromField(row, currNameCTX + "ContextName");
                    ctx.ContextReference = StringFromField(row, currNameCTX + "ContextReference");
                    ctx.SegmentID = StringFromField(row, currNameCTX + "SegmentID");
                    ctx.LoopID = StringFromField(row, currNameCTX + "LoopID");
                    ctx.SegmentPosition = IntFromField(row, currNameCTX + "SegmentPosition");
                    ctx.ElementPosition = IntFromField(row, currNameCTX + "ElementPosition");
                    ctx.ComponentDataElementPosition = IntFromField(row, currNameCTX + "ComponentDataElementPos");
                    ctx.RepeatingDataElementPosition = IntFromField(row, currNameCTX + "RepeatingDataElementPos");
                    ctx.ElementReference1 = StringFromField(row, currNameCTX + "ElementReference1");
                    ctx.ElementReference2 = StringFromField(row, currNameCTX + "ElementReference2");

                    ik4.ListCTX.Add(ctx);
                }

                ik3.ElementErrors.Add(ik4);
            }            
        }

        #endregion
    }
}
