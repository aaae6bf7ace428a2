using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace DataBaseHelper
{
    /// <summary>
    /// 该类是数据库操作帮助类。
    /// 包含2个链接式数据库查询语句。
    /// 包含2个非链接式数据库查询语句。
    /// 包含1个非查询数据库操作语句。
    /// </summary>
    public class Class_SqlDataBaseHelperService
    {
        private SqlConnection conn = null;//数据库链接类
        public Class_SqlDataBaseHelperService()
        {
            conn = GetConn();
            // Opened here so that a wrong setting or server fails at once, then closed: each query
            // opens it again and closes it, so an idle object holds no pooled connection. Fill opens
            // and closes a closed connection itself.
            conn.Open();
            conn.Close();
        }

        /// <summary>
        /// 获取数据库链接
        /// </summary>
        private SqlConnection GetConn()
        {
            // Throws if no "DBConnStr" entry is configured.
            string connstr = ConfigurationManager.ConnectionStrings["DBConnStr"].ToString();
            return new SqlConnection(connstr);
        }

        /// <summary>
        /// 链接式单表查询
        /// </summary>
        public int LinkSingleSqlQuery(string sql)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            // The query must return a non-null int in the first column of the first row; no rows,
            // NULL or another numeric type such as bigint makes the cast throw.
            conn.Open();
            try
            {
                return (int)cmd.ExecuteScalar();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 链接式多表查询
        /// </summary>
        public SqlDataReader LinkMultiSqlQuery(string sql)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            // The reader holds the shared connection, so close it before running any other method
            // on this object; closing it closes the connection.
            conn.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 链接式的非查询
        /// </summary>
        public int LinkSqlNonQuery(string sql)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            conn.Open();
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 非链接式的多表查询
        /// </summary>
        public DataSet UnlinkMultiTableQuery(string sql)
        {
            DataSet ds = new DataSet();
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            adapter.Fill(ds);
            return ds;
        }

        /// <summary>
        /// 非链接式的单表查询
        /// </summary>
        public DataTable UnlinkSingleTableQuery(string sql)
        {
            DataSet ds = new DataSet();
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            adapter.Fill(ds);
            // Throws if the query produces no result set; extra result sets are ignored.
            DataTable dt = ds.Tables[0];
            return dt;
        }
    }
}
