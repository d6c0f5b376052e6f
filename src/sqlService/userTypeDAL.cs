/*
 * Maps rows of the userType table (Id, TypeName) to and from Model.userType objects with
 * parameterized SQL, implementing IuserType. Each method builds its command text, fills
 * SqlParameter values and hands them to sqlHelper on sqlHelper.conn. Write methods pass back the
 * integer from ExecuteNonQuery unchanged. The two read methods share sql_select and dispose their
 * reader through using blocks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DBUtility;
using IService;
using System.Data;
using System.Data.SqlClient;
namespace sqlService
{
    public class userTypeDAL:IuserType
    {
        /// <summary>
        /// The trailing space lets callers append "where ..." directly, and the column order
        /// matters because both readers fetch Id with GetInt32(0).
        /// </summary>
        private const string sql_select = "select Id,TypeName from userType ";

        #region IuserType 成员

        public int insert(Model.userType o)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into userType(TypeName)values(");
            strSql.Append("@TypeName");
            strSql.Append(")");
            SqlParameter[] sqlParams = new SqlParameter[]{
			new SqlParameter("@TypeName",SqlDbType.VarChar)};
            // TypeName is the only value inserted, so o.Id is ignored here.
            sqlParams[0].Value = o.TypeName;
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), sqlParams);
        }

        public int del(Int32 Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from userType where Id=@Id");
            SqlParameter[] sqlParams = new SqlParameter[]{
			new SqlParameter("@Id",SqlDbType.Int)};
            sqlParams[0].Value = Id;
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), sqlParams);
        }

        public int update(Model.userType o)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update userType set ");
            strSql.Append("TypeName=@TypeName");
            strSql.Append(" where Id=@Id");
            SqlParameter[] sqlParams = new SqlParameter[]{
			new SqlParameter("@TypeName",SqlDbType.VarChar),
			new SqlParameter("@Id",SqlDbType.Int)};
            // Values are set by array index, so index 0 must stay @TypeName and index 1 @Id to
            // match the constructor order above.
            sqlParams[1].Value = o.Id;
            sqlParams[0].Value = o.TypeName;
            return sqlHelper.ExecuteNonQuery(sqlHelper.conn, CommandType.Text, strSql.ToString(), sqlParams);
        }

        public Model.userType getById(int Id)
        {
            // When no row matches, this default-constructed object is returned instead of null, so
            // callers cannot test for null to detect a missing Id.
            Model.userType model = new Model.userType();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql_select);
            strSql.Append("where Id=@Id");
            SqlParameter[] sqlParams = new SqlParameter[]{
			new SqlParameter("@Id",SqlDbType.Int)};
            sqlParams[0].Value = Id;
            using (SqlDataReader dr = DBUtility.sqlHelper.ExecuteReader(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), sqlParams))
            {
                // Only the first row is read, since Id is assumed to identify a single row.
                if (dr.Read())
                {
                    model = new Model.userType(dr.GetInt32(0), dr["TypeName"].ToString());
                }
            }
            return model;
        }

        public IList<Model.userType> getAll()
        {
            IList<Model.userType> list = new List<Model.userType>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql_select);
            // Sorting by Id descending lists the highest Ids first.
            strSql.Append(" order by Id desc");
            // No filter is applied, so an empty parameter array is passed, and an empty table
            // yields an empty list.
            using (SqlDataReader dr = DBUtility.sqlHelper.ExecuteReader(DBUtility.sqlHelper.conn, CommandType.Text, strSql.ToString(), new SqlParameter[0]))
            {
                while (dr.Read())
                {
                    list.Add(new Model.userType(dr.GetInt32(0), dr["TypeName"].ToString()));
                }
            }
            return list;
        }

        #endregion
    }
}
