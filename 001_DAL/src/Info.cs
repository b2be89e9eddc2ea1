using System.Collections.Generic;

namespace DAL
{
    /// <summary>
    /// 基本信息
    /// </summary>
    public static class Info
    {
        /// <summary>
        /// 音源列表
        /// </summary>
        public static readonly List<MusicSource> Sources = new List<MusicSource>()
        {
            new MusicSource("网易云音乐", "netease", true, false, true, true),
            new MusicSource("QQ音乐", "tencent", true, false, true, true),
            new MusicSource("虾米音乐", "xiami", false, false, true, true)
        };
    }
}
