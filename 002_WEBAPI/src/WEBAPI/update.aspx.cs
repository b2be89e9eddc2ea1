/*
 * Answers update checks with a VersionInfo and writes it out as Base64 text made by ConvertEx. It
 * holds a fixed UI version, time, notes and download addresses, plus the version of the DAL
 * assembly loaded on the server.
 */
using System;
using System.Web;
using System.Web.UI;
using Helper;
using Update;
namespace WEBAPI
{
    public class update : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            VersionInfo info = new VersionInfo();

            info.UIVersion = new Version("1.0.0.4");
            info.Time =new DateTime(2020,12,15);
            // Read from the deployed DAL assembly, so this follows whichever DLL is installed
            // rather than a fixed value.
            info.DALVersion = System.Reflection.Assembly.Load("DAL").GetName().Version;
            info.Description = "更换序列化格式为json\r\n" +
                "本次更新完毕将清空播放列表\r\n"+
                "建议更新,否则无法使用在线解析\r\n"+
                "密码:<password>";
            info.DALUrl = "http://updates.example/DAL.dll";
            info.Url = "https://downloads.example/share";

            Response.Write(ConvertEx.ObjectToBase64(info));



        }
    }
}
