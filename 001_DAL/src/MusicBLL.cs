/*
 * Searches and fetches songs through one source's data access, and re-finds a song across all
 * enabled sources by fuzzy matching on name and artist. ReSearch builds a fresh instance per
 * source for each search and fetch; the parameterless constructor leaves dal unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using IDAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 歌曲业务
    /// </summary>
    public class MusicBLL
    {
        private IMusic dal;

        /// <summary>
        /// 使用指定音源
        /// </summary>
        public MusicBLL(string source)
        {
            dal = new WebMusic(source);
        }

        /// <summary>
        /// 仅用于 ReSearch
        /// </summary>
        public MusicBLL()
        {
        }

        public List<Music> Search(string word, int page, int num)
        {
            return dal.Search(word, page, num);
        }

        public bool GetData(Music music)
        {
            return dal.GetData(music);
        }

        /// <summary>
        /// 在各启用音源中找相似度不低于 similar 且能取得链接的最佳歌曲,找不到则返回原歌曲
        /// </summary>
        public Music ReSearch(Music music, double similar)
        {
            List<Music> hits = new List<Music>();
            foreach (MusicSource source in Info.Sources)
            {
                if (source.Enabled)
                {
                    // Searches by name and artist joined with a space, taking only page 1, up to
                    // 10 hits per source.
                    hits.AddRange(new MusicBLL(source.Value).Search(music.Name + " " + music.Artist, 1, 10));
                }
            }
            // Drops hits below the threshold and tries the rest best first; equal scores keep
            // search order.
            foreach (var hit in hits.Select(h => new { Music = h, Score = Similar(h, music) })
                .Where(h => h.Score >= similar).OrderByDescending(h => h.Score))
            {
                // The first hit whose own source yields a URL wins; later hits are never fetched.
                if (new MusicBLL(hit.Music.Source).GetData(hit.Music))
                {
                    return hit.Music;
                }
            }
            return music;
        }

        /// <summary>
        /// 歌名与歌手的平均相似度,1 为相同
        /// </summary>
        private static double Similar(Music a, Music b)
        {
            return (Similar(a.Name, b.Name) + Similar(a.Artist, b.Artist)) / 2;
        }

        /// <summary>
        /// 1 - 编辑距离 / 较长的长度
        /// </summary>
        private static double Similar(string a, string b)
        {
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++)
            {
                for (int j = 0; j <= b.Length; j++)
                {
                    // Edit-distance table: row and column 0 cost i+j; otherwise the cheapest of
                    // delete, insert, or substitute (free on a match).
                    d[i, j] = i == 0 || j == 0 ? i + j : Math.Min(Math.Min(d[i - 1, j], d[i, j - 1]) + 1,
                        d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                }
            }
            // E.g. "abc" vs "abd": distance 1, longer length 3, giving 0.67; Max(1, …) makes two
            // empty strings score 1.
            return 1 - (double)d[a.Length, b.Length] / Math.Max(1, Math.Max(a.Length, b.Length));
        }
    }
}
