using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Ixtalix.DBUtility;
using Ixtalix.Model;

namespace Ixtalix.DAL {
    /// <summary>
    /// Data access for TB_Customer. Each method builds one statement and runs it through
    /// DbHelperSQL.
    /// </summary>
    public class Customer {
        public Customer() { }

        public int GetMaxId() {
            return DbHelperSQL.GetMaxID("CU_Code", "TB_Customer");
        }

        /// <summary>
        /// Looks the customer up by key with a typed Int parameter and leaves the yes or no answer
        /// to DbHelperSQL.Exists.
        /// </summary>
        public bool Exists(int CU_Code) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from TB_Customer");
            strSql.Append(" where CU_Code=@CU_Code");
            SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@CU_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CU_Code;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        public int Add(Ixtalix.Model.Customer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into TB_Customer(");
            // INSERT pairs the column list with the values list by position, so this list and the
            // parameter names below must stay in the same order. CU_Code is left out because the
            // database generates it and it is read back through @@IDENTITY.
            strSql.Append("CU_UserNo,CU_Name,CU_EnglishName,CU_Company,CU_Dept,CU_Birth,CU_Gender,CU_Country,CU_Nation,CU_Wight,CU_Hight,CU_BloodType,CU_Polity,CU_CardType,CU_IDCard,CU_PermanentAddr,CU_ResideAddr,CU_PostalCode,CU_HouseTp,CU_OfficeTp,CU_Telephone1,CU_Telephone2,CU_Telephone3,CU_Mobile,CU_MSN,CU_QQ,CU_Email,CU_JobTitle,CU_JobTitleDate,CU_JobPosition,CU_JobState,CU_EntryDate,CU_ResignDate,CU_YearIncome,CU_MonthIncome,CU_Culture,CU_GraduateSchool,CU_Major,CU_Marriage,CU_MarriageDesc,CU_Health,CU_HealthDesc,CU_House,CU_HouseDesc,CU_Vehicle,CU_VehicleDesc,CU_Character,CU_Interest,CU_Tabu,CU_ConsumeHabit,CU_Creator,CU_CreateDate,CU_Maker,CU_MakeDate,CU_Remark)");
            strSql.Append(" values (");
            strSql.Append("@CU_UserNo,@CU_Name,@CU_EnglishName,@CU_Company,@CU_Dept,@CU_Birth,@CU_Gender,@CU_Country,@CU_Nation,@CU_Wight,@CU_Hight,@CU_BloodType,@CU_Polity,@CU_CardType,@CU_IDCard,@CU_PermanentAddr,@CU_ResideAddr,@CU_PostalCode,@CU_HouseTp,@CU_OfficeTp,@CU_Telephone1,@CU_Telephone2,@CU_Telephone3,@CU_Mobile,@CU_MSN,@CU_QQ,@CU_Email,@CU_JobTitle,@CU_JobTitleDate,@CU_JobPosition,@CU_JobState,@CU_EntryDate,@CU_ResignDate,@CU_YearIncome,@CU_MonthIncome,@CU_Culture,@CU_GraduateSchool,@CU_Major,@CU_Marriage,@CU_MarriageDesc,@CU_Health,@CU_HealthDesc,@CU_House,@CU_HouseDesc,@CU_Vehicle,@CU_VehicleDesc,@CU_Character,@CU_Interest,@CU_Tabu,@CU_ConsumeHabit,@CU_Creator,@CU_CreateDate,@CU_Maker,@CU_MakeDate,@CU_Remark)");
            // The second statement in the batch returns the identity value generated in this
            // session, and GetSingle reads it back as the new CU_Code. Keep it in the same command
            // text as the insert, or the value is no longer tied to this insert.
            strSql.Append(";select @@IDENTITY");
            // Values are assigned by array index further down, so a column added or removed here
            // must move every later index in step. The NVarChar entries without a size take their
            // length from the value that is assigned.
            SqlParameter[] parameters = {
					new SqlParameter("@CU_UserNo", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_EnglishName", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_Company", SqlDbType.Int,4),
					new SqlParameter("@CU_Dept", SqlDbType.Int,4),
					new SqlParameter("@CU_Birth", SqlDbType.DateTime),
					new SqlParameter("@CU_Gender", SqlDbType.Int,4),
					new SqlParameter("@CU_Country", SqlDbType.Int,4),
					new SqlParameter("@CU_Nation", SqlDbType.Int,4),
					new SqlParameter("@CU_Wight", SqlDbType.Int,4),
					new SqlParameter("@CU_Hight", SqlDbType.Int,4),
					new SqlParameter("@CU_BloodType", SqlDbType.Int,4),
					new SqlParameter("@CU_Polity", SqlDbType.Int,4),
					new SqlParameter("@CU_CardType", SqlDbType.Int,4),
					new SqlParameter("@CU_IDCard", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_PermanentAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_ResideAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_PostalCode", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_HouseTp", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_OfficeTp", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Telephone1", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Telephone2", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Telephone3", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Mobile", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_MSN", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_QQ", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Email", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_JobTitle", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_JobTitleDate", SqlDbType.DateTime),
					new SqlParameter("@CU_JobPosition", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_JobState", SqlDbType.Int,4),
					new SqlParameter("@CU_EntryDate", SqlDbType.DateTime),
					new SqlParameter("@CU_ResignDate", SqlDbType.DateTime),
					new SqlParameter("@CU_YearIncome", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_MonthIncome", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Culture", SqlDbType.Int,4),
					new SqlParameter("@CU_GraduateSchool", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_Major", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_Marriage", SqlDbType.Int,4),
					new SqlParameter("@CU_MarriageDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Health", SqlDbType.Int,4),
					new SqlParameter("@CU_HealthDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_House", SqlDbType.Int,4),
					new SqlParameter("@CU_HouseDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Vehicle", SqlDbType.Int,4),
					new SqlParameter("@CU_VehicleDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Character", SqlDbType.NVarChar),
					new SqlParameter("@CU_Interest", SqlDbType.NVarChar),
					new SqlParameter("@CU_Tabu", SqlDbType.NVarChar),
					new SqlParameter("@CU_ConsumeHabit", SqlDbType.NVarChar),
					new SqlParameter("@CU_Creator", SqlDbType.Int,4),
					new SqlParameter("@CU_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@CU_Maker", SqlDbType.Int,4),
					new SqlParameter("@CU_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@CU_Remark", SqlDbType.NVarChar,500)};
            // The cast to object lets ?? combine any property type with DBNull.Value. A parameter
            // whose Value is null is treated as not supplied and the command fails, so a null
            // property has to be sent as DBNull.Value to store SQL NULL.
            parameters[0].Value = (object)model.CU_UserNo ?? DBNull.Value;
            parameters[1].Value = (object)model.CU_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.CU_EnglishName ?? DBNull.Value;
            parameters[3].Value = (object)model.CU_Company ?? DBNull.Value;
            parameters[4].Value = (object)model.CU_Dept ?? DBNull.Value;
            parameters[5].Value = (object)model.CU_Birth ?? DBNull.Value;
            parameters[6].Value = (object)model.CU_Gender ?? DBNull.Value;
            parameters[7].Value = (object)model.CU_Country ?? DBNull.Value;
            parameters[8].Value = (object)model.CU_Nation ?? DBNull.Value;
            parameters[9].Value = (object)model.CU_Wight ?? DBNull.Value;
            parameters[10].Value = (object)model.CU_Hight ?? DBNull.Value;
            parameters[11].Value = (object)model.CU_BloodType ?? DBNull.Value;
            parameters[12].Value = (object)model.CU_Polity ?? DBNull.Value;
            parameters[13].Value = (object)model.CU_CardType ?? DBNull.Value;
            parameters[14].Value = (object)model.CU_IDCard ?? DBNull.Value;
            parameters[15].Value = (object)model.CU_PermanentAddr ?? DBNull.Value;
            parameters[16].Value = (object)model.CU_ResideAddr ?? DBNull.Value;
            parameters[17].Value = (object)model.CU_PostalCode ?? DBNull.Value;
            parameters[18].Value = (object)model.CU_HouseTp ?? DBNull.Value;
            parameters[19].Value = (object)model.CU_OfficeTp ?? DBNull.Value;
            parameters[20].Value = (object)model.CU_Telephone1 ?? DBNull.Value;
            parameters[21].Value = (object)model.CU_Telephone2 ?? DBNull.Value;
            parameters[22].Value = (object)model.CU_Telephone3 ?? DBNull.Value;
            parameters[23].Value = (object)model.CU_Mobile ?? DBNull.Value;
            parameters[24].Value = (object)model.CU_MSN ?? DBNull.Value;
            parameters[25].Value = (object)model.CU_QQ ?? DBNull.Value;
            parameters[26].Value = (object)model.CU_Email ?? DBNull.Value;
            parameters[27].Value = (object)model.CU_JobTitle ?? DBNull.Value;
            parameters[28].Value = (object)model.CU_JobTitleDate ?? DBNull.Value;
            parameters[29].Value = (object)model.CU_JobPosition ?? DBNull.Value;
            parameters[30].Value = (object)model.CU_JobState ?? DBNull.Value;
            parameters[31].Value = (object)model.CU_EntryDate ?? DBNull.Value;
            parameters[32].Value = (object)model.CU_ResignDate ?? DBNull.Value;
            parameters[33].Value = (object)model.CU_YearIncome ?? DBNull.Value;
            parameters[34].Value = (object)model.CU_MonthIncome ?? DBNull.Value;
            parameters[35].Value = (object)model.CU_Culture ?? DBNull.Value;
            parameters[36].Value = (object)model.CU_GraduateSchool ?? DBNull.Value;
            parameters[37].Value = (object)model.CU_Major ?? DBNull.Value;
            parameters[38].Value = (object)model.CU_Marriage ?? DBNull.Value;
            parameters[39].Value = (object)model.CU_MarriageDesc ?? DBNull.Value;
            parameters[40].Value = (object)model.CU_Health ?? DBNull.Value;
            parameters[41].Value = (object)model.CU_HealthDesc ?? DBNull.Value;
            parameters[42].Value = (object)model.CU_House ?? DBNull.Value;
            parameters[43].Value = (object)model.CU_HouseDesc ?? DBNull.Value;
            parameters[44].Value = (object)model.CU_Vehicle ?? DBNull.Value;
            parameters[45].Value = (object)model.CU_VehicleDesc ?? DBNull.Value;
            parameters[46].Value = (object)model.CU_Character ?? DBNull.Value;
            parameters[47].Value = (object)model.CU_Interest ?? DBNull.Value;
            parameters[48].Value = (object)model.CU_Tabu ?? DBNull.Value;
            parameters[49].Value = (object)model.CU_ConsumeHabit ?? DBNull.Value;
            parameters[50].Value = (object)model.CU_Creator ?? DBNull.Value;
            parameters[51].Value = (object)model.CU_CreateDate ?? DBNull.Value;
            parameters[52].Value = (object)model.CU_Maker ?? DBNull.Value;
            parameters[53].Value = (object)model.CU_MakeDate ?? DBNull.Value;
            parameters[54].Value = (object)model.CU_Remark ?? DBNull.Value;

            // A null result is returned as 0, so callers can read 0 as "no id came back".
            // Convert.ToInt32 handles the numeric type that @@IDENTITY returns.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null) {
                return 0;
            } else {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// Every column except CU_Code is overwritten, including CU_Creator and CU_CreateDate. Pass
        /// a model that is fully loaded, for example from GetModel, because any field left null is
        /// written as NULL.
        /// </summary>
        public bool Update(Ixtalix.Model.Customer model) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TB_Customer set ");
            strSql.Append("CU_UserNo=@CU_UserNo,");
            strSql.Append("CU_Name=@CU_Name,");
            strSql.Append("CU_EnglishName=@CU_EnglishName,");
            strSql.Append("CU_Company=@CU_Company,");
            strSql.Append("CU_Dept=@CU_Dept,");
            strSql.Append("CU_Birth=@CU_Birth,");
            strSql.Append("CU_Gender=@CU_Gender,");
            strSql.Append("CU_Country=@CU_Country,");
            strSql.Append("CU_Nation=@CU_Nation,");
            strSql.Append("CU_Wight=@CU_Wight,");
            strSql.Append("CU_Hight=@CU_Hight,");
            strSql.Append("CU_BloodType=@CU_BloodType,");
            strSql.Append("CU_Polity=@CU_Polity,");
            strSql.Append("CU_CardType=@CU_CardType,");
            strSql.Append("CU_IDCard=@CU_IDCard,");
            strSql.Append("CU_PermanentAddr=@CU_PermanentAddr,");
            strSql.Append("CU_ResideAddr=@CU_ResideAddr,");
            strSql.Append("CU_PostalCode=@CU_PostalCode,");
            strSql.Append("CU_HouseTp=@CU_HouseTp,");
            strSql.Append("CU_OfficeTp=@CU_OfficeTp,");
            strSql.Append("CU_Telephone1=@CU_Telephone1,");
            strSql.Append("CU_Telephone2=@CU_Telephone2,");
            strSql.Append("CU_Telephone3=@CU_Telephone3,");
            strSql.Append("CU_Mobile=@CU_Mobile,");
            strSql.Append("CU_MSN=@CU_MSN,");
            strSql.Append("CU_QQ=@CU_QQ,");
            strSql.Append("CU_Email=@CU_Email,");
            strSql.Append("CU_JobTitle=@CU_JobTitle,");
            strSql.Append("CU_JobTitleDate=@CU_JobTitleDate,");
            strSql.Append("CU_JobPosition=@CU_JobPosition,");
            strSql.Append("CU_JobState=@CU_JobState,");
            strSql.Append("CU_EntryDate=@CU_EntryDate,");
            strSql.Append("CU_ResignDate=@CU_ResignDate,");
            strSql.Append("CU_YearIncome=@CU_YearIncome,");
            strSql.Append("CU_MonthIncome=@CU_MonthIncome,");
            strSql.Append("CU_Culture=@CU_Culture,");
            strSql.Append("CU_GraduateSchool=@CU_GraduateSchool,");
            strSql.Append("CU_Major=@CU_Major,");
            strSql.Append("CU_Marriage=@CU_Marriage,");
            strSql.Append("CU_MarriageDesc=@CU_MarriageDesc,");
            strSql.Append("CU_Health=@CU_Health,");
            strSql.Append("CU_HealthDesc=@CU_HealthDesc,");
            strSql.Append("CU_House=@CU_House,");
            strSql.Append("CU_HouseDesc=@CU_HouseDesc,");
            strSql.Append("CU_Vehicle=@CU_Vehicle,");
            strSql.Append("CU_VehicleDesc=@CU_VehicleDesc,");
            strSql.Append("CU_Character=@CU_Character,");
            strSql.Append("CU_Interest=@CU_Interest,");
            strSql.Append("CU_Tabu=@CU_Tabu,");
            strSql.Append("CU_ConsumeHabit=@CU_ConsumeHabit,");
            strSql.Append("CU_Creator=@CU_Creator,");
            strSql.Append("CU_CreateDate=@CU_CreateDate,");
            strSql.Append("CU_Maker=@CU_Maker,");
            strSql.Append("CU_MakeDate=@CU_MakeDate,");
            strSql.Append("CU_Remark=@CU_Remark");
            // The row is found by CU_Code, which is never in the SET list, so the key cannot
            // change through Update.
            strSql.Append(" where CU_Code=@CU_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CU_UserNo", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Name", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_EnglishName", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_Company", SqlDbType.Int,4),
					new SqlParameter("@CU_Dept", SqlDbType.Int,4),
					new SqlParameter("@CU_Birth", SqlDbType.DateTime),
					new SqlParameter("@CU_Gender", SqlDbType.Int,4),
					new SqlParameter("@CU_Country", SqlDbType.Int,4),
					new SqlParameter("@CU_Nation", SqlDbType.Int,4),
					new SqlParameter("@CU_Wight", SqlDbType.Int,4),
					new SqlParameter("@CU_Hight", SqlDbType.Int,4),
					new SqlParameter("@CU_BloodType", SqlDbType.Int,4),
					new SqlParameter("@CU_Polity", SqlDbType.Int,4),
					new SqlParameter("@CU_CardType", SqlDbType.Int,4),
					new SqlParameter("@CU_IDCard", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_PermanentAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_ResideAddr", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_PostalCode", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_HouseTp", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_OfficeTp", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Telephone1", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Telephone2", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Telephone3", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Mobile", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_MSN", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_QQ", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Email", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_JobTitle", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_JobTitleDate", SqlDbType.DateTime),
					new SqlParameter("@CU_JobPosition", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_JobState", SqlDbType.Int,4),
					new SqlParameter("@CU_EntryDate", SqlDbType.DateTime),
					new SqlParameter("@CU_ResignDate", SqlDbType.DateTime),
					new SqlParameter("@CU_YearIncome", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_MonthIncome", SqlDbType.NVarChar,50),
					new SqlParameter("@CU_Culture", SqlDbType.Int,4),
					new SqlParameter("@CU_GraduateSchool", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_Major", SqlDbType.NVarChar,100),
					new SqlParameter("@CU_Marriage", SqlDbType.Int,4),
					new SqlParameter("@CU_MarriageDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Health", SqlDbType.Int,4),
					new SqlParameter("@CU_HealthDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_House", SqlDbType.Int,4),
					new SqlParameter("@CU_HouseDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Vehicle", SqlDbType.Int,4),
					new SqlParameter("@CU_VehicleDesc", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Character", SqlDbType.NVarChar),
					new SqlParameter("@CU_Interest", SqlDbType.NVarChar),
					new SqlParameter("@CU_Tabu", SqlDbType.NVarChar),
					new SqlParameter("@CU_ConsumeHabit", SqlDbType.NVarChar),
					new SqlParameter("@CU_Creator", SqlDbType.Int,4),
					new SqlParameter("@CU_CreateDate", SqlDbType.DateTime),
					new SqlParameter("@CU_Maker", SqlDbType.Int,4),
					new SqlParameter("@CU_MakeDate", SqlDbType.DateTime),
					new SqlParameter("@CU_Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@CU_Code", SqlDbType.Int,4)};
            parameters[0].Value = (object)model.CU_UserNo ?? DBNull.Value;
            parameters[1].Value = (object)model.CU_Name ?? DBNull.Value;
            parameters[2].Value = (object)model.CU_EnglishName ?? DBNull.Value;
            parameters[3].Value = (object)model.CU_Company ?? DBNull.Value;
            parameters[4].Value = (object)model.CU_Dept ?? DBNull.Value;
            parameters[5].Value = (object)model.CU_Birth ?? DBNull.Value;
            parameters[6].Value = (object)model.CU_Gender ?? DBNull.Value;
            parameters[7].Value = (object)model.CU_Country ?? DBNull.Value;
            parameters[8].Value = (object)model.CU_Nation ?? DBNull.Value;
            parameters[9].Value = (object)model.CU_Wight ?? DBNull.Value;
            parameters[10].Value = (object)model.CU_Hight ?? DBNull.Value;
            parameters[11].Value = (object)model.CU_BloodType ?? DBNull.Value;
            parameters[12].Value = (object)model.CU_Polity ?? DBNull.Value;
            parameters[13].Value = (object)model.CU_CardType ?? DBNull.Value;
            parameters[14].Value = (object)model.CU_IDCard ?? DBNull.Value;
            parameters[15].Value = (object)model.CU_PermanentAddr ?? DBNull.Value;
            parameters[16].Value = (object)model.CU_ResideAddr ?? DBNull.Value;
            parameters[17].Value = (object)model.CU_PostalCode ?? DBNull.Value;
            parameters[18].Value = (object)model.CU_HouseTp ?? DBNull.Value;
            parameters[19].Value = (object)model.CU_OfficeTp ?? DBNull.Value;
            parameters[20].Value = (object)model.CU_Telephone1 ?? DBNull.Value;
            parameters[21].Value = (object)model.CU_Telephone2 ?? DBNull.Value;
            parameters[22].Value = (object)model.CU_Telephone3 ?? DBNull.Value;
            parameters[23].Value = (object)model.CU_Mobile ?? DBNull.Value;
            parameters[24].Value = (object)model.CU_MSN ?? DBNull.Value;
            parameters[25].Value = (object)model.CU_QQ ?? DBNull.Value;
            parameters[26].Value = (object)model.CU_Email ?? DBNull.Value;
            parameters[27].Value = (object)model.CU_JobTitle ?? DBNull.Value;
            parameters[28].Value = (object)model.CU_JobTitleDate ?? DBNull.Value;
            parameters[29].Value = (object)model.CU_JobPosition ?? DBNull.Value;
            parameters[30].Value = (object)model.CU_JobState ?? DBNull.Value;
            parameters[31].Value = (object)model.CU_EntryDate ?? DBNull.Value;
            parameters[32].Value = (object)model.CU_ResignDate ?? DBNull.Value;
            parameters[33].Value = (object)model.CU_YearIncome ?? DBNull.Value;
            parameters[34].Value = (object)model.CU_MonthIncome ?? DBNull.Value;
            parameters[35].Value = (object)model.CU_Culture ?? DBNull.Value;
            parameters[36].Value = (object)model.CU_GraduateSchool ?? DBNull.Value;
            parameters[37].Value = (object)model.CU_Major ?? DBNull.Value;
            parameters[38].Value = (object)model.CU_Marriage ?? DBNull.Value;
            parameters[39].Value = (object)model.CU_MarriageDesc ?? DBNull.Value;
            parameters[40].Value = (object)model.CU_Health ?? DBNull.Value;
            parameters[41].Value = (object)model.CU_HealthDesc ?? DBNull.Value;
            parameters[42].Value = (object)model.CU_House ?? DBNull.Value;
            parameters[43].Value = (object)model.CU_HouseDesc ?? DBNull.Value;
            parameters[44].Value = (object)model.CU_Vehicle ?? DBNull.Value;
            parameters[45].Value = (object)model.CU_VehicleDesc ?? DBNull.Value;
            parameters[46].Value = (object)model.CU_Character ?? DBNull.Value;
            parameters[47].Value = (object)model.CU_Interest ?? DBNull.Value;
            parameters[48].Value = (object)model.CU_Tabu ?? DBNull.Value;
            parameters[49].Value = (object)model.CU_ConsumeHabit ?? DBNull.Value;
            parameters[50].Value = (object)model.CU_Creator ?? DBNull.Value;
            parameters[51].Value = (object)model.CU_CreateDate ?? DBNull.Value;
            parameters[52].Value = (object)model.CU_Maker ?? DBNull.Value;
            parameters[53].Value = (object)model.CU_MakeDate ?? DBNull.Value;
            parameters[54].Value = (object)model.CU_Remark ?? DBNull.Value;
            // CU_Code is the last parameter and only feeds the WHERE clause. It is assigned
            // without a DBNull fallback, so the key always has a value.
            parameters[55].Value = model.CU_Code;

            // Returns false when no row has this CU_Code, so a missing customer is reported and no
            // exception is thrown.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false when no row has this CU_Code.
        /// </summary>
        public bool Delete(int CU_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Customer ");
            strSql.Append(" where CU_Code=@CU_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CU_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CU_Code;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// CU_Codelist is placed inside IN ( ) exactly as given. It has to be a comma-separated
        /// list of integer codes such as "3,7,12". An empty string produces "in ()", which does not
        /// parse.
        /// </summary>
        public bool DeleteList(string CU_Codelist) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from TB_Customer ");
            strSql.Append(" where CU_Code in (" + CU_Codelist + ")  ");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// CU_Code is the key, so TOP 1 only guards the single-row read. Returns null when no row
        /// matches. Tables[0] assumes Query always returns at least one table.
        /// </summary>
        public Ixtalix.Model.Customer GetModel(int CU_Code) {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 CU_Code,CU_UserNo,CU_Name,CU_EnglishName,CU_Company,CU_Dept,CU_Birth,CU_Gender,CU_Country,CU_Nation,CU_Wight,CU_Hight,CU_BloodType,CU_Polity,CU_CardType,CU_IDCard,CU_PermanentAddr,CU_ResideAddr,CU_PostalCode,CU_HouseTp,CU_OfficeTp,CU_Telephone1,CU_Telephone2,CU_Telephone3,CU_Mobile,CU_MSN,CU_QQ,CU_Email,CU_JobTitle,CU_JobTitleDate,CU_JobPosition,CU_JobState,CU_EntryDate,CU_ResignDate,CU_YearIncome,CU_MonthIncome,CU_Culture,CU_GraduateSchool,CU_Major,CU_Marriage,CU_MarriageDesc,CU_Health,CU_HealthDesc,CU_House,CU_HouseDesc,CU_Vehicle,CU_VehicleDesc,CU_Character,CU_Interest,CU_Tabu,CU_ConsumeHabit,CU_Creator,CU_CreateDate,CU_Maker,CU_MakeDate,CU_Remark from TB_Customer ");
            strSql.Append(" where CU_Code=@CU_Code");
            SqlParameter[] parameters = {
					new SqlParameter("@CU_Code", SqlDbType.Int,4)			};
            parameters[0].Value = CU_Code;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0) {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            } else {
                return null;
            }
        }


        /// <summary>
        /// Maps one result row onto a new model. A null row returns a model with default values
        /// only. Every CU_ column read here must exist in the row, or the indexer throws, so the
        /// row has to come from a query that selects all of them.
        /// </summary>
        public Ixtalix.Model.Customer DataRowToModel(DataRow row) {
            Ixtalix.Model.Customer model = new Ixtalix.Model.Customer();
            if (row != null) {
                // A database NULL comes through as DBNull, never as C# null, and DBNull.ToString()
                // returns "". The check against "" is what leaves the nullable fields unset for
                // NULL columns.
                if (row["CU_Code"] != null && row["CU_Code"].ToString() != "") {
                    model.CU_Code = int.Parse(row["CU_Code"].ToString());
                }
                // String columns skip the "" check, so a NULL column becomes "" on the model, not
                // null. Writing that model back through Update stores "" where NULL was.
                if (row["CU_UserNo"] != null) {
                    model.CU_UserNo = row["CU_UserNo"].ToString();
                }
                if (row["CU_Name"] != null) {
                    model.CU_Name = row["CU_Name"].ToString();
                }
                if (row["CU_EnglishName"] != null) {
                    model.CU_EnglishName = row["CU_EnglishName"].ToString();
                }
                if (row["CU_Company"] != null && row["CU_Company"].ToString() != "") {
                    model.CU_Company = int.Parse(row["CU_Company"].ToString());
                }
                if (row["CU_Dept"] != null && row["CU_Dept"].ToString() != "") {
                    model.CU_Dept = int.Parse(row["CU_Dept"].ToString());
                }
                // Dates go through ToString and DateTime.Parse under the current culture. The
                // default format has no fractional seconds, so a stored 10:15:30.250 comes back as
                // 10:15:30.
                if (row["CU_Birth"] != null && row["CU_Birth"].ToString() != "") {
                    model.CU_Birth = DateTime.Parse(row["CU_Birth"].ToString());
                }
                if (row["CU_Gender"] != null && row["CU_Gender"].ToString() != "") {
                    model.CU_Gender = int.Parse(row["CU_Gender"].ToString());
                }
                if (row["CU_Country"] != null && row["CU_Country"].ToString() != "") {
                    model.CU_Country = int.Parse(row["CU_Country"].ToString());
                }
                if (row["CU_Nation"] != null && row["CU_Nation"].ToString() != "") {
                    model.CU_Nation = int.Parse(row["CU_Nation"].ToString());
                }
                if (row["CU_Wight"] != null && row["CU_Wight"].ToString() != "") {
                    model.CU_Wight = int.Parse(row["CU_Wight"].ToString());
                }
                if (row["CU_Hight"] != null && row["CU_Hight"].ToString() != "") {
                    model.CU_Hight = int.Parse(row["CU_Hight"].ToString());
                }
                if (row["CU_BloodType"] != null && row["CU_BloodType"].ToString() != "") {
                    model.CU_BloodType = int.Parse(row["CU_BloodType"].ToString());
                }
                if (row["CU_Polity"] != null && row["CU_Polity"].ToString() != "") {
                    model.CU_Polity = int.Parse(row["CU_Polity"].ToString());
                }
                if (row["CU_CardType"] != null && row["CU_CardType"].ToString() != "") {
                    model.CU_CardType = int.Parse(row["CU_CardType"].ToString());
                }
                if (row["CU_IDCard"] != null) {
                    model.CU_IDCard = row["CU_IDCard"].ToString();
                }
                if (row["CU_PermanentAddr"] != null) {
                    model.CU_PermanentAddr = row["CU_PermanentAddr"].ToString();
                }
                if (row["CU_ResideAddr"] != null) {
                    model.CU_ResideAddr = row["CU_ResideAddr"].ToString();
                }
                if (row["CU_PostalCode"] != null) {
                    model.CU_PostalCode = row["CU_PostalCode"].ToString();
                }
                if (row["CU_HouseTp"] != null) {
                    model.CU_HouseTp = row["CU_HouseTp"].ToString();
                }
                if (row["CU_OfficeTp"] != null) {
                    model.CU_OfficeTp = row["CU_OfficeTp"].ToString();
                }
                if (row["CU_Telephone1"] != null) {
                    model.CU_Telephone1 = row["CU_Telephone1"].ToString();
                }
                if (row["CU_Telephone2"] != null) {
                    model.CU_Telephone2 = row["CU_Telephone2"].ToString();
                }
                if (row["CU_Telephone3"] != null) {
                    model.CU_Telephone3 = row["CU_Telephone3"].ToString();
                }
                if (row["CU_Mobile"] != null) {
                    model.CU_Mobile = row["CU_Mobile"].ToString();
                }
                if (row["CU_MSN"] != null) {
                    model.CU_MSN = row["CU_MSN"].ToString();
                }
                if (row["CU_QQ"] != null) {
                    model.CU_QQ = row["CU_QQ"].ToString();
                }
                if (row["CU_Email"] != null) {
                    model.CU_Email = row["CU_Email"].ToString();
                }
                if (row["CU_JobTitle"] != null) {
                    model.CU_JobTitle = row["CU_JobTitle"].ToString();
                }
                if (row["CU_JobTitleDate"] != null && row["CU_JobTitleDate"].ToString() != "") {
                    model.CU_JobTitleDate = DateTime.Parse(row["CU_JobTitleDate"].ToString());
                }
                if (row["CU_JobPosition"] != null) {
                    model.CU_JobPosition = row["CU_JobPosition"].ToString();
                }
                if (row["CU_JobState"] != null && row["CU_JobState"].ToString() != "") {
                    model.CU_JobState = int.Parse(row["CU_JobState"].ToString());
                }
                if (row["CU_EntryDate"] != null && row["CU_EntryDate"].ToString() != "") {
                    model.CU_EntryDate = DateTime.Parse(row["CU_EntryDate"].ToString());
                }
                if (row["CU_ResignDate"] != null && row["CU_ResignDate"].ToString() != "") {
                    model.CU_ResignDate = DateTime.Parse(row["CU_ResignDate"].ToString());
                }
                if (row["CU_YearIncome"] != null) {
                    model.CU_YearIncome = row["CU_YearIncome"].ToString();
                }
                if (row["CU_MonthIncome"] != null) {
                    model.CU_MonthIncome = row["CU_MonthIncome"].ToString();
                }
                if (row["CU_Culture"] != null && row["CU_Culture"].ToString() != "") {
                    model.CU_Culture = int.Parse(row["CU_Culture"].ToString());
                }
                if (row["CU_GraduateSchool"] != null) {
                    model.CU_GraduateSchool = row["CU_GraduateSchool"].ToString();
                }
                if (row["CU_Major"] != null) {
                    model.CU_Major = row["CU_Major"].ToString();
                }
                if (row["CU_Marriage"] != null && row["CU_Marriage"].ToString() != "") {
                    model.CU_Marriage = int.Parse(row["CU_Marriage"].ToString());
                }
                if (row["CU_MarriageDesc"] != null) {
                    model.CU_MarriageDesc = row["CU_MarriageDesc"].ToString();
                }
                if (row["CU_Health"] != null && row["CU_Health"].ToString() != "") {
                    model.CU_Health = int.Parse(row["CU_Health"].ToString());
                }
                if (row["CU_HealthDesc"] != null) {
                    model.CU_HealthDesc = row["CU_HealthDesc"].ToString();
                }
                if (row["CU_House"] != null && row["CU_House"].ToString() != "") {
                    model.CU_House = int.Parse(row["CU_House"].ToString());
                }
                if (row["CU_HouseDesc"] != null) {
                    model.CU_HouseDesc = row["CU_HouseDesc"].ToString();
                }
                if (row["CU_Vehicle"] != null && row["CU_Vehicle"].ToString() != "") {
                    model.CU_Vehicle = int.Parse(row["CU_Vehicle"].ToString());
                }
                if (row["CU_VehicleDesc"] != null) {
                    model.CU_VehicleDesc = row["CU_VehicleDesc"].ToString();
                }
                if (row["CU_Character"] != null) {
                    model.CU_Character = row["CU_Character"].ToString();
                }
                if (row["CU_Interest"] != null) {
                    model.CU_Interest = row["CU_Interest"].ToString();
                }
                if (row["CU_Tabu"] != null) {
                    model.CU_Tabu = row["CU_Tabu"].ToString();
                }
                if (row["CU_ConsumeHabit"] != null) {
                    model.CU_ConsumeHabit = row["CU_ConsumeHabit"].ToString();
                }
                if (row["CU_Creator"] != null && row["CU_Creator"].ToString() != "") {
                    model.CU_Creator = int.Parse(row["CU_Creator"].ToString());
                }
                if (row["CU_CreateDate"] != null && row["CU_CreateDate"].ToString() != "") {
                    model.CU_CreateDate = DateTime.Parse(row["CU_CreateDate"].ToString());
                }
                if (row["CU_Maker"] != null && row["CU_Maker"].ToString() != "") {
                    model.CU_Maker = int.Parse(row["CU_Maker"].ToString());
                }
                if (row["CU_MakeDate"] != null && row["CU_MakeDate"].ToString() != "") {
                    model.CU_MakeDate = DateTime.Parse(row["CU_MakeDate"].ToString());
                }
                if (row["CU_Remark"] != null) {
                    model.CU_Remark = row["CU_Remark"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// strWhere is appended after "where" exactly as given. It must be a complete condition and
        /// must not be null, because Trim is called on it. A blank value returns every row.
        /// </summary>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select CU_Code,CU_UserNo,CU_Name,CU_EnglishName,CU_Company,CU_Dept,CU_Birth,CU_Gender,CU_Country,CU_Nation,CU_Wight,CU_Hight,CU_BloodType,CU_Polity,CU_CardType,CU_IDCard,CU_PermanentAddr,CU_ResideAddr,CU_PostalCode,CU_HouseTp,CU_OfficeTp,CU_Telephone1,CU_Telephone2,CU_Telephone3,CU_Mobile,CU_MSN,CU_QQ,CU_Email,CU_JobTitle,CU_JobTitleDate,CU_JobPosition,CU_JobState,CU_EntryDate,CU_ResignDate,CU_YearIncome,CU_MonthIncome,CU_Culture,CU_GraduateSchool,CU_Major,CU_Marriage,CU_MarriageDesc,CU_Health,CU_HealthDesc,CU_House,CU_HouseDesc,CU_Vehicle,CU_VehicleDesc,CU_Character,CU_Interest,CU_Tabu,CU_ConsumeHabit,CU_Creator,CU_CreateDate,CU_Maker,CU_MakeDate,CU_Remark ");
            strSql.Append(" FROM TB_Customer ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// A Top of zero or less leaves out the TOP clause and returns every matching row.
        /// filedOrder is always appended after "order by", so it has to name at least one column.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0) {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" CU_Code,CU_UserNo,CU_Name,CU_EnglishName,CU_Company,CU_Dept,CU_Birth,CU_Gender,CU_Country,CU_Nation,CU_Wight,CU_Hight,CU_BloodType,CU_Polity,CU_CardType,CU_IDCard,CU_PermanentAddr,CU_ResideAddr,CU_PostalCode,CU_HouseTp,CU_OfficeTp,CU_Telephone1,CU_Telephone2,CU_Telephone3,CU_Mobile,CU_MSN,CU_QQ,CU_Email,CU_JobTitle,CU_JobTitleDate,CU_JobPosition,CU_JobState,CU_EntryDate,CU_ResignDate,CU_YearIncome,CU_MonthIncome,CU_Culture,CU_GraduateSchool,CU_Major,CU_Marriage,CU_MarriageDesc,CU_Health,CU_HealthDesc,CU_House,CU_HouseDesc,CU_Vehicle,CU_VehicleDesc,CU_Character,CU_Interest,CU_Tabu,CU_ConsumeHabit,CU_Creator,CU_CreateDate,CU_Maker,CU_MakeDate,CU_Remark ");
            strSql.Append(" FROM TB_Customer ");
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Counts the rows that match strWhere, with the same rules for strWhere as GetList. A null
        /// result from GetSingle is returned as 0.
        /// </summary>
        public int GetRecordCount(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM TB_Customer ");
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
        /// <summary>
        /// Returns one page of rows. ROW_NUMBER starts at 1 and BETWEEN includes both ends, so page
        /// p of size n needs startIndex = (p-1)*n+1 and endIndex = p*n. For example, page 3 of 20
        /// is rows 41 to 60.
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            // orderby must not be null, because Trim runs before the null check. Only the first
            // column in it gets the "T." prefix. A value like "CU_Name asc" works; a blank value
            // falls back to the newest CU_Code first.
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CU_Code desc");
            }
            strSql.Append(")AS Row, T.*  from TB_Customer T ");
            // The filter applies inside the subquery, before the rows are numbered, so Row counts
            // only the rows that match. The result also carries the extra Row column.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Same paging rule as GetListByPage, with display columns added. The left joins keep
        /// customers that have no matching organisation, department or culture entry, and the
        /// joined names are then NULL. Each combination of matching joined rows produces its own
        /// output row, and Row counts those rows.
        /// </summary>
        public DataSet GetListDetailByPage(string strWhere, string orderby, int startIndex, int endIndex) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM ( ");
            strSql.Append(" SELECT ROW_NUMBER() OVER (");
            if (!string.IsNullOrEmpty(orderby.Trim())) {
                strSql.Append("order by T." + orderby);
            } else {
                strSql.Append("order by T.CU_Code desc");
            }
            strSql.Append(")AS Row, T.*, O.EP_Name, D.DE_DeptName, ");
            // Gender codes 1 and 2 map to fixed display labels. Any other value, including NULL,
            // maps to an empty string.
            strSql.Append("case T.CU_Gender when 1 then N'男' when 2 then N'女' else N'' end AS Sex, ");
            strSql.Append("C.SBD_Value AS CultureName, ");
            // Marriage and Health map codes 1 to 4 to labels, and anything else to an empty
            // string.
            strSql.Append("case T.CU_Marriage when 1 then N'未婚' when 2 then N'已婚' when 3 then N'离异' when 4 then N'丧偶' else N'' end AS Marriage, ");
            strSql.Append("case T.CU_Health when 1 then N'健康' when 2 then N'良好' when 3 then N'一般' when 4 then N'较差' else N'' end AS Health, ");
            // House and Vehicle map 1 and 0 to labels, and everything else, NULL included, to an
            // empty string.
            strSql.Append("case T.CU_House when 1 then N'有' when 0 then N'无' else N'' end AS HouseName, ");
            strSql.Append("case T.CU_Vehicle when 1 then N'有' when 0 then N'无' else N'' end AS VehicleName ");
            strSql.Append(" from TB_Customer T left outer join TB_CustomerOrg O on T.CU_Company=O.EP_Code ");
            strSql.Append("left outer join TB_CustomerDept D on T.CU_Dept=D.DE_DeptID ");
            // CultureName is looked up by detail code alone, with no condition on anything else in
            // TB_SysBaseDetail.
            strSql.Append("left outer join TB_SysBaseDetail C on T.CU_Culture=C.SBD_DetailCode ");
            // The filter runs against the joined tables, so a column name that exists in more than
            // one of them must be qualified with T., O., D. or C., or the query fails as
            // ambiguous.
            if (!string.IsNullOrEmpty(strWhere.Trim())) {
                strSql.Append(" WHERE " + strWhere);
            }
            strSql.Append(" ) TT");
            strSql.AppendFormat(" WHERE TT.Row between {0} and {1}", startIndex, endIndex);
            return DbHelperSQL.Query(strSql.ToString());
        }
    }
}
