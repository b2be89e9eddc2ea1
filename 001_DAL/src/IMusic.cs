using System.Collections.Generic;
using Model;

namespace IDAL
{
    /// <summary>
    /// 音源接口
    /// </summary>
    public interface IMusic
    {
        /// <summary>
        /// 搜索歌曲,page 从 1 起,每页 num 首
        /// </summary>
        List<Music> Search(string word, int page, int num);

        /// <summary>
        /// 填入链接、图片与歌词,返回是否取得链接
        /// </summary>
        bool GetData(Music music);
    }
}
