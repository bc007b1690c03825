/*
 * Declares an entity emptiness check, and an autocomplete control that takes entities from a
 * DatabaseUtil and has a hook that runs before the main form closes.
 */
using DynamicArrayNamespace;
using System.Windows.Forms;

namespace HIPAAUtilities.Database
{
    #region interfaces
    public interface IEntity
    {
        bool IsEmpty { get; }
    }

    public interface IAutocompleteCtrl
    {
        void SetEntities(DatabaseUtil db, bool useAutoIDs, bool useAutoNames);
        void ActionsBeforeCloseMainForm();
    }
    #endregion
}
