/*
 * A plain data holder for one music source: a name and a value string plus four flags, set one at
 * a time or all together through the six-argument constructor, with the name shown as its text in
 * lists.
 */
using Helper;
using IDAL;
using System;

namespace DAL
{
    public class MusicSource
    {
        private String displayName;

        /// <summary>
        /// 音源/应用名称
        /// </summary>
        public String DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        private string sourceValue;

        /// <summary>
        /// 音源链接
        /// </summary>
        public String Value
        {
            get { return sourceValue; }
            set { sourceValue = value; }
        }

        private bool enabled;

        /// <summary>
        /// 默认启用状态
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// This flag, the two after it and Enabled all start as false until they are set.
        /// </summary>
        private bool _local;

        /// <summary>
        /// 是否支持读取本地文件
        /// </summary>
        public bool SupportLocal
        {
            get { return _local; }
            set { _local = value; }
        }

        private bool _web;

        /// <summary>
        /// 是否支持读取网络文件
        /// </summary>
        public bool SupportWeb
        {
            get { return _web; }
            set { _web = value; }
        }

        private bool _internet;

        /// <summary>
        /// 是否需要网络连接
        /// </summary>
        public bool NeedInternet
        {
            get { return _internet; }
            set { _internet = value; }
        }

        /// <summary>
        /// 创建空音源
        /// </summary>
        public MusicSource() { }

        /// <summary>
        /// 按名称、链接与各标志创建音源
        /// </summary>
        public MusicSource(string name, string value,
            bool en, bool local, bool web, bool need)
        {
            // Each argument passes through its property setter, which stores it unchanged, so a
            // null name or value is kept as given.
            DisplayName = name;
            Value = value;
            Enabled = en;
            SupportLocal = local;
            SupportWeb = web;
            NeedInternet = need;
        }

        /// <summary>
        /// 列表中显示的音源名称
        /// </summary>
        public override string ToString()
        {
            // After the parameterless constructor, with no name set, this returns null, since
            // displayName keeps its default.
            return DisplayName;
        }
    }
}
