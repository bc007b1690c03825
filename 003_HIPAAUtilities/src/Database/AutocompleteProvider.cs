using System;
using System.Windows.Forms;
using HIPAABase.License;
using HIPAABase.Messages;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// Este proveedor se encarga de cargar información en los controles de una forma de acuerdo a la entidad si existe de 
    /// de acuerdo al nombre de la entidad o el ID en los textbox designados
    /// </summary>
    public class AutocompleteProvider
    {
        private readonly TextBox _txtLastName;
        private readonly TextBox _txtId;
        private readonly string _entityName;
        private string _lastID;
        private string _lastName;
        private Func<string, string, DynamicArrayNamespace.DynamicArray> _loadEntity;
        private Func<string, string, IEntity> _loadIEntity;
        private Action _clearControls;
        private Action<DynamicArrayNamespace.DynamicArray> _fillControls;
        private Action<IEntity> _fillIEntityControls;
        /// <summary>
        /// This decides which loader and fill delegates are used. Each Assign method stores only
        /// its own pair.
        /// </summary>
        private bool _isIEntity;

        /// <summary>
        /// El control en el que se movera el focus despues de cargar la entidad
        /// </summary>
        public Control NextControl { get; set; }

        /// <summary>
        /// El constructor de la clase le pasa los textbox de nombre y id de la entidad
        /// </summary>
        /// <param name="txtLastName">El textbox de nombre de la entidad</param>
        /// <param name="txtId">El textbox de ID de la entidad</param>
        /// <param name="entityName">El nombre de la entidad</param>
        public AutocompleteProvider(TextBox txtLastName, TextBox txtId, string entityName)
        {
            _txtLastName = txtLastName;
            _txtId = txtId;
            _entityName = entityName;
        }

        /// <summary>
        /// Esta función se encarga de agregar la funcionalidad de autocarga en los textbox asignados
        /// </summary>
        /// <param name="loadEntity">El método que carga la entidad tomando de parámetro ID y Nombre</param>
        /// <param name="clearControls">El método que recibe el seteo de los controles a vacío</param>
        /// <param name="fillControls">El método que carga los controles con la entidad buscada</param>
        public void AssignAutocompleteToControls(Func<string, string, DynamicArrayNamespace.DynamicArray> loadEntity, Action clearControls, Action<DynamicArrayNamespace.DynamicArray> fillControls)
        {
            // The handlers are added on every call, so calling this more than once subscribes them
            // again.
            SetEvents();
            _loadEntity = loadEntity;
            _clearControls = clearControls;
            _fillControls = fillControls;
            _isIEntity = false;
        }

        public void AssignAutocompleteToControlsIEntity(Func<string, string, IEntity> loadEntity, Action clearControls, Action<IEntity> fillControls)
        {
            SetEvents();
            _loadIEntity = loadEntity;
            _clearControls = clearControls;
            _fillIEntityControls = fillControls;
            _isIEntity = true;
        }

        /// <summary>
        /// To wire-up an autocomplete textbox
        /// </summary>
        private void SetEvents()
        {
            _txtLastName.Validated += TxtLastName_Validated;
            _txtLastName.TextChanged += TxtLastName_TextChanged;
            _txtLastName.MouseDoubleClick += TxtLastName_MouseDoubleClick;
            _txtLastName.KeyDown += TxtLastName_KeyDown;

            // With no ID box, only name lookups are wired.
            if (_txtId != null)
            {
                _txtId.Validated += TxtID_Validated;
                _txtId.MouseDoubleClick += TxtID_MouseDoubleClick;
                _txtId.KeyDown += TxtID_KeyDown;
            }
        }

        /// <summary>
        /// Para cargar automáticamente el control del ID
        /// </summary>
        private void TxtLastName_TextChanged(object sender, EventArgs e)
        {
            // Two consecutive spaces separate a name from an ID in one entry. Example: "Smith,
            // John  1234" sets the ID box to "1234" and the name to "Smith, John". The trimmed
            // name has no double space, so the TextChanged this raises does not split again.
            int xPos = _txtLastName.Text.IndexOf("  ", StringComparison.Ordinal);

            if (xPos > -1)
            {
                if (_txtId != null)
                    _txtId.Text = _txtLastName.Text.Substring(xPos + 1).TrimStart();
                _txtLastName.Text = _txtLastName.Text.Substring(0, xPos).TrimEnd();
            }
        }

        private void TxtLastName_Validated(object sender, EventArgs e)
        {
            GetEntityByName();
        }

        private void TxtLastName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GetEntityByName();
        }

        private void TxtLastName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                GetEntityByName();
        }

        /// <summary>
        /// Busca la entidad por su nombre para que se realice la carga de datos desde la base de datos
        /// </summary>
        private void GetEntityByName()
        {
            // Without a database license, name and ID lookups silently do nothing.
            if (!ProgramLicense.CurrentLicense.DatabaseIsLicensed)
                return;

            try
            {
                // Validated, double-click and Enter can all fire on the same text, and this check
                // stops repeated lookups. Clearing _lastID makes the loader receive ("", name).
                if (_lastName == _txtLastName.Text)
                    return;//We are in same text

                _lastName = _txtLastName.Text;
                _lastID = "";

                if (_isIEntity)
                    FindIEntity();
                else
                    FindEntity();
            }
            catch (Exception exception)
            {
                HIPAAMessageBox.ShowError(exception.Message, "Fill " + _entityName + " Form using Name");
            }
        }

        private void TxtID_Validated(object sender, EventArgs e)
        {
            GetEntityById();
        }

        private void TxtID_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GetEntityById();
        }

        private void TxtID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                GetEntityById();
        }

        /// <summary>
        /// Busca la entidad por su ID para que se realice la carga de datos desde la base de datos
        /// </summary>
        private void GetEntityById()
        {
            if (!ProgramLicense.CurrentLicense.DatabaseIsLicensed)
                return;

            try
            {
                // _txtId is not checked for null here because these handlers are wired only when
                // it exists.
                if (_lastID == _txtId.Text)
                    return;//We are in the same text

                _lastID = _txtId.Text;
                _lastName = "";

                // An ID is looked up only if it is in the box's autocomplete list. _lastID is
                // already recorded, so retrying the same unlisted ID does nothing until the text
                // changes.
                if (!_txtId.AutoCompleteCustomSource.Contains(_txtId.Text))
                    return;

                if (_isIEntity)
                    FindIEntity();
                else
                    FindEntity();
            }
            catch (Exception exception)
            {
                HIPAAMessageBox.ShowError(exception.Message, "Fill " + _entityName + " Form using ID");
            }
        }

        /// <summary>
        /// A null result leaves every control as it was.
        /// </summary>
        private void FindIEntity()
        {
            var result = _loadIEntity(_lastID, _lastName);

            if (result == null) 
                return;

            _clearControls();
            // The two boxes are restored after clearing, from the stored values. The box not used
            // for the search is set empty here, before the fill runs.
            RestoreIDandName();
            _fillIEntityControls(result);

            NextControl?.Select();
        }

        /// <summary>
        /// Restauras los campos de Nombre e ID de la entidad
        /// </summary>
        private void RestoreIDandName()
        {
            if (_txtId != null)
                _txtId.Text = _lastID;

            _txtLastName.Text = _lastName;
        }

        /// <summary>
        /// Busca la entidad y realiza la carga de datos desde la base de datos
        /// </summary>
        private void FindEntity()
        {
            var result = _loadEntity(_lastID, _lastName);

            // ReferenceEquals tests for null without calling any == operator the type may define.
            if (ReferenceEquals(result, null))
                return;

            _clearControls();
            RestoreIDandName();
            _fillControls(result);

            NextControl?.Select();
        }
    }
}
