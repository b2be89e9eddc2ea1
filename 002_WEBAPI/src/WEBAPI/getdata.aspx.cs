/*
 * Returns one track's data as JSON. Fields from the request build a Music, and a MusicBLL for its
 * source fills it in. Any exception is written into that same object, so the reply is always a
 * one-element list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL;
using Model;
using BLL;
namespace WEBAPI
{
    public class getdata : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Music music = new Music();
            try
            {
                // Request[...] looks in the query string, form, cookies and server variables, and
                // a missing key gives null.
                music.Source = Request["source"];
                music.Id = Request["id"];
                music.Name = Request["name"];
                music.Artist = Request["artist"];
                music.Album = Request["album"];
                music.PicId = Request["picid"];

                MusicBLL bll = new MusicBLL(music.Source);
                bll.GetData(music);
            }
            catch (Exception ex)
            {
                // On error the fields carry the message in Name, the exception type in Artist and
                // the throwing method in Album.
                music.Name = ex.Message;
                music.Artist = ex.GetType().ToString();
                music.Album = ex.TargetSite.ToString();
            }
            Response.Write( Music.ListToJson(new List<Music>()
            {
                music
            }));
        }


    }
}
