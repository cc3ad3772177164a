using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Updating;
using HR.Module.Melviria;
using HR.Module.Misc;

namespace HR.Module.DatabaseUpdate
{
    // The code reads "the first record" of these classes: each gets its one record when it has none.
    public class Updater : ModuleUpdater
    {
        public Updater(ObjectSpace objectSpace, Version currentDBVersion) : base(objectSpace, currentDBVersion) { }

        public override void UpdateDatabaseAfterUpdateSchema()
        {
            base.UpdateDatabaseAfterUpdateSchema();
            if (ObjectSpace.FindObject<MelviriaZhanghao>(null) == null) ObjectSpace.CreateObject<MelviriaZhanghao>().Save();
            if (ObjectSpace.FindObject<LianxiMelviria>(null) == null) ObjectSpace.CreateObject<LianxiMelviria>().Save();
            if (ObjectSpace.FindObject<Config>(null) == null) ObjectSpace.CreateObject<Config>().Save();
        }
    }
}
