/*
 * Implements IMusic over an HTTP JSON API whose base address is the api app setting, tagging each
 * request with the source name. Search deserializes a result list; GetData makes three separate
 * requests to fill the song's URL, picture URL and lyric.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using IDAL;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DAL
{
    /// <summary>
    /// 在线音源,经 appSettings 中 api 所指的音乐接口读取
    /// </summary>
    public class WebMusic : IMusic
    {
        private string source;

        public WebMusic(string source)
        {
            this.source = source;
        }

        public List<Music> Search(string word, int page, int num)
        {
            return JsonConvert.DeserializeObject<List<Music>>(
                Get("search", "name=" + Uri.EscapeDataString(word) + "&pages=" + page + "&count=" + num));
        }

        public bool GetData(Music music)
        {
            music.Url = Read("url", music.Id, "url");
            music.PicUrl = Read("pic", music.PicId, "url");
            music.Lrc = Read("lyric", music.Id, "lyric");
            // Success rests on the URL alone; an empty picture or lyric still counts.
            return !string.IsNullOrEmpty(music.Url);
        }

        /// <summary>
        /// 按编号请求接口,读出 JSON 中的一个字段
        /// </summary>
        private string Read(string types, string id, string field)
        {
            // A field absent from the JSON reads as null through the JToken cast.
            return (string)JObject.Parse(Get(types, "id=" + Uri.EscapeDataString(id)))[field];
        }

        private string Get(string types, string query)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                // Only the source and the name or id values are escaped; the rest of the query is
                // appended as given.
                return client.DownloadString(ConfigurationManager.AppSettings["api"] + "?types=" + types
                    + "&source=" + Uri.EscapeDataString(source) + "&" + query);
            }
        }
    }
}
