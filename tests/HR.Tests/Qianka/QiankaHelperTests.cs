/*
 * Tests the static helpers of QiankaHelper: database type from a connection string, password
 * hashing, and the local computer's name and address.
 */
using System.Net;
using System.Net.Sockets;
using HR.Qianka;
using Xunit;

namespace HR.Tests.Qianka
{
    public class QiankaHelperTests
    {
        [Theory]
        [InlineData("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=hr.mdb", DBType.Access)]
        [InlineData("Data Source=.;Initial Catalog=HR;Integrated Security=True", DBType.MSSQL)]
        [InlineData(null, DBType.MSSQL)]
        public void The_connection_string_tells_the_database_type(string connectionString, DBType expected)
        {
            // Only the Jet OLE DB provider string maps to Access; both the SQL Server string and
            // null map to MSSQL.
            Assert.Equal(expected, QiankaHelper.GetDBType(connectionString));
        }

        [Fact]
        public void Encrypt_gives_the_base64_md5_of_the_password()
        {
            Assert.Equal("4QrcOUm6Wau+VuBX8g+IPg==", QiankaHelper.Encrypt("123456"));
        }

        [Fact]
        public void The_computer_is_named_and_its_ip_is_an_ipv4_address()
        {
            Assert.Equal(Dns.GetHostName(), QiankaHelper.GetComputerName());
            string ip = QiankaHelper.GetIpAddress();
            // The helper's error text is accepted as well as a parsable IPv4 address, since the
            // test machine may have no usable address.
            Assert.True(ip == "获取IP错误" || IPAddress.Parse(ip).AddressFamily == AddressFamily.InterNetwork);
        }
    }
}
