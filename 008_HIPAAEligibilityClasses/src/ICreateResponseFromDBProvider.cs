/*
 * Declares four methods with the standard event-handler signature, so a form can attach them to
 * toolbar click events.
 */
using System;

namespace HIPAAEligibility.Classes
{
	public interface ICreateResponseFromDBProvider
	{
		void ToolStripBtnCreateResponse_Click(object sender, EventArgs e);
		void TsbViewFile_Click(object sender, EventArgs e);
		void TsbSendFile_Click(object sender, EventArgs e);
		void TsbViewReport_Click(object sender, EventArgs e);
	}
}
