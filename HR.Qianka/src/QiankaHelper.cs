/*
 * Records attendance sign-ins and handles leave requests against either an Access (Jet OLE DB) or
 * a SQL Server database, chosen by inspecting the configured connection string. Each public entry
 * point first calls Login. Login stores the matched employee Oid in the static LoginId and IsLogin
 * fields. The sign-in, history, leave and approval methods then write or filter by that Oid, so
 * Login must run before them, and every caller in the process shares one login state. Every
 * database method repeats the same query once per provider, with OleDb and SqlClient commands
 * built side by side. The pending-leave list first walks the department tree recursively into the
 * static BumenChildOids list and then queries by that set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Configuration;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using HR.Module;


namespace HR.Qianka
{
    /// <summary>
    /// All members are static; the only state kept between calls is the login fields and the
    /// department list declared at the end of the class.
    /// </summary>
    public class QiankaHelper
    {
        /// <summary>
        /// 签卡
        /// </summary>
        /// <param name="login">签卡人登录账号</param>
        /// <param name="password">签卡人登录密码</param>
        /// <param name="time">签卡时间</param>
        public static int Qianka(string login, string password, DateTime time)
        {
            // Result codes: 2 means login failed, 1 means a row was inserted, and 0 means the
            // insert affected no rows. -1 means an exception was caught, or no provider case
            // matched and the value was never changed.
            int i = -1;
            // Login runs outside the try block, so a database failure during login propagates to
            // the caller instead of becoming -1.
            Login(login, password);
            if (!IsLogin)
            {
                i = 2;
                return i;
            }

            try
            {
                // The machine details are gathered inside the try block. A WMI or DNS failure in
                // GetMacAddress or GetIpAddress therefore yields -1, and nothing is written.
                string connectionString = GetConnectionString();
                string mac = GetMacAddress();
                string ip = GetIpAddress();
                string computerName = GetComputerName();
                switch (GetDBType(connectionString))
                {
                    case DBType.Access:
                        using (OleDbConnection connection = new OleDbConnection(connectionString))
                        {
                            connection.Open();
                            OleDbCommand cmd = new OleDbCommand();
                            cmd.Connection = connection;
                            // Oid gets a fresh GUID on every call, so two sign-ins with the same
                            // time still produce two separate rows.
                            cmd.CommandText = "INSERT INTO QiankaJilu (Oid,Yuangong,QiankaShijian,IP,MAC,ComputerName) VALUES(@Oid,@Yuangong,@QiankaShijian,@IP,@MAC,@ComputerName)";
                            OleDbParameter oledbParameter;
                            // OleDb binds parameters by position, not by name. These Add calls
                            // must therefore stay in the same order as the placeholders in the
                            // VALUES list.
                            oledbParameter = new OleDbParameter("@Oid", OleDbType.Guid); oledbParameter.Value = Guid.NewGuid(); cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@Yuangong", OleDbType.Guid); oledbParameter.Value = LoginId; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@QiankaShijian", OleDbType.Date); oledbParameter.Value = time; cmd.Parameters.Add(oledbParameter);
                            // The ?? "" fallback stores an empty string for a missing address or
                            // name, rather than leaving the parameter without a value.
                            oledbParameter = new OleDbParameter("@IP", OleDbType.VarWChar); oledbParameter.Value = ip ?? ""; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@MAC", OleDbType.VarWChar); oledbParameter.Value = mac ?? ""; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@ComputerName", OleDbType.VarWChar); oledbParameter.Value = computerName ?? ""; cmd.Parameters.Add(oledbParameter);
                            // ExecuteNonQuery returns the number of affected rows. A single-row
                            // insert normally returns 1, which maps to result code 1 below.
                            int k = cmd.ExecuteNonQuery();
                            connection.Close();

                            // Any positive count counts as success. Zero rows gives code 0, which
                            // is kept distinct from the exception code -1.
                            if (k > 0)
                            {
                                i = 1;
                            }
                            else
                            {
                                i = 0;
                            }
                        }
                        break;
                    case DBType.MSSQL:
                        // This is the same insert with SQL Server column types. SqlClient matches
                        // parameters by name, so their order here is not significant.
                        using (SqlConnection connection = new SqlConnection(connectionString))
                        {
                            connection.Open();
                            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                            cmd.Connection = connection;
                            cmd.CommandText = "INSERT INTO QiankaJilu (Oid,Yuangong,QiankaShijian,IP,MAC,ComputerName) VALUES(@Oid,@Yuangong,@QiankaShijian,@IP,@MAC,@ComputerName)";
                            SqlParameter mssqlParameter;
                            mssqlParameter = new SqlParameter("@Oid", SqlDbType.UniqueIdentifier); mssqlParameter.Value = Guid.NewGuid(); cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@Yuangong", SqlDbType.UniqueIdentifier); mssqlParameter.Value = LoginId; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@QiankaShijian", SqlDbType.DateTime); mssqlParameter.Value = time; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@IP", SqlDbType.NVarChar); mssqlParameter.Value = ip ?? ""; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@MAC", SqlDbType.NVarChar); mssqlParameter.Value = mac ?? ""; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@ComputerName", SqlDbType.NVarChar); mssqlParameter.Value = computerName ?? ""; cmd.Parameters.Add(mssqlParameter);
                            int k = cmd.ExecuteNonQuery();
                            connection.Close();

                            if (k > 0)
                            {
                                i = 1;
                            }
                            else
                            {
                                i = 0;
                            }
                        }
                        break;
                }
            }
            catch
            {
                // Any exception from opening the connection, running the insert or gathering
                // machine details ends here as -1, with no detail kept.
                i = -1;
            }

            return i;
        }

        /// <summary>
        /// 获取签卡记录
        /// </summary>
        /// <param name="login">登录账号</param>
        /// <param name="password">登录密码</param>
        /// <param name="errCode">错误代码</param>
        public static string GetQiankaHistory(string login, string password, out int errCode)
        {
            // This text is returned unchanged when login fails, or when no sign-in rows fall
            // inside the window.
            string historyString = "无签卡记录";
            // errCode is set to 0 here and not assigned again on any path, so its value is the
            // same for a failed login, an empty history and a full one.
            errCode = 0;
            Login(login, password);
            if (!IsLogin)
            {
                // A failed login shows a DevExpress message box with the shared caption, then
                // returns the default text instead of throwing.
                XtraMessageBox.Show(LoginFaildText, APPLICATION_CAPTION);
                return historyString;
            }
            DateTime time = GetServerDateTime();
            time = time.Date;
            // The window starts at midnight seven days before the server's current date. A server
            // time of 10:30 on a given day first becomes 00:00 that day, then 00:00 seven days
            // earlier. Up to eight calendar days of records can therefore be listed.
            DateTime baseTime = time.AddDays(-7);
            List<string> historyStringList = new List<string>();
            string connectionString = GetConnectionString();
            DBType type = GetDBType(connectionString);
            // GCRecord IS NULL skips soft-deleted rows, and DESC puts the newest sign-in first.
            string strCommand = @"
SELECT QiankaShijian FROM QiankaJilu WHERE Yuangong = @Yuangong AND QiankaShijian >= @QiankaShijian AND GCRecord IS NULL ORDER BY QiankaShijian DESC";
            switch (type)
            {
                case DBType.Access:
                    using (OleDbConnection con = new OleDbConnection(connectionString))
                    {
                        con.Open();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = con;
                        cmd.CommandText = strCommand;
                        OleDbParameter oledbParameter;
                        oledbParameter = new OleDbParameter("@Yuangong", OleDbType.Guid); oledbParameter.Value = LoginId; cmd.Parameters.Add(oledbParameter);
                        // The employee parameter is added before the time parameter to match the
                        // placeholder order that positional OleDb binding requires.
                        oledbParameter = new OleDbParameter("@QiankaShijian", OleDbType.Date); oledbParameter.Value = baseTime; cmd.Parameters.Add(oledbParameter);
                        OleDbDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Each time is formatted with the current culture's default date and
                            // time pattern.
                            historyStringList.Add(reader.GetDateTime(0).ToString());
                        }
                    }
                    break;
                case DBType.MSSQL:
                    using (SqlConnection con = new SqlConnection(connectionString))
                    {
                        con.Open();
                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.Connection = con;
                        cmd.CommandText = strCommand;
                        SqlParameter mssqlParameter;
                        mssqlParameter = new SqlParameter("@Yuangong", SqlDbType.UniqueIdentifier); mssqlParameter.Value = LoginId; cmd.Parameters.Add(mssqlParameter);
                        mssqlParameter = new SqlParameter("@QiankaShijian", SqlDbType.DateTime); mssqlParameter.Value = baseTime; cmd.Parameters.Add(mssqlParameter);
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            historyStringList.Add(reader.GetDateTime(0).ToString());
                        }
                    }
                    break;
            }
            // AppendLine ends every line, including the last one, with a newline.
            if (historyStringList != null && historyStringList.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string str in historyStringList)
                {
                    sb.AppendLine(str);
                }
                historyString = sb.ToString();
            }
            return historyString;
        }

        /// <summary>
        /// 请假
        /// </summary>
        /// <param name="login">请假人登录账号</param>
        /// <param name="password">请假人登录密码</param>
        /// <param name="qingjiaLeixingId">请假类型Id</param>
        /// <param name="beginDate">请假开始日期</param>
        /// <param name="endDate">请假结束日期</param>
        /// <param name="yuanyin">原因</param>
        public static bool Qingjia(string login, string password, Guid qingjiaLeixingId, DateTime beginDate, DateTime endDate, string yuanyin)
        {
            // Stays false when login fails or when the insert does not affect exactly one row.
            // Database errors are rethrown rather than turned into false.
            bool b = false;
            Login(login, password);
            if (!IsLogin)
            {
                XtraMessageBox.Show(LoginFaildText, APPLICATION_CAPTION);
                return b;
            }
            try
            {
                string connectionString = GetConnectionString();
                DBType type = GetDBType(connectionString);


                // The leave number and the type table are fetched over their own connections,
                // before the insert connection opens.
                string qingjiaNO = GetQingjiaNO();
                DataTable leixingDataTable = GetQingjiaLeixing();
                // The filter is a DataTable expression that compares the Oid column with the
                // GUID's string form. If no active type has that Oid, leixingRows[0] throws, and
                // the catch below rethrows it.
                DataRow[] leixingRows = leixingDataTable.Select("Oid = '" + qingjiaLeixingId + "'");
                // The type's Gongshibi ratio is copied onto the leave record when it is created,
                // so later edits to the type do not change existing requests.
                decimal gongshibi = Convert.ToDecimal(leixingRows[0]["Gongshibi"] + "");

                switch (type)
                {
                    case DBType.Access:
                        using (OleDbConnection connection = new OleDbConnection(connectionString))
                        {
                            connection.Open();
                            OleDbCommand cmd = new OleDbCommand();
                            cmd.Connection = connection;
                            // Positional OleDb binding means the eight Add calls below must follow
                            // the column order of this VALUES list exactly.
                            cmd.CommandText = "INSERT INTO [Qingjia] (Oid,Yuangong,[NO],Leixing,KaishiShijian,JieshuShijian,Gongshibi,Yuanyin) VALUES(@Oid,@Yuangong,@NO,@Leixing,@KaishiShijian,@JieshuShijian,@Gongshibi,@Yuanyin)";
                            OleDbParameter oledbParameter;
                            oledbParameter = new OleDbParameter("@Oid", OleDbType.Guid); oledbParameter.Value = Guid.NewGuid(); cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@Yuangong", OleDbType.Guid); oledbParameter.Value = LoginId; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@NO", OleDbType.VarWChar); oledbParameter.Value = qingjiaNO ?? ""; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@Leixing", OleDbType.Guid); oledbParameter.Value = qingjiaLeixingId; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@KaishiShijian", OleDbType.Date); oledbParameter.Value = beginDate; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@JieshuShijian", OleDbType.Date); oledbParameter.Value = endDate; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@Gongshibi", OleDbType.Decimal); oledbParameter.Value = gongshibi; cmd.Parameters.Add(oledbParameter);
                            oledbParameter = new OleDbParameter("@Yuanyin", OleDbType.VarWChar); oledbParameter.Value = yuanyin ?? ""; cmd.Parameters.Add(oledbParameter);
                            int i = cmd.ExecuteNonQuery();
                            // Success means exactly one affected row. Any other count leaves the
                            // result false without raising an error.
                            if (i == 1)
                            {
                                b = true;
                            }
                            connection.Close();
                        }
                        break;
                    case DBType.MSSQL:
                        using (SqlConnection connection = new SqlConnection(connectionString))
                        {
                            connection.Open();
                            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                            cmd.Connection = connection;
                            cmd.CommandText = "INSERT INTO [Qingjia] (Oid,Yuangong,[NO],Leixing,KaishiShijian,JieshuShijian,Gongshibi,Yuanyin) VALUES(@Oid,@Yuangong,@NO,@Leixing,@KaishiShijian,@JieshuShijian,@Gongshibi,@Yuanyin)";
                            SqlParameter mssqlParameter;
                            mssqlParameter = new SqlParameter("@Oid", SqlDbType.UniqueIdentifier); mssqlParameter.Value = Guid.NewGuid(); cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@Yuangong", SqlDbType.UniqueIdentifier); mssqlParameter.Value = LoginId; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@NO", SqlDbType.NVarChar); mssqlParameter.Value = qingjiaNO ?? ""; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@Leixing", SqlDbType.UniqueIdentifier); mssqlParameter.Value = qingjiaLeixingId; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@KaishiShijian", SqlDbType.DateTime); mssqlParameter.Value = beginDate; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@JieshuShijian", SqlDbType.DateTime); mssqlParameter.Value = endDate; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@Gongshibi", SqlDbType.Decimal); mssqlParameter.Value = gongshibi; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@Yuanyin", SqlDbType.NVarChar); mssqlParameter.Value = yuanyin ?? ""; cmd.Parameters.Add(mssqlParameter);
                            int i = cmd.ExecuteNonQuery();
                            if (i == 1)
                            {
                                b = true;
                            }
                            connection.Close();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace restarts at
                // this line.
                throw ex;
            }
            return b;
        }

        /// <summary>
        /// 获取员工登录ID
        /// </summary>
        public static void Login(string login, string password)
        {
            // The login state is cleared first. A failed attempt or an exception therefore leaves
            // IsLogin false and LoginId empty, never the previous employee's values.
            IsLogin = false;
            LoginId = Guid.Empty;

            try
            {
                string connectionString = GetConnectionString();
                switch (GetDBType(connectionString))
                {
                    case DBType.Access:
                        using (OleDbConnection connection = new OleDbConnection(connectionString))
                        {
                            connection.Open();
                            OleDbCommand cmd = new OleDbCommand();
                            cmd.Connection = connection;
                            cmd.CommandText = select_YuangongTxt;

                            OleDbParameter oledbParameter;
                            oledbParameter = new OleDbParameter("@login", OleDbType.VarChar); oledbParameter.Value = login; cmd.Parameters.Add(oledbParameter);
                            // The password is passed through SecurityHelper.Encrypt3DES before
                            // comparison. KaoqinMima must therefore hold passwords in that same
                            // encrypted form; values produced by Encrypt in this class are a
                            // different MD5 form.
                            oledbParameter = new OleDbParameter("@password", OleDbType.VarChar); oledbParameter.Value = SecurityHelper.Encrypt3DES(password); cmd.Parameters.Add(oledbParameter);
                            // ExecuteScalar returns the first column of the first row. If several
                            // employees share the same account and password, the first row's Oid
                            // wins.
                            object result = cmd.ExecuteScalar();
                            connection.Close();

                            // Appending "" turns both a null result (no matching row) and DBNull
                            // into an empty string, so either one counts as a failed login.
                            if (!string.IsNullOrEmpty((result + "")))
                            {
                                IsLogin = true;
                                // The cast relies on the Oid column coming back as a Guid, as
                                // Access GUID and SQL Server uniqueidentifier columns do.
                                LoginId = (Guid)result;
                            }
                            else
                            {
                                IsLogin = false;
                            }
                        }
                        break;
                    case DBType.MSSQL:
                        using (SqlConnection connection = new SqlConnection(connectionString))
                        {
                            connection.Open();
                            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                            cmd.Connection = connection;
                            cmd.CommandText = select_YuangongTxt;

                            SqlParameter mssqlParameter;

                            mssqlParameter = new SqlParameter("@login", SqlDbType.VarChar); mssqlParameter.Value = login; cmd.Parameters.Add(mssqlParameter);
                            mssqlParameter = new SqlParameter("@password", SqlDbType.VarChar); mssqlParameter.Value = SecurityHelper.Encrypt3DES(password); cmd.Parameters.Add(mssqlParameter);
                            object result = cmd.ExecuteScalar();
                            connection.Close();

                            if (!string.IsNullOrEmpty((result + "")))
                            {
                                IsLogin = true;
                                LoginId = (Guid)result;
                            }
                            else
                            {
                                IsLogin = false;
                            }
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads every leave type that is not soft-deleted into an in-memory table. Qingjia looks
        /// up the Gongshibi ratio for the chosen type in it.
        /// </summary>
        public static DataTable GetQingjiaLeixing()
        {
            DataTable dataTable = new DataTable("tbl_QingjiaLeixing");
            dataTable.Columns.Add("Oid", typeof(Guid));
            dataTable.Columns.Add("Mingcheng", typeof(string));
            dataTable.Columns.Add("Gongshibi", typeof(decimal));
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["KeyId"] };

            string connectionString = GetConnectionString();
            DBType dbType = GetDBType(connectionString);
            string strCommand = "SELECT Oid, Mingcheng, Gongshibi FROM QingjiaLeixing WHERE GCRecord is null";
            switch (dbType)
            {
                case DBType.Access:
                    using (OleDbConnection connection = new OleDbConnection(connectionString))
                    {
                        connection.Open();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;

                        OleDbDataReader OleDbReader = cmd.ExecuteReader();
                        while (OleDbReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)OleDbReader["Oid"];
                            dataRow["Mingcheng"] = OleDbReader["Mingcheng"] + "";
                            // The value goes through its string form and Convert.ToDecimal, which
                            // parses with the current culture. A null Gongshibi becomes "" and
                            // makes the conversion throw.
                            dataRow["Gongshibi"] = Convert.ToDecimal(OleDbReader["Gongshibi"] + "");
                            dataTable.Rows.Add(dataRow);
                        }

                        connection.Close();
                    }
                    break;
                case DBType.MSSQL:
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;

                        SqlDataReader mssqlReader = cmd.ExecuteReader();
                        while (mssqlReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)mssqlReader["Oid"];
                            dataRow["Mingcheng"] = mssqlReader["Mingcheng"] + "";
                            dataRow["Gongshibi"] = Convert.ToDecimal(mssqlReader["Gongshibi"] + "");
                            dataTable.Rows.Add(dataRow);
                        }

                        connection.Close();
                    }
                    break;
            }
            return dataTable;
        }

        /// <summary>
        /// Lists leave requests still awaiting approval from employees in the logged-in employee's
        /// department and all its sub-departments. The logged-in employee's own requests are left
        /// out.
        /// </summary>
        public static DataTable GetQingjiaJilu()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Oid", typeof(Guid));
            dataTable.Columns.Add("NO", typeof(string));
            dataTable.Columns.Add("YuangongNO", typeof(string));
            dataTable.Columns.Add("YuangongName", typeof(string));
            dataTable.Columns.Add("Leixing", typeof(string));
            dataTable.Columns.Add("KaishiShijian", typeof(DateTime));
            dataTable.Columns.Add("JieshuShijian", typeof(DateTime));
            dataTable.Columns.Add("Yuanyin", typeof(string));

            // The shared list is reset before each walk, so departments gathered by an earlier
            // call do not carry over.
            BumenChildOids = new List<Guid>();
            // With no matching employee, the department is Guid.Empty, and the walk starts from
            // departments whose Parent is that empty GUID.
            Guid bumenId = GetYuangongBumenId(LoginId);
            //获取部门及子部门Id
            GetBumenChilds(bumenId);
            string bumenChildOids = "";
            // GetBumenChilds always adds the starting department, so after the walk the list holds
            // at least one GUID and the IN list below is not empty.
            if (BumenChildOids != null && BumenChildOids.Count > 0)
            {
                int n = 0;
                foreach (Guid childOid in BumenChildOids)
                {
                    // Each GUID becomes a quoted, brace-wrapped literal: the format '{{{0}}}'
                    // yields a quote, an opening brace, the GUID, a closing brace and a quote.
                    // Entries after the first get a leading comma, giving '{a}','{b}' for the IN
                    // list.
                    bumenChildOids += (n == 0 ? "" : ",") + string.Format("'{{{0}}}'", childOid);
                    n++;
                }
            }


            string connectionString = GetConnectionString();
            DBType dbType = GetDBType(connectionString);
            // Access requires the parentheses around the first join when more than two tables are
            // joined. Shenheren IS NULL keeps only requests nobody has approved yet. LoginId is
            // excluded using the same brace-quoted literal form.
            string strCommand = string.Format(@"SELECT Q.*, Y.NO as YuangongNO, Y.Name as YuangongName, L.Mingcheng as LeixingMingcheng FROM (Qingjia as Q inner join Yuangong as Y on Q.Yuangong = Y.Oid) 
inner join QingjiaLeixing as L on Q.Leixing = L.Oid
WHERE Q.Shenheren IS NULL AND Y.Bumen in ({0}) AND Q.GCRecord is null AND Y.Oid <> '{{{1}}}'", bumenChildOids, LoginId);
            switch (dbType)
            {
                case DBType.Access:
                    using (OleDbConnection connection = new OleDbConnection(connectionString))
                    {
                        connection.Open();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;

                        OleDbDataReader OleDbReader = cmd.ExecuteReader();
                        while (OleDbReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)OleDbReader["Oid"];
                            dataRow["NO"] = OleDbReader["NO"] + "";
                            dataRow["YuangongNO"] = OleDbReader["YuangongNO"] + "";
                            dataRow["YuangongName"] = OleDbReader["YuangongName"] + "";
                            dataRow["Leixing"] = OleDbReader["LeixingMingcheng"] + "";
                            // Dates are read back through their string form with
                            // Convert.ToDateTime, which uses the current culture in both
                            // directions.
                            dataRow["KaishiShijian"] = Convert.ToDateTime(OleDbReader["KaishiShijian"] + "");
                            dataRow["JieshuShijian"] = Convert.ToDateTime(OleDbReader["JieshuShijian"] + "");
                            dataRow["Yuanyin"] = OleDbReader["Yuanyin"] + "";
                            dataTable.Rows.Add(dataRow);
                        }

                        connection.Close();
                    }
                    break;
                case DBType.MSSQL:
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;

                        SqlDataReader mssqlReader = cmd.ExecuteReader();
                        while (mssqlReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)mssqlReader["Oid"];
                            dataRow["NO"] = mssqlReader["NO"] + "";
                            dataRow["YuangongNO"] = mssqlReader["YuangongNO"] + "";
                            dataRow["YuangongName"] = mssqlReader["YuangongName"] + "";
                            dataRow["Leixing"] = mssqlReader["LeixingMingcheng"] + "";
                            dataRow["KaishiShijian"] = Convert.ToDateTime(mssqlReader["KaishiShijian"] + "");
                            dataRow["JieshuShijian"] = Convert.ToDateTime(mssqlReader["JieshuShijian"] + "");
                            dataRow["Yuanyin"] = mssqlReader["Yuanyin"] + "";
                            dataTable.Rows.Add(dataRow);
                        }

                        connection.Close();
                    }
                    break;
            }
            return dataTable;
        }

        /// <summary>
        /// Marks one leave record as approved by the logged-in employee, so Login must have set
        /// LoginId first. The update is not limited to unapproved rows, so a second call overwrites
        /// the approver and the date.
        /// </summary>
        public static void ShenheQingjia(Guid oid)
        {
            //审核请假记录
            string connectionString = GetConnectionString();
            DBType dbType = GetDBType(connectionString);
            string strCommand = @"UPDATE Qingjia SET Shenheren = @Yuangong , ShenheRiqi = @ShenheRiqi WHERE Oid = @Oid";
            switch (dbType)
            {
                case DBType.Access:
                    using (OleDbConnection connection = new OleDbConnection(connectionString))
                    {
                        connection.Open();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;

                        OleDbParameter oledbParameter;
                        // The parameter order follows SET Shenheren, then ShenheRiqi, then WHERE
                        // Oid, as positional OleDb binding requires. The approval date is the
                        // database server's time.
                        oledbParameter = new OleDbParameter("@Yuangong", OleDbType.Guid); oledbParameter.Value = LoginId; cmd.Parameters.Add(oledbParameter);
                        oledbParameter = new OleDbParameter("@ShenheRiqi", OleDbType.Date); oledbParameter.Value = GetServerDateTime(); cmd.Parameters.Add(oledbParameter);
                        oledbParameter = new OleDbParameter("@Oid", OleDbType.Guid); oledbParameter.Value = oid; cmd.Parameters.Add(oledbParameter);
                        // The affected row count is ignored, so an unknown oid changes nothing and
                        // raises no error.
                        cmd.ExecuteNonQuery();

                        connection.Close();
                    }
                    break;
                case DBType.MSSQL:
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;

                        SqlParameter mssqlParameter;
                        mssqlParameter = new SqlParameter("@Yuangong", SqlDbType.UniqueIdentifier); mssqlParameter.Value = LoginId; cmd.Parameters.Add(mssqlParameter);
                        mssqlParameter = new SqlParameter("@ShenheRiqi", SqlDbType.DateTime); mssqlParameter.Value = GetServerDateTime(); cmd.Parameters.Add(mssqlParameter);
                        mssqlParameter = new SqlParameter("@Oid", SqlDbType.UniqueIdentifier); mssqlParameter.Value = oid; cmd.Parameters.Add(mssqlParameter);
                        cmd.ExecuteNonQuery();

                        connection.Close();
                    }
                    break;
            }
        }

        /// <summary>
        /// A depth-first walk that appends bumenId and every descendant department to
        /// BumenChildOids, running one query per department. The caller must have created or reset
        /// the list first.
        /// </summary>
        public static void GetBumenChilds(Guid bumenId)
        {
            if (!BumenChildOids.Contains(bumenId))
            {
                // Only the root of the walk is actually added here. Each child has already been
                // added by the loop below before its recursive call, so this check skips the
                // duplicate.
                BumenChildOids.Add(bumenId);
            }
            DataTable dataTable = GetBumenByParent(bumenId);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Each child is added before the walk recurses into it. For root A with
                    // children B and C, where B has child D, the list order is A, B, D, C.
                    BumenChildOids.Add((Guid)dataTable.Rows[i]["Oid"]);
                    GetBumenChilds((Guid)dataTable.Rows[i]["Oid"]);
                }
            }
        }

        /// <summary>
        /// Returns the departments that are not soft-deleted and whose Parent equals parentId. A
        /// null Parent would be stored as Guid.Empty in the typed table.
        /// </summary>
        public static DataTable GetBumenByParent(Guid parentId)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Oid", typeof(Guid));
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("ParentOid", typeof(Guid));

            string connectionString = GetConnectionString();
            DBType dbType = GetDBType(connectionString);
            string strCommand = @"SELECT * FROM Bumen WHERE Parent = @Oid AND GCRecord is null";
            switch (dbType)
            {
                case DBType.Access:
                    using (OleDbConnection connection = new OleDbConnection(connectionString))
                    {
                        connection.Open();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;
                        OleDbParameter oledbParameter;
                        oledbParameter = new OleDbParameter("@Oid", OleDbType.Guid); oledbParameter.Value = parentId; cmd.Parameters.Add(oledbParameter);
                        
                        OleDbDataReader OleDbReader = cmd.ExecuteReader();
                        while (OleDbReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)OleDbReader["Oid"];
                            dataRow["Name"] = OleDbReader["Name"] + "";
                            dataRow["ParentOid"] = string.IsNullOrEmpty((OleDbReader["Parent"] + "")) ? Guid.Empty : (Guid)OleDbReader["Parent"];
                            dataTable.Rows.Add(dataRow);
                        }

                        connection.Close();
                    }
                    break;
                case DBType.MSSQL:
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;
                        SqlParameter mssqlParameter;
                        mssqlParameter = new SqlParameter("@Oid", OleDbType.Guid); mssqlParameter.Value = parentId; cmd.Parameters.Add(mssqlParameter);

                        SqlDataReader mssqlReader = cmd.ExecuteReader();
                        while (mssqlReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)mssqlReader["Oid"];
                            dataRow["Name"] = mssqlReader["Name"] + "";
                            dataRow["ParentOid"] = string.IsNullOrEmpty((mssqlReader["Parent"] + "")) ? Guid.Empty : (Guid)mssqlReader["Parent"];
                            dataTable.Rows.Add(dataRow);
                        }
                        connection.Close();
                    }
                    break;
            }
            return dataTable;
        }

        /// <summary>
        /// Returns Guid.Empty when the employee is missing, soft-deleted or has no department,
        /// because GetYuangongById maps a null Bumen to Guid.Empty.
        /// </summary>
        public static Guid GetYuangongBumenId(Guid yuangongOid)
        {
            Guid bumenId = Guid.Empty;
            DataTable dataTable = GetYuangongById(yuangongOid);
            if (!(dataTable == null || dataTable.Rows.Count <= 0))
            {
                bumenId = (Guid)dataTable.Rows[0]["Bumen"];
            }
            return bumenId;
        }

        /// <summary>
        /// Returns false when the employee is not found or the QingjiaShenheQuan column is null.
        /// </summary>
        public static bool HasQingjiaShenheQuan(Guid yuangongOid)
        {
            bool hasShenheQuan = false;
            DataTable dataTable = GetYuangongById(yuangongOid);
            if (!(dataTable == null || dataTable.Rows.Count <= 0))
            {
                hasShenheQuan = (bool)dataTable.Rows[0]["QingjiaShenheQuan"];
            }
            return hasShenheQuan;
        }

        /// <summary>
        /// Builds a typed table for one employee. A null Bumen becomes Guid.Empty and a null
        /// QingjiaShenheQuan becomes false, so the two callers above can cast the first row without
        /// null checks.
        /// </summary>
        public static DataTable GetYuangongById(Guid yuangongOid)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Oid", typeof(Guid));
            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("NO", typeof(string));
            dataTable.Columns.Add("Bumen", typeof(Guid));
            dataTable.Columns.Add("QingjiaShenheQuan", typeof(bool));

            string connectionString = GetConnectionString();
            DBType dbType = GetDBType(connectionString);
            string strCommand = @"SELECT * FROM Yuangong WHERE Oid = @Oid AND GCRecord is null";
            switch (dbType)
            {
                case DBType.Access:
                    using (OleDbConnection connection = new OleDbConnection(connectionString))
                    {
                        connection.Open();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;
                        OleDbParameter oledbParameter;
                        oledbParameter = new OleDbParameter("@Oid", OleDbType.Guid); oledbParameter.Value = yuangongOid; cmd.Parameters.Add(oledbParameter);

                        OleDbDataReader OleDbReader = cmd.ExecuteReader();
                        while (OleDbReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)OleDbReader["Oid"];
                            dataRow["Name"] = OleDbReader["Name"] + "";
                            dataRow["NO"] = OleDbReader["NO"] + "";
                            dataRow["Bumen"] = string.IsNullOrEmpty((OleDbReader["Bumen"] + "")) ? Guid.Empty : (Guid)OleDbReader["Bumen"];
                            // The flag goes through its string form: a boolean becomes "True" or
                            // "False", which Convert.ToBoolean parses back.
                            dataRow["QingjiaShenheQuan"] = string.IsNullOrEmpty((OleDbReader["QingjiaShenheQuan"] + "")) ? false : Convert.ToBoolean(OleDbReader["QingjiaShenheQuan"] + "");
                            dataTable.Rows.Add(dataRow);
                        }

                        connection.Close();
                    }
                    break;
                case DBType.MSSQL:
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        connection.Open();
                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.Connection = connection;
                        cmd.CommandText = strCommand;
                        SqlParameter mssqlParameter;
                        mssqlParameter = new SqlParameter("@Oid", OleDbType.Guid); mssqlParameter.Value = yuangongOid; cmd.Parameters.Add(mssqlParameter);

                        SqlDataReader mssqlReader = cmd.ExecuteReader();
                        while (mssqlReader.Read())
                        {
                            DataRow dataRow = null;
                            dataRow = dataTable.NewRow();
                            dataRow["Oid"] = (Guid)mssqlReader["Oid"];
                            dataRow["Name"] = mssqlReader["Name"] + "";
                            dataRow["NO"] = mssqlReader["NO"] + "";
                            dataRow["Bumen"] = string.IsNullOrEmpty((mssqlReader["Bumen"] + "")) ? Guid.Empty : (Guid)mssqlReader["Bumen"];
                            dataRow["QingjiaShenheQuan"] = string.IsNullOrEmpty((mssqlReader["QingjiaShenheQuan"] + "")) ? false : Convert.ToBoolean(mssqlReader["QingjiaShenheQuan"] + "");
                            dataTable.Rows.Add(dataRow);
                        }
                        connection.Close();
                    }
                    break;
            }
            return dataTable;
        }

        /// <summary>
        /// 获取下一个请假单号
        /// </summary>
        public static string GetQingjiaNO()
        {
            // Numbers have the form QJ, then the date as yyyyMMdd, then four sequence digits. The
            // date comes from this machine's clock, not from GetServerDateTime.
            string head = "QJ";
            string resultStr = "";
            //类型+yyyyMMdd+0001
            string currDate = DateTime.Now.ToString("yyyyMMdd");//当前日期
            // The LIKE pattern is built only from the fixed prefix and the date digits, so it
            // matches every number issued today.
            string likeStr = head + currDate + "%";//当前查询关键字
            string strNO = "";
            try
            {
                string connectionString = GetConnectionString();
                DBType dbType = GetDBType(connectionString);
                string strCommand = @"
SELECT Max([NO]) FROM Qingjia WHERE [NO] LIKE '" + likeStr + "'";
                switch (dbType)
                {
                    case DBType.Access:
                        using (OleDbConnection connection = new OleDbConnection(connectionString))
                        {
                            connection.Open();
                            OleDbCommand cmd = new OleDbCommand();
                            cmd.Connection = connection;
                            cmd.CommandText = strCommand;
                            // With no match, Max returns a null, which becomes "" after appending
                            // "". Taking Max over text works because all of today's numbers share
                            // the same prefix and length, so text order and numeric order agree.
                            strNO = cmd.ExecuteScalar() + "";
                            connection.Close();
                        }
                        break;
                    case DBType.MSSQL:
                        using (SqlConnection connection = new SqlConnection(connectionString))
                        {
                            connection.Open();
                            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                            cmd.Connection = connection;
                            cmd.CommandText = strCommand;
                            strNO = cmd.ExecuteScalar() + "";
                            connection.Close();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The first request of the day gets sequence 0001.
            if (strNO == "" || strNO == "0")
            {
                resultStr = currDate + "0001";
            }
            else
            {
                // Example: if today's largest number ends in 0007, stripping QJ leaves a
                // twelve-digit number, adding 1 makes it end in 0008, and QJ is put back in front
                // on return.
                resultStr = (Convert.ToInt64(strNO.Replace(head, "")) + 1).ToString();
            }

            return head + resultStr;
        }

        public static string GetConnectionString()
        {
            // Reads the entry named ConnectionString from the application configuration. If that
            // entry is missing, the indexer returns null and this line throws a
            // NullReferenceException.
            return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
        }

        /// <summary>
        /// 获取数据库类型
        /// </summary>
        /// <param name="conStr"></param>
        public static DBType GetDBType(string conStr)
        {
            // A case-insensitive substring test. Only a string that names the Jet OLE DB provider
            // selects Access; anything else, including null, is treated as SQL Server.
            if ((conStr ?? "").ToLower().Contains("provider=microsoft.jet.oledb"))
            {
                return DBType.Access;
            }
            else
            {
                return DBType.MSSQL;
            }
        }

        /// <summary>
        /// 数据库服务器时间
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            // The Access branch returns this local machine time unchanged.
            DateTime dt = DateTime.Now;
            string connectionString = GetConnectionString();
            DBType dbType = GetDBType(connectionString);
            switch (dbType)
            {
                case DBType.Access:
                    break;
                case DBType.MSSQL:
                    try
                    {
                        using (SqlConnection con = new SqlConnection(connectionString))
                        {
                            con.Open();
                            SqlCommand cmd = new SqlCommand("SELECT getdate()", con);
                            // getdate() is read back through its string form. If TryParse fails,
                            // it sets dt to DateTime.MinValue rather than keeping the local time.
                            DateTime.TryParse((cmd.ExecuteScalar() + ""), out dt);
                            cmd.ExecuteScalar();
                            con.Close();
                        }
                    }
                    catch
                    {
                        // This machine's time, as on Access: the minimum date can't go back 7 days.
                        dt = DateTime.Now;
                    }
                    break;
            }

            return dt;
        }

        /// <summary>
        /// Returns the Base64 MD5 hash of the UTF-8 bytes of password. The 16 hash bytes always
        /// encode to 24 characters ending in "==". A null password throws from GetBytes.
        /// </summary>
        public static string Encrypt(string password)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] pwdBytes = Encoding.UTF8.GetBytes(password);
            byte[] hashBytes = md5.ComputeHash(pwdBytes);
            return Convert.ToBase64String(hashBytes);
        }

        public static string GetMacAddress()
        {
            ManagementClass mc;
            string mac = "";
            // A WMI query over network adapter configurations. The first adapter that reports
            // IPEnabled as True supplies the address, in the colon-separated form WMI returns.
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (mo["IPEnabled"].ToString() == "True")
                {
                    mac = mo["MacAddress"].ToString();
                    break;
                }
            }
            // Stays empty when no adapter is IP-enabled. Qianka then stores that empty string.
            return mac;
        }

        public static string GetComputerName()
        {
            return Dns.GetHostName();
        }

        public static string GetIpAddress()
        {
            // Resolves the local host name and takes the first IPv4 address in the list; IPv6
            // entries are skipped.
            IPHostEntry ipe = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress[] ipArray = ipe.AddressList;
            // This fixed text is returned when the host has no IPv4 address, and Qianka then
            // stores it in the IP column.
            string ip = "获取IP错误";
            foreach (IPAddress a in ipArray)
            {
                if (a.AddressFamily == AddressFamily.InterNetwork)
                {
                    ip = a + "";
                    break;
                }
            }
            return ip;
        }

        private static string select_YuangongTxt = "SELECT Oid FROM Yuangong WHERE KaoqinZhanghao = @login AND KaoqinMima = @password";

        /// <summary>
        /// Written only by Login, and read as the login result by Qianka, GetQiankaHistory and
        /// Qingjia.
        /// </summary>
        public static bool IsLogin = false;//员工登录状态
        /// <summary>
        /// Stays Guid.Empty until a successful Login. It is used as the employee id in inserts, the
        /// history filter, approvals and the pending-leave list.
        /// </summary>
        public static Guid LoginId = Guid.Empty;//员工登录账号ID
        /// <summary>
        /// Message shown by GetQiankaHistory and Qingjia when login fails.
        /// </summary>
        public static string LoginFaildText = "账号或密码错误，请检查账号和密码是否正确输入！";
        /// <summary>
        /// Caption for the message boxes shown on a failed login.
        /// </summary>
        public static string APPLICATION_CAPTION = "俊才人力资源管理系统";
        /// <summary>
        /// Working list for GetBumenChilds. GetQingjiaJilu resets it before each walk and then
        /// reads the result.
        /// </summary>
        public static List<Guid> BumenChildOids = new List<Guid>();
    }
}
