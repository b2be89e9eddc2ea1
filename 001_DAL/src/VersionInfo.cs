using System;

namespace Update
{
    /// <summary>
    /// 版本信息
    /// </summary>
    [Serializable]
    public class VersionInfo
    {
        /// <summary>
        /// 界面版本
        /// </summary>
        public Version UIVersion { get; set; }

        /// <summary>
        /// DAL 版本
        /// </summary>
        public Version DALVersion { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 更新说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// DAL 下载链接
        /// </summary>
        public string DALUrl { get; set; }

        /// <summary>
        /// 程序下载链接
        /// </summary>
        public string Url { get; set; }
    }
}
