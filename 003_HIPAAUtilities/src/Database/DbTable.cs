using DynamicArrayNamespace;
using System;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// A table of the database wizard: its name, the script file it is created from, the registry
    /// value that holds its name and the one that holds its selected fields.
    /// </summary>
    public class DbTable
    {
        private readonly string _fieldsRegKey;

        public string TableName { get; private set; }
        public string FileName { get; }
        public string Description { get; }
        public string RegKey { get; }
        public bool Exist { get; private set; }

        public DbTable(string tableName, string fileName, string description, string regKey = null, string fieldsRegKey = null)
        {
            TableName = tableName;
            FileName = fileName;
            Description = description;
            RegKey = regKey;
            _fieldsRegKey = fieldsRegKey;
        }

        public bool Check(DatabaseUtil db)
        {
            try
            {
                db.ExecuteCommand("SELECT * FROM " + TableName + " WHERE 1=0", false);
                Exist = true;
            }
            catch (Exception)
            {
                Exist = false;
            }
            return Exist;
        }

        public void ClearFields()
        {
            if (_fieldsRegKey != null)
            {
                RegistryUtil.GetRegistryWrapper().SetFieldInArray(_fieldsRegKey, new DynamicArray());
            }
        }

        public void SetTableName(string tableName)
        {
            TableName = tableName;
        }
    }
}
