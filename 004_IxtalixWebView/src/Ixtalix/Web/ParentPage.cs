/*
 * Answers menu and permission questions from a per-user dictionary kept in session under MenuList.
 * The dictionary maps each menu key to a string of right flags, with one character per position.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Ixtalix.Model;
using Ixtalix.BLL;

namespace Ixtalix.Web
{
    public class ParentPage : System.Web.UI.Page
    {
        protected override void OnPreInit(System.EventArgs e)
        {
            base.OnPreInit(e);
        }

        /// <summary>
        /// 当前用户有此菜单
        /// </summary>
        protected bool HasMenu(string menu)
        {
            Dictionary<string, string> menuList = Session["MenuList"] as Dictionary<string, string>;
            string right;
            // A menu counts as present only when its right string exists and is non-empty.
            return menuList != null && menuList.TryGetValue(menu, out right) && !string.IsNullOrEmpty(right);
        }

        /// <summary>
        /// 当前用户此菜单第 index 位的权限未被禁止；未载入菜单权限时不限制
        /// </summary>
        protected bool HasRight(string menu, int index)
        {
            Dictionary<string, string> menuList = Session["MenuList"] as Dictionary<string, string>;
            string right;
            if (menuList == null)
            {
                return true;
            }
            // With no list loaded every right is allowed. Example: rights "101" give true for
            // index 0, false for index 1, and false for index 3, which is past the end.
            return menuList.TryGetValue(menu, out right) && right.Length > index && !right[index].Equals('0');
        }
    }
}
