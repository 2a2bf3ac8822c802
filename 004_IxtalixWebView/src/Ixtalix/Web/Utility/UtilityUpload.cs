using System;
using System.IO;

namespace Ixtalix.Web.Utility
{
    /// <summary>
    /// 上传文件
    /// </summary>
    public static class UtilityUpload
    {
        /// <summary>
        /// 服务器会执行或读作配置的扩展名，这类文件不存入上传目录
        /// </summary>
        static readonly string[] serverExtensions = { ".aspx", ".ashx", ".asmx", ".axd", ".config" };

        public static bool IsServerFile(string fileName)
        {
            // Trailing dots and spaces are stripped first, so "a.aspx. " still counts. Case is
            // ignored. A null name throws.
            return Array.IndexOf(serverExtensions, Path.GetExtension(fileName.TrimEnd('.', ' ')).ToLowerInvariant()) >= 0;
        }
    }
}
