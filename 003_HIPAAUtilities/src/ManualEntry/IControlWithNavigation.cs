/*
 * Contract for a grid-backed entry control: Dgv holds the rows, CurrentPos tracks the position,
 * and LoadInfo takes an int. It also provides clear, save-button, delete and refill operations.
 */
using HIPAAUtilities.Database;
using System;
using System.Windows.Forms;
using DynamicArrayNamespace;

namespace HIPAAUtilities.ManualEntry
{
    public interface IControlWithNavigation
    {
        DataGridView Dgv { get; }
        Action<int> LoadInfo { get; }
        int CurrentPos { get; set; }
        string EntitiesName { get; }
        void ClearControl();
        void EnableSaveBtns(bool enable);
        void DeleteRow(int line);
        void FillTable();
    }
}
