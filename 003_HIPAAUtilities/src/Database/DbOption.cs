/*
 * Pairs a question with the wizard page it belongs to and with callbacks that receive the answer.
 * CheckTab matches the page by exact, case-sensitive name. Ask shows a Yes/No box and passes true
 * for Yes; the three-flag Ask hands its flags to the second callback.
 */
using HIPAABase.Messages;
using System;
using System.Windows.Forms;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// A yes/no question that the database wizard asks when the user leaves the page it belongs to.
    /// </summary>
    public class DbOption
    {
        public string _question;
        private readonly string _pageName;
        private readonly Action<bool> _answer;
        private readonly Action<bool, bool, bool> _choices;

        public DbOption(string question, string pageName, Action<bool> answer, Action<bool, bool, bool> choices = null)
        {
            _question = question;
            _pageName = pageName;
            _answer = answer;
            _choices = choices;
        }

        public bool CheckTab(string pageName)
        {
            return pageName == _pageName;
        }

        public void Ask()
        {
            // With no answer callback, the message box is not shown at all, because the argument
            // is then never evaluated.
            _answer?.Invoke(HIPAAMessageBox.ShowConfirmation(_question, "Database", MessageBoxButtons.YesNo) == DialogResult.Yes);
        }

        public void Ask(bool saveResponse, bool useSourceTables, bool useClaimTables)
        {
            _choices?.Invoke(saveResponse, useSourceTables, useClaimTables);
        }
    }
}
