using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;

namespace Model
{
    /// <summary>
    /// 歌曲
    /// </summary>
    [Serializable]
    public class Music
    {
        /// <summary>
        /// 歌曲编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 歌名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 歌手
        /// </summary>
        public string Artist { get; set; }

        /// <summary>
        /// 专辑
        /// </summary>
        public string Album { get; set; }

        /// <summary>
        /// 图片编号
        /// </summary>
        public string PicId { get; set; }

        /// <summary>
        /// 播放链接
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 图片链接
        /// </summary>
        public string PicUrl { get; set; }

        /// <summary>
        /// LRC 歌词
        /// </summary>
        public string Lrc { get; set; }

        /// <summary>
        /// 音源
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 解析歌词
        /// </summary>
        public Lyric GetLrc()
        {
            return new Lyric(Lrc);
        }

        /// <summary>
        /// 列表转表格,一列一个属性,一行一首歌
        /// </summary>
        public static DataTable ModelToTable(List<Music> list)
        {
            DataTable table = new DataTable();
            PropertyInfo[] props = typeof(Music).GetProperties();
            foreach (PropertyInfo prop in props)
            {
                table.Columns.Add(prop.Name);
            }
            foreach (Music music in list)
            {
                table.Rows.Add(Array.ConvertAll(props, prop => prop.GetValue(music)));
            }
            return table;
        }

        /// <summary>
        /// 列表转 JSON
        /// </summary>
        public static string ListToJson(List<Music> list)
        {
            return JsonConvert.SerializeObject(list);
        }
    }
}
