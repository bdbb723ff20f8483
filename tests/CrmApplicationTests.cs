using calvalor.SDK.CRMApplication;

namespace Calvalor.Tests
{
    public class CrmApplicationTests
    {
        [Fact]
        public void ReadsTheVersionOfTheClient()
        {
            CRMApplication application = CrmModule.Application();

            Assert.Equal(12, application.ProductVersion.Major);
            Assert.Equal(5, application.ProductVersion.Minor);
        }
    }
}
