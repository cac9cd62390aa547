using System.Diagnostics;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// Shows the update that the server describes.
    /// </summary>
    public partial class UpdatesDialog : Window
    {
        /// <summary>
        /// The server's answer, set before showing: &lt;update&gt;&lt;version/&gt;&lt;description/&gt;&lt;url/&gt;&lt;/update&gt;.
        /// </summary>
        public string updateXml;

        private string url;

        public UpdatesDialog()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            XElement update;
            try
            {
                update = XElement.Parse(updateXml);
            }
            catch (XmlException)
            {
                // Base passes on any answer but "No updates available", an error page too.
                Close();
                return;
            }
            VersionText.Text = "Workplace Angel " + (string)update.Element("version") + " is available.";
            DescriptionText.Text = (string)update.Element("description");
            url = (string)update.Element("url");
        }

        private void DownloadButton_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo(url));
            Close();
        }
    }
}
