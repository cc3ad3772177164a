using DevExpress.ExpressApp;

namespace HR.Module.Win
{
    // The Windows module: its assembly brings the controllers, editors and Model.xafml.
    public sealed class HRModuleWin : ModuleBase
    {
        public HRModuleWin()
        {
            this.RequiredModuleTypes.Add(typeof(HR.Module.HRModule));
        }
    }
}
