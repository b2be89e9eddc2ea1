/*
 * Search page. On first load it writes a script alert into the response and fills the source list.
 * A search builds a MusicBLL for the chosen source, binds the first page of results to the grid
 * and keeps the list in ViewState. Row commands find the clicked music in that list by row index.
 * They then either resolve its address and redirect to it, or hand it to detail.aspx through
 * Session["temp"].
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLL;
using Model;
using DAL;

namespace WEB
{
    public class demo : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList cboSource;
        protected TextBox txtWord;
        protected Button btnSearch;
        protected GridView dgvMusic;

        /// <summary>
        /// Kept in ViewState so the search results survive postbacks. Row commands index into it,
        /// so it is null until a search has run.
        /// </summary>
        public List<Music> Result
        {
            get
            {
                return this.ViewState["result"] as List<Music>;
            }
            set
            {
                this.ViewState["result"] = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // This runs only on the first GET, because postbacks keep the dropdown items from
            // ViewState.
            if (!IsPostBack)
            {
                string jscript = "<script type=\"text/javascript\">\n";
                jscript +="alert(\"病毒无情人有情,露一下脸行不行?\\n" +
                    "世界上最遥远的距离不是天涯海角,\\n" +
                    "而是我站在你面前,却看不见你的容颜.\");";
                jscript += "</script>";
                Response.Write(jscript);
                LoadSources();
            }
        }
        public void LoadSources()
        {
            cboSource.Items.Clear();
            foreach (var item in Info.Sources)
            {
                if (item.Enabled)
                {
                    // The third argument is the item's Enabled flag, so sources without web
                    // support are listed but cannot be chosen.
                    cboSource.Items.Add(new ListItem(item.DisplayName, item.Value, item.SupportWeb));
                }
            }
            if (cboSource.Items.Count > 0)
            {
                cboSource.SelectedIndex = 0;
            }
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {
            MusicBLL bll = new MusicBLL(cboSource.SelectedValue);
            // Always fetches page 1 with 20 rows.
            Result = bll.Search(txtWord.Text,1,20);
            dgvMusic.DataSource = Model.Music.ModelToTable(Result);
            dgvMusic.DataBind();

        }

        protected void dgvMusic_DataBinding(object sender, EventArgs e)
        {
            
        }

        protected void dgvMusic_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandArgument is the row index. It matches a position in Result only because the
            // grid is bound from this same list, in the same order.
            Music music = Result[Convert.ToInt32(e.CommandArgument)];
            switch (e.CommandName)
            {
                case "play":                  
                   
                    MusicBLL bll = new MusicBLL(music.Source);
                    bll.GetData(music);
                    // Redirect ends the response, so the break below is not reached on this path.
                    Response.Redirect(music.Url);
                   
                    break;
                case "detail":
                    // detail.aspx reads this key and sends the user back to this page when it is
                    // missing.
                    Session["temp"] = music;
                    Response.Redirect("detail.aspx?");
                    break;
                default:
                    break;
            }
        }
    }
}
