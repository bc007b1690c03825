using HIPAABase;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EDI_Exchange
{
	public partial class FrmSefFiles : Form
	{
		/// <summary>
		/// This is null until CheckFiles runs. Load reads it, so the form must be shown through the
		/// overloads below.
		/// </summary>
		private List<string> _files;

		public FrmSefFiles()
		{
			InitializeComponent();
		}

		private void FrmSefFiles_Load(object sender, EventArgs e)
		{
			foreach (var file in _files)
			{
				lstSEF.Items.Add(file);
			}
		}


		private bool CheckFiles()
		{
			_files = Classes.FileProcessor.PopulateSefCollection();
			// A null list means the form is not shown. An empty list still shows the form with an
			// empty box.
			if (_files == null) return false;

			return true;
		}
		/// <summary>
		/// Shows the Form as a top-level window.
		/// </summary>
		/// <remarks>Checks SEF files directory. If directory doesn't have records.</remarks>
		public new void Show()
		{
			// These hide the Form methods with new, so a call through a Form reference skips the
			// check.
			if (!CheckFiles()) return;

			base.Show();
		}

		/// <summary>
		/// Shows the Form as a top-level window with the specified owner.
		/// </summary>
		/// <remarks>Checks SEF files directory. If directory doesn't have records.</remarks>
		public new void Show(IWin32Window owner)
		{
			if (!CheckFiles()) return;

			base.Show(owner);
		}

		/// <summary>
		/// Calls to ShowDialog().
		/// </summary>
		/// <remarks>Checks SEF files directory. If directory doesn't have records.</remarks>
		public new DialogResult ShowDialog()
		{
			// Returns Abort without showing the form, so callers can tell that no list was found.
			if (!CheckFiles()) return DialogResult.Abort;

			return base.ShowDialog();
		}

		/// <summary>
		/// Calls to ShowDialog(IWin32Window owner).
		/// </summary>
		/// <remarks>Checks SEF files directory. If directory doesn't have records.</remarks>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			if (!CheckFiles()) return DialogResult.Abort;

			var result = base.ShowDialog(owner);

			return result;
		}


		private void FrmSefFiles_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpBase.ShowHelp(this, @"sef_files.htm");
		}
	}
}
