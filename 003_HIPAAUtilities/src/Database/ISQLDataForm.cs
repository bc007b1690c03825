/*
 * Exposes a query form's SQL text box and result grid, plus a master-detail pair of grids with
 * their binding sources, the header key column and the detail column that references it.
 */
using System.Windows.Forms;

namespace HIPAAUtilities.Database
{
    public interface ISQLDataForm
    {
        HipaaCustomControls.EdiTextBox TxtQuery { get; }
        DataGridView DgvQuery { get; }
        DataGridView DgvHeader { get; }
        DataGridView DgvDetail { get; }
        BindingSource BindingSourceHeader { get; }
        BindingSource BindingSourceDetail { get; }
        string HeaderTableID { get; }
        string DetailTableFKtoHeader { get;}    
        void EnableBindingNavigatorButtons(bool enable);
    }
}
