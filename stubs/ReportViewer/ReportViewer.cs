// STAND-IN for Microsoft's report viewer control (Microsoft.ReportViewer.WinForms), which no package
// registry here serves. It is a renderer and is not rebuilt: it keeps the report's name, data sources
// and page settings, and on RefreshReport shows the report name and the number of rows in each data source.
// Only the members that ArchiveBook calls are here. On Windows, replace it with the real control.
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
    }

    public class ReportViewer : UserControl
    {
        private readonly Label content = new Label { Dock = DockStyle.Fill };
        private PageSettings pageSettings = new PageSettings();

        public ReportViewer()
        {
            Controls.Add(content);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public PageSettings GetPageSettings()
        {
            return pageSettings;
        }

        public void SetPageSettings(PageSettings settings)
        {
            pageSettings = settings;
        }

        public void RefreshReport()
        {
            content.Text = LocalReport.ReportEmbeddedResource + "\r\n" + string.Join("\r\n",
                LocalReport.DataSources.Select(s => s.Name + ": " + ((s.Value as IEnumerable)?.Cast<object>().Count() ?? 0)));
        }
    }
}
