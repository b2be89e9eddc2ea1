/*
 * Searches one source for a word and returns one page of results as a JSON list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model;
using BLL;

namespace WEBAPI
{
    public class search : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            List<Music> mdatas = new List<Music>();
            try
            {
                MusicBLL bll = new MusicBLL(Request["source"]);
                string word = Request["word"];
                // A missing page or num gives 0 through Convert.ToInt32.
                int pageIndex = Convert.ToInt32(Request["page"]);
                int pageNum = Convert.ToInt32(Request["num"]);
                mdatas.AddRange(bll.Search(word, pageIndex, pageNum));

            }
            catch (Exception ex)
            {
                // AddRange runs only after Search returns, so on error the list holds just this
                // one entry. It carries the message in Name, the exception type in Artist and the
                // throwing method in Album.
                Music temp = new Music();
                temp.Name = ex.Message;
                temp.Artist = ex.GetType().ToString();
                temp.Album = ex.TargetSite.ToString();
                mdatas.Add(temp);
            }
            Response.Write(Music.ListToJson(mdatas));
           
        }


    }
}
