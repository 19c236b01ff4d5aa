using System;
using System.Globalization;
using System.IO;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.UI.WPF.ViewModels;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// A report view's property rows (011 PropertyViewModel without a column schema): the value is shown
    /// through the print format; a click copies to WPF's clipboard, which Mono lacks. An editable row (with a
    /// column schema) shows the value its editor sets.
    /// </summary>
    [Collection("Global environment")]
    public class UIPropertyViewModelTests
    {
        private sealed class Report : AReport
        {
            public Report(string displayName) : base(displayName) { }
        }

        private sealed class ReportViewModel : AReportViewModel
        {
            public ReportViewModel(IReport report) : base(null, report) { }

            public PropertyViewModel AddRow(IPrintFormatInformation formatInfo, string name, object valueObject)
            {
                return this.CreateAndHookPropertyViewModel(formatInfo, name, valueObject);
            }
        }

        [Fact]
        public void ReportRowShowsItsValueFormattedAndCopiesThroughPresentationCore()
        {
            CoreEnvironment.Ensure();
            var view = new ReportViewModel(new Report("Measurement"));
            var formatInfo = new PrintFormatInformation(CultureInfo.InvariantCulture, 2, true);

            PropertyViewModel area = view.AddRow(formatInfo, "Area", 1234.5);
            PropertyViewModel parcel = view.AddRow(formatInfo, "Parcel", "P 12");

            Assert.Equal("Measurement", view.DisplayName);
            Assert.Equal("Area", area.Name);
            Assert.Equal("1,234.50", area.DisplayValue);
            Assert.Equal(1234.5, area.ValueObject);
            Assert.Equal("P 12", parcel.DisplayValue);

            // The click handlers write to System.Windows.Clipboard; under Mono loading it fails.
            var exception = Assert.Throws<FileNotFoundException>(() => area.ExecuteValue());
            Assert.Contains("PresentationCore", exception.Message);
        }

        [Fact]
        public void DateRowShowsTheDateItWasChangedTo()
        {
            DatabaseEnvironment.Ensure();
            IColumnSchema column = GARDETOR.Global.Database.Schema.ColumnSchemaFactory.Create("Surveyed", "Surveyed", typeof(DateTime), "", true, null, -1, -1, false, -1, false, null);
            var formatInfo = new PrintFormatInformation(CultureInfo.InvariantCulture, 2, true);
            var row = new PropertyViewModel(null, formatInfo, column, new DateTime(2020, 1, 2), null);
            Assert.Equal("01/02/2020 00:00:00", row.DisplayValue);

            // The date picker sets the value; the shown text (and what Validate checks) follows it.
            row.ValueObject = new DateTime(2021, 3, 4);

            Assert.True(row.EditDatePickerActive);
            Assert.Equal("03/04/2021 00:00:00", row.DisplayValue);
        }
    }
}
