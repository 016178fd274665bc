namespace TelvoNix.Core.Models
{
    public class Urls
    {
        public const string BASE_URL = "https://www.mygarritor.example";


        /// <summary>
        /// The placeholders are filled by string.Format in this order: action, mcode, pin, date,
        /// time, method and cld. The query separators are written as &amp;amp;.
        /// </summary>
        public const string CHECK_IN_OUTPIN = "/garritor/WRTALog_logaction.aspx?action={0}&amp;mcode={1}&amp;pin={2}&amp;cdate={3}&amp;ctime={4}&amp;source=1&amp;method={5}&amp;cld={6}";
        /// <summary>
        /// Same as the PIN template, except the client value is sent as cli.
        /// </summary>
        public const string CHECK_IN_OUTTEL = "/garritor/WRTALog_logaction.aspx?action={0}&amp;mcode={1}&amp;pin={2}&amp;cdate={3}&amp;ctime={4}&amp;source=1&amp;method={5}&amp;cli={6}"; 
    }
}
