using System.Drawing;
using System.Windows.Forms;

namespace HipaaCustomControls
{
    /// <summary>
    /// A TabControl whose pages are switched by code; with ShowTabs off the tab headers are
    /// flattened away so only the page shows.
    /// </summary>
    public class WizardPages : TabControl
    {
        private bool _showTabs = true;

        public bool ShowTabs
        {
            get { return _showTabs; }
            set
            {
                _showTabs = value;
                if (value)
                    return;
                Appearance = TabAppearance.FlatButtons;
                SizeMode = TabSizeMode.Fixed;
                ItemSize = new Size(0, 1);
            }
        }
    }
}
