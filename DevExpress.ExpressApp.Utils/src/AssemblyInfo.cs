namespace DevExpress.ExpressApp.Utils {
    class AssemblyInfo {
        public const string Version = "9.2.4.0";
        public const string FileVersion = "9.2.4.0";
    }
}
