/*
 * Window code-behind that only loads its XAML-defined content and adds no behaviour of its own.
 */
using System.Windows;
using WorkplaceAngel.Pages;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// Interaction logic for WorkplaceSetupWizard.xaml
    /// </summary>
    public partial class WorkplaceSetupWizard
    {
        public WorkplaceSetupWizard()
        {
            this.InitializeComponent();
	    }
    }
}
