using System.Windows.Controls;

namespace MellaTor.Plugins.Dralevo.Content
{
    /// <summary>
    /// Shows the partner's security service and whether it protects this computer.
    /// </summary>
    public partial class DralevoPanel : UserControl
    {
        public DralevoPanel()
        {
            InitializeComponent();

            // Written in full: inside a UserControl the bare name Resources is its resource dictionary.
            ServiceNameText.Text = Properties.Resources.NortonServiceName;
            StatusText.Text = Norton.IsNortonSecuritySuiteInstalled()
                                  ? Properties.Resources.NortonProtectedStatus
                                  : Properties.Resources.NortonAtRiskStatus;
        }
    }
}
