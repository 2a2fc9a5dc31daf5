namespace teacherAssistant.ViewModels
{
    /// <summary>
    /// 滚动文字参数
    /// </summary>
    internal class ScrollData
    {
        /// <summary>
        /// Every value arrives as text. ScrollWindow parses times and playSpeed and falls back to 1
        /// when either fails to parse.
        /// </summary>
        public string content { get; set; }

        public string playSpeed { get; set; }

        public string scriptSite { get; set; }

        public string times { get; set; }

        public string rgba { get; set; }

        public string scriptColor { get; set; }

        public string scriptSize { get; set; }

        public string background { get; set; }

        public string pellucidity { get; set; }
    }
}
