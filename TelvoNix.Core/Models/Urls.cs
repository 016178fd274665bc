namespace TelvoNix.Core.Models
{
    public class Urls
    {
        public const string BASE_URL = "https://www.mygarritor.example";


        /// <summary>
        /// The placeholders are filled by string.Format in this order: action, mcode, pin, date,
        /// time, method and cld. The query separators are plain &amp;.
        /// </summary>
        public const string CHECK_IN_OUTPIN = "/garritor/WRTALog_logaction.aspx?action={0}&mcode={1}&pin={2}&cdate={3}&ctime={4}&source=1&method={5}&cld={6}";
        /// <summary>
        /// Same as the PIN template, except the client value is sent as cli.
        /// </summary>
        public const string CHECK_IN_OUTTEL = "/garritor/WRTALog_logaction.aspx?action={0}&mcode={1}&pin={2}&cdate={3}&ctime={4}&source=1&method={5}&cli={6}"; 
    }
}
