namespace HR.Module.Misc
{
    // The job site's answers to a résumé download.
    public static class DownloadResumeStatus
    {
        public const int DownloadResumeSuccess = 1;
        public const int GuoqiMember = 2;
        public const int JustRegisterMember = 3;
        public const int OutDayResunmeNum = 4;
        public const int OutTotalDownNum = 5;
        public const int ResumeNotExist = 6;
    }
}
