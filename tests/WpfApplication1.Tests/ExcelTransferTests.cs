using WpfApplication1;
using Xunit;

namespace WpfApplication1.Tests
{
    public class ExcelTransferTests
    {
        private readonly ExcelTransfer excel = new ExcelTransfer();

        [Fact]
        public void OpenExcel_Automatic_StartsDataInTheRowBelowTheHeader()
        {
            // rbtnExcelMod: mode 1 with "Nummer", "Zeit" and the chosen values. The callers put
            // the header at row 1, column 1; the data row follows wherever the header is.
            excel.OpenExcel(1, 4, 3, new[] { "Nummer", "Zeit", "X1", "X2" });

            Assert.NotNull(excel.myExcelApplication);
            Assert.True(excel.myExcelApplication.Visible);
            Assert.Equal(5, excel.actRow);
            Assert.Equal(3, excel.actCol);
        }
    }
}
