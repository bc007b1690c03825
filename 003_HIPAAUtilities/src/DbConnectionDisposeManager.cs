/*
 * Process-wide list of open database connections, reached through one shared instance. Add, remove
 * and dispose-all each lock the list, so any thread may call them.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace HIPAAUtilities
{
    /// <summary>
    /// Keeps the connections that DatabaseUtil holds open, so they can be closed when the program exits.
    /// </summary>
    public class DbConnectionDisposeManager
    {
        private static readonly DbConnectionDisposeManager Instance = new DbConnectionDisposeManager();
        private readonly List<DbConnection> _connections = new List<DbConnection>();

        public static DbConnectionDisposeManager GetInstance()
        {
            return Instance;
        }

        public void Add(DbConnection connection)
        {
            lock (_connections)
            {
                _connections.Add(connection);
            }
        }

        public void Remove(DbConnection connection)
        {
            lock (_connections)
            {
                // Removes the first entry equal to the connection; a connection that is not listed
                // is ignored.
                _connections.Remove(connection);
            }
        }

        public void CloseAndDisposeConnection()
        {
            lock (_connections)
            {
                // Each connection is disposed and then the list is emptied, so a later call finds
                // nothing left.
                _connections.ForEach(connection => connection.Dispose());
                _connections.Clear();
            }
        }
    }
}
