using calvalor.SDK.ADO;
using calvalor.SDK.ADO.Classes;
using calvalor.SDK.ADO.Commands;
using calvalor.SDK.ADO.Enums;

namespace Calvalor.Tests
{
    [Collection("sql")]
    public class AdoHelperTests
    {
        private readonly SqlServerFixture sql;

        public AdoHelperTests(SqlServerFixture sql) => this.sql = sql;

        [Fact]
        public void Smoke()
        {
            ADOHelperTS helper = sql.Helper();
            helper.testConnection();
            Assert.Equal(0, helper.executeCommandRaw("CREATE TABLE IF NOT EXISTS Smoke ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Name] NVARCHAR(50))"));
            var command = new ADOSqlCommandTS("INSERT INTO Smoke ([Name]) VALUES (@name)");
            command.parameters.addWithValue("@name", SqlDbType.nVarChar, "Ada");
            Assert.Equal(1, helper.executeCommandRaw(command));
            Assert.Equal("Ada", helper.executeScalar<string>("SELECT [Name] FROM Smoke"));
            Assert.False(helper.hasError, helper.lastError?.errorText);
        }
    }
}
