/*
 * Checks the command and parameter wrappers and TypeConvertHelper without a database: parameters
 * added through the wrapper must show up on the inner SqlCommand with mapped type, direction and
 * value, and ConvertToType must turn stored values into the asked type or throw.
 */
using System.Data.SqlClient;
using Calvalor.ADO;
using Calvalor.ADO.Core.Classes.Helper;
using calvalor.SDK.ADO.Classes;
using calvalor.SDK.ADO.Commands;
using calvalor.SDK.ADO.Enums;

namespace Calvalor.Tests
{
    public class AdoCommandTests
    {
        [Fact]
        public void ParameterWrappersFillTheInnerParameter()
        {
            var command = new ADOSqlCommandTS("select @name", CommandType.text, 7);
            command.parameters.add(new ADOSqlParameterTS("@name", SqlDbType.nVarChar, "Ada", ParameterDirection.inputOutput));
            // A null value given to addWithValue is expected to reach the inner parameter as
            // DBNull.Value.
            command.parameters.addWithValue("@empty", SqlDbType.@int, null);

            SqlParameter first = command.Instance.Parameters[0];
            // The wrapper enums map onto their System.Data counterparts, so nVarChar arrives as
            // NVarChar and inputOutput as InputOutput.
            Assert.Equal(("@name", "Ada", System.Data.SqlDbType.NVarChar, System.Data.ParameterDirection.InputOutput),
                (first.ParameterName, first.Value, first.SqlDbType, first.Direction));
            Assert.Equal(DBNull.Value, command.Instance.Parameters["@empty"].Value);
            Assert.Equal(2, command.parameters.count);
            // The lookup by "@NAME" finds the parameter added as "@name", so item matches names
            // without regard to case, and Assert.Same expects the same enum instance back.
            Assert.Same(SqlDbType.nVarChar, command.parameters.item("@NAME").sqlDbType);
        }

        [Fact]
        public void FieldValuesConvertByTargetType()
        {
            // DBNull becomes the target's default (0 for int) while null stays null for int?; the
            // second argument is a format, used only by the DateTime-to-string case below.
            Assert.Equal(0, TypeConvertHelper.ConvertToType<int>(DBNull.Value, ""));
            Assert.Null(TypeConvertHelper.ConvertToType<int?>(null, ""));
            Assert.Equal(42, TypeConvertHelper.ConvertToType<int>("42", ""));
            Assert.Equal(7, TypeConvertHelper.ConvertToType<int>(7L, ""));
            Assert.True(TypeConvertHelper.ConvertToType<bool>(1, ""));
            Assert.Equal("2024-02-03", TypeConvertHelper.ConvertToType<string>(new DateTime(2024, 2, 3), "yyyy-MM-dd"));
            // Text that cannot be parsed as the target is reported as InvalidCastException.
            Assert.Throws<InvalidCastException>(() => TypeConvertHelper.ConvertToType<int>("many", ""));
        }

        [Fact]
        public void StringsAndGuidsConvertToTheGuidType()
        {
            var guid = Guid.NewGuid();

            string text = new ADOCombitGuid(guid).ToString();

            // The ADOCombitGuid text has 32 characters, and both that text and the Guid itself
            // convert back to the same Guid through the explicit cast.
            Assert.Equal(32, text.Length);
            Assert.Equal(guid, (Guid)TypeConvertHelper.ConvertToType<ADOCombitGuid>(text, ""));
            Assert.Equal(guid, (Guid)TypeConvertHelper.ConvertToType<ADOCombitGuid>(guid, ""));
        }
    }
}
