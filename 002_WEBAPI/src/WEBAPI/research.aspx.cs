/*
 * Finds the closest match for an artist and name at a similarity the caller gives, and returns it
 * as a one-element JSON list. On failure the error is written into the Name, Artist and Album
 * fields instead.
 */
using Model;
using BLL;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WEBAPI
{
    public class research : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Music music = new Music();
            try
            {
                music.Artist = Request["artist"];
                music.Name = Request["name"];
                // A missing value gives 0, and the text is parsed with the server's culture.
                double similar = Convert.ToDouble(Request["similar"]);

                // Unlike the other endpoints, no source is passed here.
                MusicBLL bll = new MusicBLL();
                music = bll.ReSearch(music, similar);

            }
            catch (Exception ex)
            {
                music.Name = ex.Message;
                music.Artist = ex.GetType().ToString();
                music.Album = ex.TargetSite.ToString();
            }
            Response.Write(Music.ListToJson(new List<Music>() { music }));
        }
    }
}
