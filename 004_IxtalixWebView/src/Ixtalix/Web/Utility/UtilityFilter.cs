using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Ext.Net;

namespace Ixtalix.Web.Utility
{
    /// <summary>
    /// 表格列筛选
    /// </summary>
    public static class UtilityFilter
    {
        /// <summary>
        /// 由表格提交的列筛选生成查询条件：列名只取字母、数字和下划线，文字转义，日期按日期解析
        /// </summary>
        public static string ToWhere(string filters)
        {
            List<string> parts = new List<string>();
            foreach (FilterCondition condition in new FilterConditions(filters).Conditions)
            {
                string field = condition.Name;
                DateTime date;
                // A name outside letters, digits, "_" and "." is skipped and adds no condition.
                if (field == null || !Regex.IsMatch(field, "^[A-Za-z_][A-Za-z0-9_.]*$"))
                {
                    continue;
                }
                if (condition.FilterType == FilterType.String)
                {
                    // Quotes are doubled, so O'Neil becomes O''Neil inside the literal.
                    parts.Add(field + " like '%" + (condition.Value ?? "").Replace("'", "''") + "%'");
                }
                else if (condition.FilterType == FilterType.Date && DateTime.TryParse(condition.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    string day = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // "lt" excludes the day itself, and "gt" starts after its last second. Any
                    // other comparison matches the whole day, from d to d 23:59:59.
                    parts.Add(condition.Comparison == "lt" ? field + " < '" + day + "'" : condition.Comparison == "gt" ? field + " > '" + day + " 23:59:59'" : field + " between '" + day + "' and '" + day + " 23:59:59'");
                }
            }
            // With no usable filter this returns "", so callers must not add " and " in front of
            // it.
            return string.Join(" and ", parts.ToArray());
        }
    }
}
