/*
 * Uses the native ODBC API to connect to a data source name and read the driver's name, version
 * and ODBC version into a DriverInfo value. GetDriverVersion allocates an environment handle, sets
 * ODBC 3 behavior, allocates a connection handle and connects without prompting. It then queries
 * three info values and frees both handles even on failure. ExtractError turns the connection's
 * diagnostic records into exception text. CheckMySqlDriver builds on these calls to refuse drivers
 * whose name contains "myodbc" with a version below a fixed minimum.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace HIPAAUtilities
{
    public class OdbcApiUtil
    {
        private const Int16 SQL_HANDLE_ENV = 1;
        private const Int16 SQL_HANDLE_DBC = 2;
        private const Int16 SQL_SUCCESS = 0;
        private const Int16 SQL_NULL_HANDLE = 0;
        /// <summary>
        /// SQL_NTS tells the driver that the string argument is null-terminated instead of giving
        /// its length.
        /// </summary>
        private const Int16 SQL_NTS = -3;
        private const Int16 SQL_ATTR_ODBC_VERSION = 200;
        private const UInt32 SQL_OV_ODBC3 = 3;
        private const UInt16 SQL_DRIVER_NOPROMPT = 0;
        private const UInt16 SQL_DRIVER_VER = 7;
        private const UInt16 SQL_DRIVER_NAME = 6;
        private const UInt16 SQL_DRIVER_ODBC_VER = 77;

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLAllocHandle(Int16 HandleType, IntPtr InputHandle, out IntPtr OutputHandle);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLSetEnvAttr(IntPtr EnvironmentHandle, Int32 Attribute, IntPtr Value,
                                                  Int32 StringLength);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLDriverConnect(IntPtr hdbc, IntPtr hwnd, string szConnStrIn, Int16 cchConnStrIn,
                                                     string szConnStrOut, Int16 cchConnStrOutMax,
                                                     out Int16 pcchConnStrOut, UInt16 fDriverCompletion);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLGetInfo(IntPtr ConnectionHandle, UInt16 InfoType,
                                               StringBuilder InfoValue, Int16 BufferLength,
                                               out Int16 StringLengthPtr);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLDisconnect(IntPtr ConnectionHandle);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLFreeHandle(Int16 HandleType, IntPtr Handle);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLGetDiagRec(Int16 HandleType, IntPtr Handle, Int16 RecNumber,
                                                  StringBuilder Sqlstate,
                                                  out Int32 NativeError,
                                                  StringBuilder MessageText, Int16 BufferLength,
                                                  out Int16 TextLength);

        /// <summary>
        /// True for SQL_SUCCESS (0) and SQL_SUCCESS_WITH_INFO (1), because clearing bit 0 leaves
        /// zero only for those two; for example, -1 gives -2 and is treated as failure.
        /// </summary>
        private static bool SQL_SUCCEEDED(Int16 rc)
        {
            return (rc & (~1)) == 0;
        }

        /// <summary>
        /// Connection string example: dsn " Prod " with no database and no user gives "DSN=Prod;".
        /// A user adds USER and PASSWORD entries; the password is not trimmed. Any failure throws
        /// ApplicationException with the driver's diagnostic messages.
        /// </summary>
        public static DriverInfo GetDriverVersion(string dsn, string database = "", string user = "", string password = "")
        {
            IntPtr henv = new IntPtr();
            IntPtr hdbc = new IntPtr();
            StringBuilder strBuf = new StringBuilder(256);
            DriverInfo result = new DriverInfo();

            try
            {
                dsn = dsn.Trim();
                database = database.Trim();
                string connectionString = string.IsNullOrEmpty(database)
                                              ? string.Format("DSN={0};", dsn)
                                              : string.Format("DSN={0};DATABASE={1};", dsn, database);
                if (!string.IsNullOrEmpty(user))
                {
                    connectionString += string.Format("USER={0};PASSWORD={1};", user, password);
                }

                SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out henv);
                SQLSetEnvAttr(henv, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, 0);
                SQLAllocHandle(SQL_HANDLE_DBC, henv, out hdbc);
                // An empty output buffer of length 0 is passed because the completed connection
                // string is not needed.
                string sb = "";
                Int16 sbLen;
                if (SQL_SUCCEEDED(SQLDriverConnect(hdbc, IntPtr.Zero, connectionString, SQL_NTS, sb, 0, out sbLen, SQL_DRIVER_NOPROMPT)))
                {
                    // The same 256-character buffer is reused for each query and read immediately
                    // after it.
                    Int16 rc = SQLGetInfo(hdbc, SQL_DRIVER_VER, strBuf, 256, out sbLen);
                    if (!SQL_SUCCEEDED(rc))
                    {
                        throw new ApplicationException(ExtractError("SQLGetInfo", hdbc, SQL_HANDLE_DBC));
                    }
                    result.DriverVersion = strBuf.ToString();
                    if (SQL_SUCCEEDED(rc))
                    {
                        rc = SQLGetInfo(hdbc, SQL_DRIVER_NAME, strBuf, 256, out sbLen);
                        if (!SQL_SUCCEEDED(rc))
                        {
                            throw new ApplicationException(ExtractError("SQLGetInfo", hdbc, SQL_HANDLE_DBC));
                        }
                        result.DriverName = strBuf.ToString();
                        if (SQL_SUCCEEDED(rc))
                        {
                            rc = SQLGetInfo(hdbc, SQL_DRIVER_ODBC_VER, strBuf, 256, out sbLen);
                            if (!SQL_SUCCEEDED(rc))
                            {
                                throw new ApplicationException(ExtractError("SQLGetInfo", hdbc, SQL_HANDLE_DBC));
                            }
                            result.DriverODBCVersion = strBuf.ToString();
                        }
                    }
                    SQLDisconnect(hdbc);
                }
                else
                {
                    throw new ApplicationException(ExtractError("SQLDriverConnect", hdbc, SQL_HANDLE_DBC));
                }
            }
            finally
            {
                // The connection handle is freed before the environment it was allocated from.
                SQLFreeHandle(SQL_HANDLE_DBC, hdbc);
                SQLFreeHandle(SQL_HANDLE_ENV, henv);
            }

            return result;
        }

        /// <summary>
        /// Reads diagnostic records starting at 1 and appends each message followed by "\n". The
        /// loop continues only while the call returns exactly SQL_SUCCESS, so a with-info result is
        /// recorded but ends the loop, and no more records ends it too.
        /// </summary>
        private static string ExtractError(string functionName, IntPtr handle, Int16 typeOfHandle)
        {
            Int16 recNumber = 0;
            StringBuilder state = new StringBuilder(7);
            StringBuilder message = new StringBuilder(256);
            StringBuilder result = new StringBuilder();

            Int16 ret;
            do
            {
                Int32 nativeError;
                Int16 msgSize;
                ret = SQLGetDiagRec(typeOfHandle, handle, ++recNumber, state, out nativeError, message, 256, out msgSize);
                if (SQL_SUCCEEDED(ret))
                {
                    result.AppendFormat("{0}\n", message);
                }
            } while (ret == SQL_SUCCESS);
            
            return result.ToString();
        }

        /// <summary>
        /// Connection errors are shown to the user and give false. The version check uses ordinal
        /// string comparison, which relies on the zero-padded fixed-width format; for example,
        /// "05.01.0006" sorts below the minimum and is refused, while "05.03.0000" passes. Drivers
        /// with other names always pass.
        /// </summary>
        public static bool CheckMySqlDriver(string dsn, string database, string user, string password)
        {
            DriverInfo di;
            try
            {
                di = OdbcApiUtil.GetDriverVersion(dsn, database, user, password);
            }
            catch (Exception ex)
            {
                HIPAABase.Messages.HIPAAMessageBox.ShowError(ex.Message, "Error");
                return false;
            }
            const string oVersion = "05.01.0008";
            if (di.DriverName.ToLower().Contains("myodbc") && string.CompareOrdinal(di.DriverVersion, oVersion) < 0)
            {
                HIPAABase.Messages.MessageBoxWithLink.ShowDialog("Your ODBC driver for MySQL version " +
                                                                 di.DriverVersion +
                                                                 " is out of date. Please upgrade to 5.1.0008" +
                                                                 " and above. Latest version available here: http://dev.mysql.com/downloads/connector/odbc/",
                                                                 "ODBC Error", "http://dev.mysql.com/downloads/connector/odbc/");
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Value type compared field by field. Equal values concatenate to the same string, so they
    /// always get the same hash code.
    /// </summary>
    public struct DriverInfo 
    {
        public string DriverName;
        public string DriverVersion;
        public string DriverODBCVersion;

        public override int GetHashCode()
        {
            return string.Concat(DriverName, DriverVersion, DriverODBCVersion).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DriverInfo))
            {
                return false;
            }
            // Only a boxed DriverInfo can be equal; the typed overload then applies the ==
            // operator.
            return this.Equals((DriverInfo) obj);
        }

        public bool Equals(DriverInfo other)
        {
            return other == this;
        }

        public static bool operator==(DriverInfo driver1, DriverInfo driver2)
        {
            if (driver1.DriverName != driver2.DriverName || driver1.DriverVersion != driver2.DriverVersion ||
                driver1.DriverODBCVersion != driver2.DriverODBCVersion)
            {
                return false;
            }
            return true;
        }

        public static bool operator != (DriverInfo driver1, DriverInfo driver2)
        {
            return !(driver1 == driver2);
        }
    }
}
