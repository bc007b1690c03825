using System;
using System.Data;
using System.Windows.Forms;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace HIPAAEntities.Source
{
    public class SqlSource: SqlEntities
    {
        #region Fields
        /// <summary>
        /// Public and static so the base constructor can be given the sequence name before any
        /// instance exists.
        /// </summary>
        public static String SequenceName = "StoredSource_seq";

        readonly LogUtil _log;
        #endregion

        #region Constructors
        public SqlSource( DatabaseUtil db, LogUtil log )
            : base( db, "StoredSource", SequenceName, log )
        {
            _log = log;

            _idField = "SourceID";
            _nameField = "SourceName";

            EntityName = "Insurance";
        }
        #endregion

        #region Methods

        public override AutoCompleteStringCollection SourceForNameTextBox()
        {
            // Suggestions are drawn from the name and ID columns together, with no filter
            // condition.
            return SourceForTextBox( _nameField+ ", " + _idField, "" );
        }


        /// <summary>
        /// Save the entity in DB
        /// </summary>
        public bool SaveSource( SourceEntity entity )
        {
            try
            {
                // Single quotes in ID are doubled so the value stays inside its SQL literal.
                // For example, O'Hare becomes 'O''Hare'. A null ID gives the condition
                // SourceID=''.
                return SaveEntityObject( delegate (DataRow rows)
                {
                    SaveSourceInDb(rows, entity);
                }, entity, _idField + "='" + entity.ID?.Replace("'", "''") + "'");
            }
            catch ( Exception exc )
            {
                _log.ErrorMessage( exc );
                return false;
            }
        }

        /// <summary>
        /// Load the entity from DB
        /// </summary>
        /// <param name="entityID">Entity ID</param>
        /// <returns>The source entity, NULL in case of error</returns>
        public SourceEntity LoadSource( string entityID = null, string entityName = null )
        {
            try
            {
                // Without an ID or a name there is nothing to filter on, so null is returned
                // before the database is queried.
                if ( string.IsNullOrEmpty( entityID ) && string.IsNullOrEmpty( entityName ) )
                    return null;

                string strWhere = SetConditionsForLoading( entityID, entityName );
                var entity = (SourceEntity)LoadEntityObject(LoadSourceFromDB, strWhere);
                return entity;
            }
            catch ( Exception exc )
            {
                _log.ErrorMessage( exc );
                return null;
            }
        }

        /// <summary>
        /// Load source entity from DB structure
        /// </summary>
        SourceEntity LoadSourceFromDB( DataRow row )
        {
            var entity = new SourceEntity();

            // Each property is assigned only when its column yields a value, and otherwise stays
            // null.
            if (GetCellValueStr(row, "SourceEntityID", out var val))
                entity.EntityID = val;

            if (GetCellValueStr(row, "SourceName", out val))
                entity.Name = val;

            if (GetCellValueStr(row, "SourceIDQualifier", out val))
                entity.IDQual = val;

            if (GetCellValueStr(row, "SourceID", out val))
                entity.ID = val;

            return entity;
        }

        /// <summary>
        /// Save entity into DB structure
        /// </summary>
        void SaveSourceInDb( DataRow row, SourceEntity entity )
        {
            WriteInCell(row, "SourceEntityID", entity.EntityID);
            WriteInCell(row, "SourceName", entity.Name);
            WriteInCell(row, "SourceIDQualifier", entity.IDQual);
            WriteInCell(row, "SourceID", entity.ID);
        }
        #endregion
    }

    public interface ISqlSourceCodesProvider
    {
        object[] EntityIDCodes { get; }
        object[] IDCodes { get; }
    }
}
