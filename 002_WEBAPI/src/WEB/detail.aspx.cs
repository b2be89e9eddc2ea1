/*
 * Shows the music that demo.aspx left in Session["temp"]. It loads the track's data through a
 * MusicBLL for its source and falls back to a similarity search when that fails. It then fills the
 * labels, the album image, an autoplaying audio tag and the lyric list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Model;
using BLL;

namespace WEB
{
    public class detail : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblName;
        protected Label lblArtist;
        protected Label lblAlbum;
        protected HyperLink lblUrl;
        protected Image picAlbum;
        protected ListBox lrcView;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Music temp = Session["temp"] as Music;
                if (temp == null)
                {
                    // With no session entry there is nothing to show, so the user goes back to the
                    // search page.
                    Response.Redirect("demo.aspx");
                    return;
                }

                MusicBLL bll = new MusicBLL(temp.Source);
                if (!bll.GetData(temp))
                {
                    // Takes a replacement match at similarity 0.75. Everything below shows
                    // whichever music this returns.
                    temp = bll.ReSearch(temp, 0.75);
                }

                lblName.Text = temp.Name;
                lblArtist.Text = temp.Artist;
                lblAlbum.Text = temp.Album;
                lblUrl.NavigateUrl = temp.Url;
                // The address is attribute-encoded before it is placed in the src attribute.
                Response.Write(string.Format("<audio src=\"{0}\"  autoplay=\"autoplay\"></audio>", HttpUtility.HtmlAttributeEncode(temp.Url)));
                picAlbum.ImageUrl = temp.PicUrl;
                if (temp.Lrc != null)
                {
                    Lyric lrc = temp.GetLrc();
                    foreach (var item in lrc.Words)
                    {
                        // Each lyric line shows its Word text and carries Export as the item
                        // value.
                        lrcView.Items.Add(new ListItem(item.Word, item.Export));
                    }
                }

            }
        }
    }
}
