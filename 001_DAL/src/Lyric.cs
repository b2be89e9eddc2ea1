/*
 * Parses LRC lyric text into timed lines sorted by time, and writes each line back out in the
 * [mm:ss.xx] form. A line that carries several time tags becomes one entry per tag, all sharing
 * the same text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Model
{
    /// <summary>
    /// 歌词
    /// </summary>
    public class Lyric
    {
        /// <summary>
        /// 按时间排序的歌词行
        /// </summary>
        public List<LyricWord> Words { get; private set; }

        /// <summary>
        /// 解析 LRC 文本
        /// </summary>
        public Lyric(string lrc)
        {
            List<LyricWord> words = new List<LyricWord>();
            foreach (string line in lrc.Split('\n'))
            {
                // Strips every bracketed tag, timing or not, so the text is what remains; a line
                // holding only tags gives an empty word.
                string word = Regex.Replace(line, @"\[[^\]]*\]", "").Trim();
                // Only [m:ss] or [m:ss.fff] tags match; tags such as [ar:name] add no entry.
                foreach (Match time in Regex.Matches(line, @"\[(\d+):(\d+(\.\d+)?)\]"))
                {
                    double seconds = double.Parse(time.Groups[2].Value, CultureInfo.InvariantCulture);
                    // E.g. [01:02.345] gives 1 minute plus round(2.345*1000)=2345 ms, i.e.
                    // 00:01:02.345.
                    words.Add(new LyricWord(TimeSpan.FromMinutes(int.Parse(time.Groups[1].Value))
                        + TimeSpan.FromMilliseconds(Math.Round(seconds * 1000)), word));
                }
            }
            // OrderBy is stable, so lines with equal times keep their file order.
            Words = words.OrderBy(w => w.Time).ToList();
        }
    }

    /// <summary>
    /// 一行歌词
    /// </summary>
    public class LyricWord
    {
        /// <summary>
        /// 时间
        /// </summary>
        public TimeSpan Time { get; private set; }

        /// <summary>
        /// 歌词文字
        /// </summary>
        public string Word { get; private set; }

        /// <summary>
        /// 导出为 [mm:ss.xx]文字
        /// </summary>
        public string Export
        {
            // Hundredths are truncated: 2345 ms gives 34, so [01:02.34]; minutes come from
            // TotalMinutes, so 60 or more are not wrapped into hours.
            get { return string.Format("[{0:00}:{1:00}.{2:00}]{3}", (int)Time.TotalMinutes, Time.Seconds, Time.Milliseconds / 10, Word); }
        }

        public LyricWord(TimeSpan time, string word)
        {
            Time = time;
            Word = word;
        }
    }
}
