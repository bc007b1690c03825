/*
 * Reads a CREATE TABLE script file and parses each column line into a name, type, length and
 * nullability, following the chosen database dialect. It then builds an ALTER TABLE script that
 * adds the columns the table lacks and passes it to FrmAlterTable for review and execution.
 * CompareTableWithScript finds the missing columns by querying each one on the open connection;
 * CheckIfFieldExistsFromList takes them from a list the caller supplies. Both methods share the
 * fields AlterTableScript, listScriptData, nameOfTable and _DBType. _DBType must be set before
 * parsing, because ExtractScriptToList branches on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using HIPAABase.Messages;

namespace HIPAAUtilities.dbCompare
{
    public class DbCompare
    {
        /// <summary>
        /// One parsed column. FieldLength stays null when the type has no parenthesised length.
        /// Nullable keeps its default of false when the token after the type is neither NULL nor
        /// NOT.
        /// </summary>
        struct ScriptData
        {
            public string Fieldname;
            public string DataType;
            public string FieldLength;
            public bool Nullable;
        }

        public enum DBType
        {
            SQLServer,
            MySQL,
            Oracle,
            Db2
        }

        /// <summary>
        /// Collects one clause per missing column. Each clause ends with ",\r\n", or with only
        /// "\r\n" for Db2. The dialect header is added in front afterwards, and the trailing
        /// separator is cut off.
        /// </summary>
        string AlterTableScript;
        public DbConnection dbConnection;
        List<ScriptData> listScriptData;
        private string nameOfTable;
        /// <summary>
        /// Starts as SQLServer, the first enum member. CheckIfFieldExistsFromList never sets it, so
        /// that method parses in whichever dialect an earlier CompareTableWithScript call left
        /// here.
        /// </summary>
        private DBType _DBType;

        /// <summary>
        /// Returns without any message when the connection is null or not open, or when no dialect
        /// flag is set.
        /// </summary>
        public void CompareTableWithScript(string ScriptFile, bool isSqlServer, bool isMySQL, bool isOracle, bool isDb2)
        {
            if (dbConnection == null)
                return;

            if (dbConnection.State != ConnectionState.Open)
                return;

            if (!isSqlServer && !isMySQL && !isOracle && !isDb2)
                return;

            // When several flags are true, MySQL wins, then Oracle, then Db2. For example,
            // isSqlServer and isMySQL both true gives MySQL.
            _DBType = isMySQL ? DBType.MySQL :
                   isOracle ? DBType.Oracle :
                   isDb2 ? DBType.Db2 :
                   DBType.SQLServer;

            // Parsing has to come first, because CheckIfFieldExists walks listScriptData and uses
            // nameOfTable.
            ExtractScriptToList(ScriptFile);
            CheckIfFieldExists();

            if (string.IsNullOrWhiteSpace(AlterTableScript))
            {
                HIPAAMessageBox.ShowInformation(
                    "You have all the fields in your table.\n" +
                    " There is nothing to do", "");
                return;
            }

            if (_DBType == DBType.SQLServer)
            {
                // LastIndexOf(',') cuts the final ",\r\n". A comma inside a length such as (10,2)
                // comes earlier, so it is kept. For example, "...\t[Notes] [varchar](50)
                // NULL,\r\n" ends at "NULL".
                AlterTableScript = $"Alter Table {nameOfTable}\r\n   Add\r\n" + AlterTableScript;
                AlterTableScript = AlterTableScript.Substring(0, AlterTableScript.LastIndexOf(','));
            }
            else if (_DBType == DBType.MySQL)
            {
                AlterTableScript = $"Alter Table {nameOfTable}\r\n" + AlterTableScript;
                AlterTableScript = AlterTableScript.Substring(0, AlterTableScript.LastIndexOf(','));
            }
            else if (_DBType == DBType.Db2)
            {
                AlterTableScript = $"Alter Table {nameOfTable}\r\n" + AlterTableScript;
                // Db2 clauses carry no comma, so removing the last two characters drops the final
                // "\r\n". A REORG call is then appended as a second statement.
                AlterTableScript = AlterTableScript.Substring(0, AlterTableScript.Length - 2);
                AlterTableScript = AlterTableScript + "; " + Environment.NewLine + "CALL SYSPROC.ADMIN_CMD ('REORG TABLE " + nameOfTable + "')";
            }
            else if (_DBType == DBType.Oracle)
            {
                // Oracle lists all the column clauses inside one "Add ( ... )". The last comma is
                // removed before the closing parenthesis.
                AlterTableScript = $"Alter Table {nameOfTable}\r\n   Add (\r\n" + AlterTableScript.Substring(0, AlterTableScript.LastIndexOf(',')) + "\r\n\t)";
            }

            FrmAlterTable frm = new FrmAlterTable();
            // The dialog's result is not used here; executing the script happens inside the form.
            frm.ShowScript(AlterTableScript, dbConnection);
        }

        /// <summary>
        /// Clears the column list and the table name on each call. When usecommentedFields is true,
        /// every "--" is deleted from the line, so columns commented out with "--" are parsed like
        /// live ones.
        /// </summary>
        private void ExtractScriptToList(string ScriptFile, bool usecommentedFields = false)
        {
            listScriptData = new List<ScriptData>();
            nameOfTable = "";

            string line;

            StreamReader readFile = new StreamReader(ScriptFile);

            while ((line = readFile.ReadLine()) != null)
            {
                // Removes only block comments that open and close on the same line. A line that
                // still starts with "/" is skipped later in each dialect branch.
                line = System.Text.RegularExpressions.Regex.Replace(line, @"/\*(.*?)\*/", String.Empty);

                if (usecommentedFields)
                    line = System.Text.RegularExpressions.Regex.Replace(line, "--", String.Empty);

                line = line.TrimStart('\t').Trim();

                // A "(" on a line of its own, after the CREATE TABLE line, holds no column.
                if (line.Length == 0 || line == "(")
                    continue;

                // Reading ends at the first line that contains "CONSTRAINT" in capitals, whatever
                // the dialect.
                if (line.Contains("CONSTRAINT"))
                    break;

                if (string.IsNullOrEmpty(nameOfTable))
                {
                    // The name is the text between "CREATE TABLE" (12 characters) and the next
                    // "(", or the end of the line when the "(" follows on the next one. Example:
                    // "CREATE TABLE [dbo].[Claims] (" gives "Claims". Any column written on this
                    // line is not parsed because of the continue.
                    int position = line.ToUpper().IndexOf("CREATE TABLE");

                    if (position >= 0)
                    {
                        position = position + 12;

                        int position2 = line.ToUpper().IndexOf("(", position, StringComparison.Ordinal);
                        if (position2 < 0)
                            position2 = line.Length;

                        // Backticks and quotes are stripped as well. For example, "CREATE TABLE
                        // `claims` (" gives "claims".
                        nameOfTable = line.Substring(position, position2 - position).Replace("[dbo].", "")
                            .Replace("[", "").Replace("]", "").Replace("`", "").Replace("'", "").Trim();
                        continue;
                    }
                }

                // Normalises the line so that Split(' ') below yields exactly one token per part.
                // For example, "[Amount]  [decimal](10, 2)NOT NULL," becomes "[Amount]
                // [decimal](10,2) NOT NULL,".
                line = line.Replace(", ", ",");//sometimes people have space after the ,. 
                line = line.Replace(")N", ") N");//SQL Server need a space after )

                while (line.Contains("  "))
                    line = line.Replace("  ", " ");

                if (_DBType == DBType.SQLServer)
                {
                    try
                    {
                        // Stops at the first key or constraint line, or at the closing ")".
                        // Substring(0, 1) cannot fail, because empty lines were skipped above.
                        if (line.Contains("CONSTRAINT") || line.Contains("PRIMARY KEY") || line.Substring(0, 1) == ")")
                            break;

                        if (line.StartsWith("--"))
                            continue;//comment line

                        if (line.StartsWith("/"))
                            continue;// Comment lines

                        // Splits a name and type written without a space between them, and joins a
                        // type to its length, so the type and length form one token.
                        line = line.Replace("][", "] [");
                        line = line.Replace("] (", "](");

                        string[] s_fields = line.Split(' ');

                        // A line needs at least a name, a type and one more token; shorter lines
                        // are ignored.
                        if (s_fields.Length < 3)
                            continue;

                        // For "[Amount] [decimal](10,2) NOT NULL,", i1 is 8 and i2 is 9. This
                        // gives DataType "decimal" and FieldLength "10,2" (from index 10 up to the
                        // ")" at 14). An unbracketed "int" has i1 and i2 equal to -1, so it
                        // becomes DataType "int" with no length.
                        ScriptData data = new ScriptData {Fieldname = s_fields[0].Trim('\'', ' ', '[', ']')};

                        int i1 = s_fields[1].IndexOf(']');
                        int i2 = s_fields[1].IndexOf('(');

                        if (i1 > 1)
                            data.DataType = s_fields[1].Substring(1, i1 - 1);
                        else
                            data.DataType = i2 > 0 ? s_fields[1].Substring(0, i2).Trim() : s_fields[1].Trim('\'', ' ', '[', ']');

                        if (i2 > 0)
                            data.FieldLength = s_fields[1].Substring(i2 + 1, s_fields[1].IndexOf(')') - i2 - 1);

                        // "NULL" or "NULL," means nullable, and "NOT" means not nullable. Any
                        // other third token, such as "IDENTITY(1,1)", leaves Nullable false.
                        if ((s_fields[2].Trim().TrimEnd(',').ToUpper()) == "NULL")
                            data.Nullable = true;
                        else if ((s_fields[2].Trim().ToUpper()) == "NOT")
                            data.Nullable = false;

                        listScriptData.Add(data);
                    }
                    catch (Exception ex)
                    {
                        // A line that fails to parse is reported and skipped; reading continues
                        // with the next line.
                        HIPAAMessageBox.ShowError(ex.Message, "Error  in line:" + line);
                    }
                }
                else if (_DBType == DBType.MySQL)
                {
                    try
                    {
                        // The MySQL checks are case-insensitive and also stop at UNIQUE KEY. The
                        // other dialects compare in capitals only.
                        if (line.ToUpper().Contains("PRIMARY KEY") || line.ToUpper().Contains("UNIQUE KEY") || line.Substring(0, 1) == ")")
                            break;

                        if (line.StartsWith("--"))
                            continue;//comment line

                        if (line.StartsWith("#"))
                            continue;// Comment lines

                        if (line.StartsWith("/"))
                            continue;// Comment lines

                        int i = line.IndexOf("] (");

                        // Keeps the text up to and including "]" and resumes at "(", which drops
                        // the single space between them. For example, "x] (20)" becomes "x](20)".
                        if (i > 0)
                            line = line.Substring(0, i + 1) + line.Substring(i + 2);//remove space between type and (length))


                        line = line.Trim().Replace("`", "").Replace("'", "");

                        //`ID` bigint(20) NOT NULL,
                        //`URI` varchar(2048) NOT NULL DEFAULT ' ',

                        string[] s_fields = line.Split(' ');

                        // For "`ID` bigint(20) NOT NULL,", the cleaned line gives Fieldname "ID",
                        // DataType "bigint", FieldLength "20" and Nullable false. A line with too
                        // few tokens throws, and the catch below reports it.
                        ScriptData data = new ScriptData {Fieldname = s_fields[0]};

                        if (s_fields[1].Contains("(") && s_fields[1].Contains(")"))
                        {
                            data.DataType = s_fields[1].Substring(0, s_fields[1].IndexOf('('));

                            i = s_fields[1].IndexOf('(');

                            if (i > 0)
                                data.FieldLength = s_fields[1].Substring(i + 1, s_fields[1].IndexOf(')') - i - 1);
                        }
                        else
                            data.DataType = s_fields[1].Trim('\'', ' ', '[', ']');

                        // A column is nullable only when "NULL" or "DEFAULT NULL" follows the
                        // type, with or without a trailing comma. s_fields[3] is
                        // read only when the third token is DEFAULT.
                        if ((s_fields[2].Trim().ToUpper() == "DEFAULT" && s_fields[3].Trim().TrimEnd(',').ToUpper() == "NULL") ||
                            (s_fields[2].Trim().TrimEnd(',').ToUpper() == "NULL"))
                            data.Nullable = true;
                        else if ((s_fields[2].Trim().ToUpper()) == "NOT")
                            data.Nullable = false;

                        listScriptData.Add(data);
                    }
                    catch (Exception ex)
                    {
                        HIPAAMessageBox.ShowError("Error with line:" + line + "\n" + ex.Message, "");
                    }
                }
                else if (_DBType == DBType.Oracle)
                {
                    try
                    {
                        // NULL and NOT are matched in capitals only in this branch, so a
                        // lower-case "null" leaves Nullable false.
                        if (line.Contains("CONSTRAINT") || line.Contains("PRIMARY KEY") || line.Substring(0, 1) == ")")
                            break;

                        if (line.StartsWith("--"))
                            continue;//comment line

                        if (line.StartsWith("/"))
                            continue;// Comment lines

                        // Joins the first " (" on the line, so a type and its length form one
                        // token. For example, "NAME VARCHAR2 (100) NOT NULL," gives type VARCHAR2
                        // and length 100.
                        int i = line.IndexOf(" (");

                        if (i > 0)
                            line = line.Substring(0, i) + line.Substring(i + 1);//remove space between type and (length))

                        line = line.Trim();

                        string[] s_fields = line.Split(' ');

                        ScriptData data = new ScriptData {Fieldname = s_fields[0]};

                        if (s_fields[1].Contains("(") && s_fields[1].Contains(")"))
                        {
                            data.DataType = s_fields[1].Substring(0, s_fields[1].IndexOf('('));

                            i = s_fields[1].IndexOf('(');

                            if (i > 0)
                                data.FieldLength = s_fields[1].Substring(i + 1, s_fields[1].IndexOf(')') - i - 1);
                        }
                        else
                            data.DataType = s_fields[1].Trim('\'', ' ', '[', ']');

                        if ((s_fields[2].Trim().TrimEnd(',') == "NULL"))
                            data.Nullable = true;
                        else if ((s_fields[2].Trim()) == "NOT")
                            data.Nullable = false;

                        listScriptData.Add(data);
                    }
                    catch (Exception ex)
                    {
                        HIPAAMessageBox.ShowError("Error with line:" + line + "\n" + ex.Message, "");
                    }
                }
                else if (_DBType == DBType.Db2)
                {
                    try
                    {
                        // Parses the same way as the Oracle branch; only the script that is built
                        // later differs.
                        if (line.Contains("CONSTRAINT") || line.Contains("PRIMARY KEY") || line.Substring(0, 1) == ")")
                            break;

                        if (line.StartsWith("--"))
                            continue;//comment line

                        if (line.StartsWith("/"))
                            continue;// Comment lines

                        int i = line.IndexOf(" (");

                        if (i > 0)
                            line = line.Substring(0, i) + line.Substring(i + 1);//remove space between type and (length))

                        line = line.Trim();

                        string[] s_fields = line.Split(' ');

                        ScriptData data = new ScriptData {Fieldname = s_fields[0]};

                        if (s_fields[1].Contains("(") && s_fields[1].Contains(")"))
                        {
                            data.DataType = s_fields[1].Substring(0, s_fields[1].IndexOf('('));

                            i = s_fields[1].IndexOf('(');

                            if (i > 0)
                                data.FieldLength = s_fields[1].Substring(i + 1, s_fields[1].IndexOf(')') - i - 1);
                        }
                        else
                            data.DataType = s_fields[1].Trim('\'', ' ', '[', ']');

                        if ((s_fields[2].Trim().TrimEnd(',') == "NULL"))
                            data.Nullable = true;
                        else if ((s_fields[2].Trim()) == "NOT")
                            data.Nullable = false;

                        listScriptData.Add(data);
                    }
                    catch (Exception ex)
                    {
                        HIPAAMessageBox.ShowError("Error with line:" + line + "\n" + ex.Message, "");
                    }
                }
            }

            readFile.Close();
        }
        
        /// <summary>
        /// Checks each parsed column by running a SELECT of that column on the table with WHERE
        /// 1=0, which returns no rows. Any exception counts as a missing column and appends its
        /// clause. If the table itself does not exist, every column is therefore listed.
        /// </summary>
        private void CheckIfFieldExists()
        {
            AlterTableScript = "";

            foreach (ScriptData data in listScriptData)
            {
                try
                {
                    DbCommand cmd;

                    cmd = dbConnection.CreateCommand();
                    cmd.CommandText = $"SELECT {(data.Fieldname)} FROM {nameOfTable} WHERE 1=0";
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                    if (_DBType == DBType.SQLServer)
                    {
                        // Example clause: "\t[Notes] [varchar](50) NULL,\r\n".
                        AlterTableScript += $"\t[{(data.Fieldname)}] [{(data.DataType)}]";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " NULL,\r\n";
                        else
                            AlterTableScript += " NOT NULL,\r\n";
                    }
                    else if (_DBType == DBType.MySQL)
                    {
                        // Example clause: "\tADD COLUMN `Notes` varchar(50) DEFAULT NULL,\r\n". A
                        // nullable column gets an explicit DEFAULT NULL.
                        AlterTableScript += $"\tADD COLUMN `{(data.Fieldname)}` {(data.DataType)}";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " DEFAULT NULL,\r\n";
                        else
                            AlterTableScript += " NOT NULL,\r\n";
                    }
                    else if (_DBType == DBType.Db2)
                    {
                        AlterTableScript += $"\tADD COLUMN {(data.Fieldname)} {(data.DataType)}";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " NULL\r\n";
                        else
                            AlterTableScript += " NOT NULL\r\n";
                    }
                    else if (_DBType == DBType.Oracle)
                    {
                        // Oracle clauses hold only the name, type and nullability; "Add (" is
                        // added in front later.
                        AlterTableScript += $"\t{(data.Fieldname)} {(data.DataType)}";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " NULL,\r\n";
                        else
                            AlterTableScript += " NOT NULL,\r\n";
                    }
                }
            }
        }

        /// <summary>
        /// Does not query the database. A parsed column is kept only if its name matches an entry
        /// in missingFields exactly, including case. The file is parsed with commented-out columns
        /// included. An empty list, or a list with no match, returns without showing anything.
        /// </summary>
        public void CheckIfFieldExistsFromList(List<string> missingFields, string ScriptFile)
        {
            if (missingFields == null || missingFields.Count == 0)
                return;

            AlterTableScript = "";

            ExtractScriptToList(ScriptFile, true);

            foreach (ScriptData data in listScriptData)
            {
                if (missingFields.Contains(data.Fieldname))
                {
                    if (_DBType == DBType.SQLServer)
                    {
                        AlterTableScript += $"\t[{(data.Fieldname)}] [{(data.DataType)}]";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " NULL,\r\n";
                        else
                            AlterTableScript += " NOT NULL,\r\n";
                    }
                    else if (_DBType == DBType.MySQL)
                    {
                        AlterTableScript += $"\tADD COLUMN `{(data.Fieldname)}` {(data.DataType)}";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " DEFAULT NULL,\r\n";
                        else
                            AlterTableScript += " NOT NULL,\r\n";
                    }
                    else if (_DBType == DBType.Db2)
                    {
                        AlterTableScript += $"\tADD COLUMN {(data.Fieldname)} {(data.DataType)}";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " NULL\r\n";
                        else
                            AlterTableScript += " NOT NULL\r\n";
                    }
                    else if (_DBType == DBType.Oracle)
                    {
                        AlterTableScript += $"\t{(data.Fieldname)} {(data.DataType)}";

                        if (data.FieldLength != null)
                            AlterTableScript += $"({(data.FieldLength)})";

                        if (data.Nullable)
                            AlterTableScript += " NULL,\r\n";
                        else
                            AlterTableScript += " NOT NULL,\r\n";
                    }
                }
            }

            // No message is shown here, unlike CompareTableWithScript, which tells the user that
            // nothing is missing.
            if (string.IsNullOrWhiteSpace(AlterTableScript))
                return;

            if (_DBType == DBType.SQLServer)
            {
                // Wraps and trims the clauses exactly as CompareTableWithScript does for each
                // dialect.
                AlterTableScript = $"Alter Table {nameOfTable}\r\n   Add\r\n" + AlterTableScript;
                AlterTableScript = AlterTableScript.Substring(0, AlterTableScript.LastIndexOf(','));
            }
            else if (_DBType == DBType.MySQL)
            {
                AlterTableScript = $"Alter Table {nameOfTable}\r\n" + AlterTableScript;
                AlterTableScript = AlterTableScript.Substring(0, AlterTableScript.LastIndexOf(','));
            }
            else if (_DBType == DBType.Db2)
            {
                AlterTableScript = $"Alter Table {nameOfTable}\r\n" + AlterTableScript;
                AlterTableScript = AlterTableScript.Substring(0, AlterTableScript.Length - 2);
                AlterTableScript = AlterTableScript + "; " + Environment.NewLine + "CALL SYSPROC.ADMIN_CMD ('REORG TABLE " + nameOfTable + "')";
            }
            else if (_DBType == DBType.Oracle)
            {
                AlterTableScript = $"Alter Table {nameOfTable}\r\n   Add (\r\n" + AlterTableScript.Substring(0, AlterTableScript.LastIndexOf(',')) + "\r\n\t)";
            }

            FrmAlterTable frm = new FrmAlterTable();
            frm.ShowScript(AlterTableScript, dbConnection);
        }
    }
}
