using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Bulletin, keyed by BU_Code.
    /// </summary>
    public class Bulletin {
        public Bulletin() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("BU_Code", "TB_Bulletin");
        }

        public bool Exists(int BU_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Bulletin");
            strSql.Append(" where BU_Code=@BU_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@BU_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BU_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// BU_Code is generated and returned by the trailing select. A null result becomes 0.
        /// BU_Content has no declared size, so its length follows the value.
        /// </summary>
        public int Add(Ixtalix.Model.Bulletin model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Bulletin(");
            strSql.Append("BU_Title,BU_Content,BU_StartDate,BU_EndDate,BU_Maker,BU_MakeDate)");
            strSql.Append(" values (");
            strSql.Append("@BU_Title,@BU_Content,@BU_StartDate,@BU_EndDate,@BU_Maker,@BU_MakeDate)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@BU_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@BU_Content", SqlDbType.NVarChar),
					new SqlParameter("@BU_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BU_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BU_Maker", SqlDbType.Int,4),
					new SqlParameter("@BU_MakeDate", SqlDbType.DateTime)};
            parameters[0].Value = model.BU_Title;
            parameters[1].Value = model.BU_Content;
            parameters[2].Value = model.BU_StartDate;
            parameters[3].Value = model.BU_EndDate;
            parameters[4].Value = model.BU_Maker;
            parameters[5].Value = model.BU_MakeDate;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// All columns are overwritten from the model. Returns false when BU_Code matches no row.
        /// </summary>
        public bool Update(Ixtalix.Model.Bulletin model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Bulletin set ");
            strSql.Append("BU_Title=@BU_Title,");
            strSql.Append("BU_Content=@BU_Content,");
            strSql.Append("BU_StartDate=@BU_StartDate,");
            strSql.Append("BU_EndDate=@BU_EndDate,");
            strSql.Append("BU_Maker=@BU_Maker,");
            strSql.Append("BU_MakeDate=@BU_MakeDate");
            strSql.Append(" where BU_Code=@BU_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BU_Title", SqlDbType.NVarChar,100),
					new SqlParameter("@BU_Content", SqlDbType.NVarChar),
					new SqlParameter("@BU_StartDate", SqlDbType.DateTime),
					new SqlParameter("@BU_EndDate", SqlDbType.DateTime),
					new SqlParameter("@BU_Maker", SqlDbType.Int,4),
					new SqlParameter("@BU_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@BU_Code", SqlDbType.Int,4)};
            parameters[0].Value = model.BU_Title;
            parameters[1].Value = model.BU_Content;
            parameters[2].Value = model.BU_StartDate;
            parameters[3].Value = model.BU_EndDate;
            parameters[4].Value = model.BU_Maker;
            parameters[5].Value = model.BU_MakeDate;
            parameters[6].Value = model.BU_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool Delete(int BU_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Bulletin ");
            strSql.Append(" where BU_Code=@BU_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BU_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BU_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        public bool DeleteList(string BU_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Bulletin ");
            // The list goes inside in(...) as written, so it must be comma-separated codes.
            strSql.Append(" where BU_Code in (" + BU_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        public Ixtalix.Model.Bulletin GetModel(int BU_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 BU_Code,BU_Title,BU_Content,BU_StartDate,BU_EndDate,BU_Maker,BU_MakeDate from TB_Bulletin ");
            strSql.Append(" where BU_Code=@BU_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@BU_Code", SqlDbType.Int,4)			};
            parameters[0].Value = BU_Code;

            Ixtalix.Model.Bulletin model = new Ixtalix.Model.Bulletin();
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        public Ixtalix.Model.Bulletin DataRowToModel(DataRow row) {
            Ixtalix.Model.Bulletin model = new Ixtalix.Model.Bulletin();
            if (row != null) {
                if (row["BU_Code"] != null && row["BU_Code"].ToString() != "") {
                    model.BU_Code = int.Parse(row["BU_Code"].ToString());
                }
                if (row["BU_Title"] != null) {
                    model.BU_Title = row["BU_Title"].ToString();
                }
                if (row["BU_Content"] != null) {
                    model.BU_Content = row["BU_Content"].ToString();
                }
                // DateTime.Parse reads text that ToString produced in the same current culture. A
                // NULL date keeps the model default.
                if (row["BU_StartDate"] != null && row["BU_StartDate"].ToString() != "") {
                    model.BU_StartDate = DateTime.Parse(row["BU_StartDate"].ToString());
                }
                if (row["BU_EndDate"] != null && row["BU_EndDate"].ToString() != "") {
                    model.BU_EndDate = DateTime.Parse(row["BU_EndDate"].ToString());
                }
                if (row["BU_Maker"] != null && row["BU_Maker"].ToString() != "") {
                    model.BU_Maker = int.Parse(row["BU_Maker"].ToString());
                }
                if (row["BU_MakeDate"] != null && row["BU_MakeDate"].ToString() != "") {
                    model.BU_MakeDate = DateTime.Parse(row["BU_MakeDate"].ToString());
                }
            }
            return model;
        }

        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select BU_Code,BU_Title,BU_Content,BU_StartDate,BU_EndDate,BU_Maker,BU_MakeDate ");
            strSql.Append(" FROM TB_Bulletin ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" BU_Code,BU_Title,BU_Content,BU_StartDate,BU_EndDate,BU_Maker,BU_MakeDate ");
            strSql.Append(" FROM TB_Bulletin ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Bulletin ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            object obj = DbHelperSQL.GetSingle(strSql.ToString());
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BU_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Bulletin T ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            // Both indexes are 1-based and inclusive. For example, 11 and 20 give the second page
            // of ten.
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Paging works as in GetListByPage, with the maker's PS_Name added. The left join keeps
        /// bulletins whose maker has no TB_Person row, leaving PS_Name NULL. orderby is still
        /// prefixed with "T.", so it cannot sort by PS_Name. strWhere may refer to P columns.
        /// </summary>
        public DataSet GetListByPage2(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.BU_Code desc");
            }
            strSql.Append(")AS Row, T.*, P.PS_Name  from TB_Bulletin T left join TB_Person P on T.BU_Maker=P.PS_Code ");
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns four tables in a fixed order, so keep the statements in this order. Table 0:
        /// current unread announcements ('0') plus open TB_Assign ('2') and TB_Tasks ('3') items
        /// for the user. Table 1: hand papers addressed to the user name. Table 2: the user's
        /// calendar entries that span today. Table 3: items due within three days plus upcoming
        /// birthdays.
        /// </summary>
        public DataSet GetIndexContent(string strUserID, string strName) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select flag,id,title from (");
            strSql.Append("select '0' as flag,AN_Code as id,AN_Title as title,AN_StartDate as sortdate from TB_Announcement ");
            // datediff counts calendar-day boundaries, so an announcement stays listed through the
            // whole of its expiry day.
            strSql.Append(" where AN_StartDate<=getdate() and datediff(day,getdate(),AN_ExpDate)>=0 ");
            strSql.Append(" and (AN_IsAllPerson=1 or exists (select 1 from TB_AnnouncementReceiver where AR_Announce=AN_Code and AR_Receiver=@UserID)) ");
            // An announcement drops out of this list once a read record exists for the user.
            strSql.Append(" and not exists (select 1 from TB_AnnouncementReadRec where ARR_Announce=AN_Code and ARR_User=@UserID) ");
            strSql.Append("union all ");
            strSql.Append("select '2' as flag,TK_Code as id,TK_Name as title,TK_StartDate as sortdate from TB_Assign ");
            // The status set (0,1,5) is repeated in four branches, so change all of them together.
            strSql.Append(" where TK_Status in (0,1,5) and exists (select 1 from TB_AssignPerson where TP_Task=TK_Code and TP_Person=@UserID) ");
            strSql.Append("union all ");
            strSql.Append("select '3' as flag,TK_Code as id,TK_Name as title,TK_StartDate as sortdate from TB_Tasks ");
            strSql.Append(" where TK_Status in (0,1,5) and exists (select 1 from TB_TaskPerson where TP_Task=TK_Code and TP_Person=@UserID) ");
            // The flags are text, so '0' < '2' < '3' fixes the group order. Within a group, the
            // latest start date comes first.
            strSql.Append(") A order by flag,sortdate desc;");
            strSql.Append("select M.ID as id,M.Subject as subject from TB_HandPaperMain M inner join TB_HandPaperReceiver R on R.MailID=M.ID ");
            // Wrapping both sides in ';' matches whole entries only. Receiver "ann;bob" becomes
            // ";ann;bob;", which the name "bob" matches but "bo" does not.
            strSql.Append(" where R.FolderID=-1 and ';'+R.Receiver+';' like '%;'+@UserName+';%' ");
            strSql.Append(" order by M.Edittime desc;");
            strSql.Append("select CP_Code as id,CP_Title as title,CP_StartDate from TB_CalendarPerson ");
            strSql.Append(" where CP_Maker=@UserID and datediff(day,CP_StartDate,getdate())>=0 and datediff(day,getdate(),CP_EndDate)>=0 ");
            strSql.Append(" order by CP_StartDate;");
            strSql.Append("select flag,id,title from (");
            // The flags here name different sources than in the first table: '1' is TB_Assign, '2'
            // is TB_Tasks and '3' is birthdays.
            strSql.Append("select '1' as flag,TK_Code as id,TK_Name as title,TK_EndDate as sortdate from TB_Assign ");
            // A range of 0 to 3 keeps items ending today through three days ahead. Overdue items
            // are left out.
            strSql.Append(" where TK_Status in (0,1,5) and datediff(day,getdate(),TK_EndDate) between 0 and 3 ");
            strSql.Append(" and exists (select 1 from TB_AssignPerson where TP_Task=TK_Code and TP_Person=@UserID) ");
            strSql.Append("union all ");
            strSql.Append("select '2' as flag,TK_Code as id,TK_Name as title,TK_EndDate as sortdate from TB_Tasks ");
            strSql.Append(" where TK_Status in (0,1,5) and datediff(day,getdate(),TK_EndDate) between 0 and 3 ");
            strSql.Append(" and exists (select 1 from TB_TaskPerson where TP_Task=TK_Code and TP_Person=@UserID) ");
            strSql.Append("union all ");
            strSql.Append("select '3' as flag,PS_Code as id,PS_Name as title,PS_Birth as sortdate from TB_Person ");
            strSql.Append(" where PS_Code<>@UserID and PS_IsOnJob=1 and PS_Lock=0 and PS_Birth is not null ");
            // The first test uses this year's birthday and the second uses next year's. A birthday
            // early in the new year therefore still shows in the last days of the old one, when
            // this year's date has already passed.
            strSql.Append(" and (datediff(day,getdate(),dateadd(year,datediff(year,PS_Birth,getdate()),PS_Birth)) between 0 and 3 ");
            strSql.Append(" or datediff(day,getdate(),dateadd(year,datediff(year,PS_Birth,getdate())+1,PS_Birth)) between 0 and 3) ");
            strSql.Append(") A order by flag,sortdate");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UserName", SqlDbType.NVarChar,50)};
            // A null id becomes SQL NULL, which satisfies none of the per-user tests. Only
            // AN_IsAllPerson announcements remain, and no birthdays appear, because PS_Code<>NULL
            // is never true.
            parameters[0].Value = (object)strUserID ?? DBNull.Value;
            // A null name becomes an empty string, which matches only an empty entry in the
            // receiver list.
            parameters[1].Value = (object)strName ?? "";
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }
    }
}
