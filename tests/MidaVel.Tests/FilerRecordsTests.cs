/*
 * Tests MyAddressViewModel.FilerRecords on one fixed shipment without starting the app fixture.
 * Passes builds a fresh view model from filter text, column and condition and reports whether the
 * shipment passes. The three groups cover the all-columns search, comparison on one text column,
 * and comparison on one column when the filter text is numeric.
 */
using MidaVel.Models;
using MidaVel.ViewModels.ShipmentsDetails;
using Xunit;

namespace MidaVel.Tests
{
    public class FilerRecordsTests
    {
        private static readonly ShipmentInfo Shipment = new ShipmentInfo
        {
            AWB = "100212", ConsigneeName = "Omar Fathy", ToAddress = "12 Nile Street", ToCity = "Cairo",
            Telephone = "022345671", Mobile = "01001234501", StatusName = "Delivered"
        };

        /// <summary>
        /// Defaults to the all-columns search with Equals, the case most tests use.
        /// </summary>
        private static bool Passes(string text, string column = "All Columns", string condition = "Equals") =>
            new MyAddressViewModel { FilterText = text, SelectedColumn = column, SelectedCondition = condition }.FilerRecords(Shipment);

        [Fact]
        public void AllColumnsSearchesEveryFieldIgnoringCondition()
        {
            // An empty filter lets the shipment through.
            Assert.True(Passes(""));
            // A record that is not a ShipmentInfo fails even with the default filter.
            Assert.False(new MyAddressViewModel().FilerRecords("100212"));
            // Across all columns the match ignores case and the chosen condition, so NotEquals
            // still passes on a matching field.
            Assert.True(Passes("NILE", condition: "NotEquals"));
            // A fragment inside the telephone number is enough across all columns.
            Assert.True(Passes("2345"));
            Assert.False(Passes("Giza"));
            // With only FilterText set, the city still matches without regard to case.
            Assert.True(new MyAddressViewModel { FilterText = "cairo" }.FilerRecords(new ShipmentInfo { AWB = "100299", ToCity = "Cairo" }));
        }

        [Fact]
        public void OneStringColumnComparesLowercased()
        {
            Assert.True(Passes("cairo", "ToCity", "Equals"));
            Assert.False(Passes("cairo", "ToCity", "NotEquals"));
            Assert.True(Passes("giza", "ToCity", "NotEquals"));
            Assert.False(Passes("giza", "ToCity", "Equals"));
            Assert.True(Passes("AIR", "ToCity", "Contains"));
            Assert.False(Passes("cairo", "ToCity", "StartsWith"));
            // A column whose value is null fails instead of throwing.
            Assert.False(new MyAddressViewModel { FilterText = "cairo", SelectedColumn = "Telephone" }.FilerRecords(new ShipmentInfo()));
        }

        [Fact]
        public void OneColumnWithNumericTextComparesNumbers()
        {
            Assert.True(Passes("100212", "AWB", "Equals"));
            Assert.False(Passes("100212.0", "AWB", "Equals"));
            Assert.False(Passes("100212.0", "AWB", "NotEquals"));
            Assert.True(Passes("100213", "AWB", "NotEquals"));
            // Numeric filter text against a non-numeric column fails even under NotEquals.
            Assert.False(Passes("100212", "ConsigneeName", "NotEquals"));
            // Contains still matches a fragment when the filter text is numeric.
            Assert.True(Passes("2345", "Telephone", "Contains"));
            Assert.False(new MyAddressViewModel { FilterText = "12", SelectedColumn = "Telephone" }.FilerRecords(new ShipmentInfo()));
        }
    }
}
