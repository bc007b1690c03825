/*
 * Holds one source's name, entity ID, ID qualifier and ID as strings, with field-wise emptiness
 * and equality checks. Two static helpers fill combo boxes from the shared static CodesProvider,
 * which must be assigned before either helper runs, or reading its codes throws
 * NullReferenceException.
 */
using HipaaCustomControls;
using HIPAAUtilities.Database;
using System.Windows.Forms;

namespace HIPAAEntities.Source
{
    /// <summary>
    /// Source entity
    /// </summary>
    public class SourceEntity : IEntity
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        public string EntityID { get; set; }
        public string IDQual { get; set; }

        public string ID { get; set; }

        public static ISqlSourceCodesProvider CodesProvider
        {
            get;
            set;
        }

        public static void FillSourceEntityIdCombo( ComboBox sourceEntityIdComboBox )
        {
            // Clearing first means repeated calls replace the list rather than appending duplicate
            // codes.
            sourceEntityIdComboBox.Items.Clear();
            sourceEntityIdComboBox.Items.AddRange( CodesProvider.EntityIDCodes );
        }

        public static void FillSourceIDQualCombo( ComboBox sourceIdQualComboBox )
        {
            sourceIdQualComboBox.Items.Clear();
            sourceIdQualComboBox.Items.AddRange( CodesProvider.IDCodes );
        }

        /// <summary>
        /// Check the entity, if all fields are empty returns true
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return CheckIfEntityIsEmpty();
            }
        }

        private bool CheckIfEntityIsEmpty()
        {
            // Null and "" both count as empty, so any single non-empty field makes IsEmpty false.
            if( !string.IsNullOrEmpty( Name ) )
                return false;

            if( !string.IsNullOrEmpty( EntityID ) )
                return false;

            if( !string.IsNullOrEmpty( IDQual ) )
                return false;

            if( !string.IsNullOrEmpty( ID ) )
                return false;

            return true;
        }

        /// <summary>
        /// Check the entity for equality
        /// </summary>
        public bool IsEqual( SourceEntity anotherEntity )
        {
            // anotherEntity must not be null. String != compares ordinally and case-sensitively,
            // so null equals null but differs from "", and "abc" differs from "ABC".
            if( EntityID != anotherEntity. EntityID )
               return false;

            if( Name != anotherEntity.Name )
               return false;

            if( IDQual != anotherEntity.IDQual )
               return false;

            if( ID != anotherEntity.ID )
               return false;

            return true;
        }
    }
}
