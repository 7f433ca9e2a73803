/*
 * Checks that each embedded RDLC report declares exactly the data sets the test pairs with it. It
 * also checks that each data set's DataField names match the public property names of the paired
 * type. The report is read from the manifest resources of the assembly that holds
 * AppConfigSettings. Its XML namespace is taken from the root element.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ArchiveBook.Tests
{
    public class ReportSchemesTests
    {
        [Theory]
        [InlineData("ArchiveBook.ReportSchemes.ArchBookMainReport.rdlc", "ArchBookMainDataSet", typeof(ArchiveBookMain), "CompanyInformation", typeof(CompanyInformation), "ArchBookCheckingYearInterval", typeof(PrintingInterval))]
        [InlineData("ArchiveBook.ReportSchemes.ArchBookCategoriesReport.rdlc", "ArchBookCatDataSet", typeof(ArchiveBookCategories))]
        public void ReportIsEmbeddedWithTheDataSetsTheCodeHandsIn(string resource, params object[] dataSets)
        {
            XDocument report;
            using (var stream = typeof(AppConfigSettings).Assembly.GetManifestResourceStream(resource))
                report = XDocument.Load(stream);
            XNamespace rdl = report.Root.Name.Namespace;

            // ToDictionary throws if two data sets share a Name. The count check then fails if the
            // report has more or fewer sets than the pairs given, for example 3 for the main
            // report.
            var declared = report.Descendants(rdl + "DataSet").ToDictionary(d => (string)d.Attribute("Name"));
            Assert.Equal(dataSets.Length / 2, declared.Count);

            for (int i = 0; i < dataSets.Length; i += 2)
            {
                // Both sides are sorted, so only the set of names matters, not the order of fields
                // or properties.
                var properties = ((Type)dataSets[i + 1]).GetProperties().Select(p => p.Name).OrderBy(n => n);
                var fields = declared[(string)dataSets[i]].Descendants(rdl + "DataField").Select(f => f.Value).OrderBy(n => n);
                Assert.Equal(properties, fields);
            }
        }
    }
}
