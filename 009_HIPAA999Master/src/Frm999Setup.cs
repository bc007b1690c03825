/*
 * A settings dialog that reads saved preferences through the shared Registry999 wrapper into its
 * controls when it loads, and writes them back on Save. The preferences are screen and print
 * colour, what to do with processed files (leave, move or delete), the directory for moved files,
 * logging, and the update check. Save first checks the move directory, then writes every key and
 * closes the form. Exceptions in Load and Save are passed to Log999 and not shown to the user.
 */
using System;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAUtilities;
using HIPAABase;
using System.IO;
using HIPAA999Master.Classes;


namespace HIPAA999Master
{
    public partial class Frm999Setup : Form
    {
        // Registry wrapper.
        readonly Registry999 _reg;
        public Frm999Setup()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            // The wrapper is fetched once and used by both Load and Save.
            _reg = Registry999.GetRegistryWrapper999();
        }


        ///<summary> Close the form. </summary>
        private void BtnCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        } // End of btnCancel_Click.


        ///<summary>Save the selections.</summary>
        private void BtnSave_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The directory is only checked when Move is chosen. On failure the method returns
                // before writing any key, and focus goes to the text box so the user can correct
                // it.
                if (optMove.Checked)
                {
                    if (string.IsNullOrWhiteSpace(txtMovedFileDir.Text))
                    {
                        HIPAAMessageBox.ShowWarning("Moved Files Directory is empty!", "");
                        txtMovedFileDir.Focus();
                        return;
                    }
                    if (!Directory.Exists(txtMovedFileDir.Text))
                    {
                        HIPAAMessageBox.ShowWarning("Moved Files Directory does not exist!", "");
                        txtMovedFileDir.Focus();
                        return;
                    }
                }

                // Colours are stored as "Red" or "Black". On load, any stored value other than
                // "Red" selects black.
                _reg["Screen"] = rbScrRed.Checked ? "Red" : "Black";
                _reg["Print"] = rbPriDocRed.Checked ? "Red" : "Black";

                 // optLeave is not passed. The three options share groupBox3 and only one can be
                 // checked, so Leave means neither of the other two.
                 EdiCommands.SaveProcessedFilesSettings(_reg, optDelete, optMove);

                // The directory text is saved whether or not Move is chosen, and it is only
                // validated in the Move case above.
                _reg["ProcessedFilesDir"] = txtMovedFileDir.Text;
                _reg["Log"] = chkLog.Checked;
                _reg["NeverCheckForUpdate"] = chkNoUpdate.Checked;

                Close();

            }
            catch (Exception ex)
            {
                // The form stays open after an error because Close above is skipped.
                Log999.GetLog().ErrorMessage(ex);
            }
        }


        /// <summary> Set the checked entries on start-up. </summary>
        private void FrmSetup_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                // If a key is missing, the colour defaults set in the designer (Red) stay checked.
                if (_reg["Screen"] != null)
                {
                    if (Convert.ToString(_reg["Screen"]) == "Red")
                    {
                        rbScrRed.Checked = true;
                    }
                    else
                    {
                        rbScrBlk.Checked = true;
                    }
                }

                if (_reg["Print"] != null)
                {
                    if (Convert.ToString(_reg["Print"]) == "Red")
                    {
                        rbPriDocRed.Checked = true;
                    }
                    else
                    {
                        rbPriDocBlk.Checked = true;
                    }
                }

                EdiCommands.SetProcessedFilesSettings(_reg, optDelete, optMove, optLeave);

                if (_reg["ProcessedFilesDir"] != null)
                {
                    txtMovedFileDir.Text = _reg["ProcessedFilesDir"].ToString();
                }

                if (_reg["Log"] != null)
                {
                    chkLog.Checked = Convert.ToBoolean(_reg["Log"]);
                }
                chkNoUpdate.Checked = _reg.BooleanValue("NeverCheckForUpdate");

                // This runs after the radio buttons are set, so the enabled state matches the
                // loaded choice.
                CheckEdiExchange();
            }
            catch (Exception ex)
            {
                Log999.GetLog().ErrorMessage(ex);
            }
        } // End of FrmSetup_Load.


        private void CheckEdiExchange()
        {
            txtMovedFileDir.Text = _reg.RegistryValue("ProcessedFilesDir");
            ShowMovedFileDir();
        } // End of CheckEdiExchange.


        /// <summary>
        /// The directory label, text box and browse button are enabled only while Move is checked.
        /// </summary>
        private void ShowMovedFileDir()
        {
            var move = optMove.Checked;

            lblMoveFileDir.Enabled = move;
            txtMovedFileDir.Enabled = move;
            btnBrowse.Enabled = move;
        }  // End of ShowMovedFileDir.

        /// <summary> Show the help. </summary>
        private void ShowHelp()
        {
            HelpBase.ShowHelp(this, "Configuring_Program_Options.htm");
        }  // End of ShowHelp.

        /// <summary>Show the Help when requested.</summary>
        private void FrmSetup_HelpRequested(Object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        /// <summary>Show the Help when help button is clicked.</summary>
        private void BtnHelp_Click(Object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// A radio button raises CheckedChanged both when it gains and when it loses its check, so
        /// one change fires two handlers. Recomputing from optMove each time gives the same result
        /// either way.
        /// </summary>
        private void OptLeave_CheckedChanged(Object sender, EventArgs e)
        {
            ShowMovedFileDir();
        }

        private void OptMove_CheckedChanged(Object sender, EventArgs e)
        {
            ShowMovedFileDir();
        }

        private void OptDelete_CheckedChanged(Object sender, EventArgs e)
        {
            ShowMovedFileDir();
        }

        /// <summary>
        /// The dialog starts at the current text only if it names an existing directory. Cancelling
        /// leaves the text unchanged.
        /// </summary>
        private void SelectDirectory(TextBox txtDir)
        {
            var dir = txtDir.Text;
            if (dir != "" && Directory.Exists(dir))
            {
                folderBrDlg.SelectedPath = dir;
            }
            if (folderBrDlg.ShowDialog(this) == DialogResult.OK)
            {
                txtDir.Text = folderBrDlg.SelectedPath;
            }
        }

        private void BtnBrowse_Click(Object sender, EventArgs e)
        {
            SelectDirectory(txtMovedFileDir);
        }
    }  // End of class.
}  // End of namespace.
