/*
 * Maps rows of the articleCategory table to articleCategory objects behind the IarticleCategory
 * interface, offering insert, delete, update and three reads. Each statement is text plus named
 * SqlParameters, run through DBUtility.sqlHelper on its shared conn, so caller values travel only
 * as parameter values. The read methods all start from sql_select and rebuild objects from the
 * same seven columns, reading Id by position and the rest by name. Single-row lookups that find
 * nothing return a default-constructed object rather than null.
 */
namespace sqlService {
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using Model;
    using DBUtility;
    using IService;
    
    
    public class articleCategoryDAL : IarticleCategory {
        
        /// <summary>
        /// Column order matters: the readers take Id with GetInt32(0), so Id must stay first. The
        /// trailing space lets getById append "where" with no leading space of its own.
        /// </summary>
        private const string sql_select = "select Id,categoryTitle,categoryName,categoryEname,BZ,categoryKeyowrds,categoryDesption from articleCategory ";
        
        /// <summary>
        /// Id is left out of the column list, so its value comes from the database, not from o.Id.
        /// The result is whatever sqlHelper.ExecuteNonQuery reports for the statement.
        /// </summary>
        public int Insert(articleCategory o) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into articleCategory(categoryTitle,categoryName,categoryEname,BZ,categoryKeyowrds,categoryDesption)");
            strSql.Append("values (@categoryTitle,@categoryName,@categoryEname,@BZ,@categoryKeyowrds,@categoryDesption)");
            // VarChar parameters are declared without a size, so the size follows each assigned
            // value.
            SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@categoryTitle", SqlDbType.VarChar),
                    new SqlParameter("@categoryName", SqlDbType.VarChar),
                    new SqlParameter("@categoryEname", SqlDbType.VarChar),
                    new SqlParameter("@BZ", SqlDbType.VarChar),
                    new SqlParameter("@categoryKeyowrds", SqlDbType.VarChar),
                    new SqlParameter("@categoryDesption", SqlDbType.VarChar)};
            parameters[0].Value = o.categoryTitle;
            parameters[1].Value = o.categoryName;
            parameters[2].Value = o.categoryEname;
            parameters[3].Value = o.BZ;
            parameters[4].Value = o.categoryKeyowrds;
            parameters[5].Value = o.categoryDesption;
            return DBUtility.sqlHelper.ExecuteNonQuery(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// Returns the ExecuteNonQuery result; a missing Id simply deletes nothing.
        /// </summary>
        public int del(int Id) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from articleCategory where Id=@Id");
            SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@Id", SqlDbType.Int)};
            parameters[0].Value = Id;
            return DBUtility.sqlHelper.ExecuteNonQuery(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// Every text column is overwritten from o, so a caller must pass a fully loaded object or
        /// the fields it left empty replace the stored values.
        /// </summary>
        public int update(articleCategory o) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update articleCategory set ");
            strSql.Append("categoryTitle=@categoryTitle,");
            strSql.Append("categoryName=@categoryName,");
            strSql.Append("categoryEname=@categoryEname,");
            strSql.Append("BZ=@BZ,");
            strSql.Append("categoryKeyowrds=@categoryKeyowrds,");
            strSql.Append("categoryDesption=@categoryDesption");
            strSql.Append(" where Id=@Id");
            SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@categoryTitle", SqlDbType.VarChar),
                    new SqlParameter("@categoryName", SqlDbType.VarChar),
                    new SqlParameter("@categoryEname", SqlDbType.VarChar),
                    new SqlParameter("@BZ", SqlDbType.VarChar),
                    new SqlParameter("@categoryKeyowrds", SqlDbType.VarChar),
                    new SqlParameter("@categoryDesption", SqlDbType.VarChar),
                    new SqlParameter("@Id", SqlDbType.Int)};
            // Parameters bind by name, so setting @Id (index 6) before the others does not change
            // the statement.
            parameters[6].Value = o.Id;
            parameters[0].Value = o.categoryTitle;
            parameters[1].Value = o.categoryName;
            parameters[2].Value = o.categoryEname;
            parameters[3].Value = o.BZ;
            parameters[4].Value = o.categoryKeyowrds;
            parameters[5].Value = o.categoryDesption;
            return DBUtility.sqlHelper.ExecuteNonQuery(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// When no row has this Id, the empty articleCategory created at the top is returned, so
        /// callers cannot test for null to detect a miss.
        /// </summary>
        public articleCategory getById(int Id) {
            articleCategory o = new articleCategory();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql_select);
            strSql.Append("where Id=@Id");
            SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@Id", SqlDbType.Int)};
            parameters[0].Value = Id;
            SqlDataReader reader = DBUtility.sqlHelper.ExecuteReader(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            try {
                if (reader.Read()) {
                    // ToString on a database NULL yields an empty string, so NULL text columns
                    // arrive as "". GetInt32 throws if Id is NULL or not an int.
                    o = new articleCategory(reader.GetInt32(0), reader["categoryTitle"].ToString(), reader["categoryName"].ToString(), reader["categoryEname"].ToString(), reader["BZ"].ToString(), reader["categoryKeyowrds"].ToString(), reader["categoryDesption"].ToString());
                }
            }
            finally {
                // Disposing in finally releases the reader even when building the object throws.
                if (reader != null) {
                    reader.Dispose();
                }
            }
            return o;
        }
        
        /// <summary>
        /// Despite the parameter name, the match is on categoryEname, not categoryName.
        /// </summary>
        public articleCategory getByName(string sName) {
            articleCategory o = new articleCategory();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql_select);
            strSql.Append(" where categoryEname=@categoryEname ");
            SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@categoryEname", SqlDbType.VarChar)};
            // A null sName is sent as an empty string, so the query then matches only rows whose
            // categoryEname is empty.
            parameters[0].Value = sName ?? string.Empty;
            SqlDataReader reader = DBUtility.sqlHelper.ExecuteReader(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), parameters);
            try {
                // If several rows share the same categoryEname, only the first one read is
                // returned.
                if (reader.Read()) {
                    o = new articleCategory(reader.GetInt32(0), reader["categoryTitle"].ToString(), reader["categoryName"].ToString(), reader["categoryEname"].ToString(), reader["BZ"].ToString(), reader["categoryKeyowrds"].ToString(), reader["categoryDesption"].ToString());
                }
            }
            finally {
                if (reader != null) {
                    reader.Dispose();
                }
            }
            return o;
        }
        
        /// <summary>
        /// Rows come back by descending Id, so the highest Id is first; an empty table gives an
        /// empty list, not null.
        /// </summary>
        public IList<articleCategory> getAll() {
            IList<articleCategory> list = new List<articleCategory>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql_select);
            strSql.Append(" order by Id desc");
            SqlDataReader reader = DBUtility.sqlHelper.ExecuteReader(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), new SqlParameter[0]);
            try {
                while (reader.Read()) {
                    list.Add(new articleCategory(reader.GetInt32(0), reader["categoryTitle"].ToString(), reader["categoryName"].ToString(), reader["categoryEname"].ToString(), reader["BZ"].ToString(), reader["categoryKeyowrds"].ToString(), reader["categoryDesption"].ToString()));
                }
                // The list is fully filled before the return, so disposing the reader in finally
                // does not affect what the caller receives.
                return list;
            }
            finally {
                if (reader != null) {
                    reader.Dispose();
                }
            }
        }
    }
}
