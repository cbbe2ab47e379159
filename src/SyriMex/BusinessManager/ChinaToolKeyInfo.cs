/*
 * Holds twelve string auto-properties, each null until assigned. Counts are kept as unparsed text,
 * and no member checks or converts a value.
 */
namespace SyriMex.BusinessManager
{
    public class ChinaToolKeyInfo
    {
        public string id { get; set; }
        public string num { get; set; }
        public string kw { get; set; }
        public string key { get; set; }
        public string main { get; set; }
        public string index { get; set; }
        public string fsfs { get; set; }
        public string bdslsum { get; set; }
        public string host1 { get; set; }
        public string host { get; set; }
        public string keysinfo { get; set; }
        public string keytrue { get; set; }
    }
}
