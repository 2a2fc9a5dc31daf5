namespace teacherAssistant.ViewModels
{
    /// <summary>
    /// 通知参数
    /// </summary>
    public class NotifyData
    {
        public string Title { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// MainWindow uses this as the downloaded file's name.
        /// </summary>
        public string Times { get; set; }

        public string Seconds { get; set; }
    }
}
