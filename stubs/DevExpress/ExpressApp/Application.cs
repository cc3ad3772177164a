// Stand-in for XAF: the application, its modules, the database updater and the model file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    public class ModuleBase : Component
    {
        public List<Type> RequiredModuleTypes { get; } = new List<Type>();
    }

    public partial class XafApplication : Component
    {
        DataLayer layer;
        internal List<Type> ControllerTypes = new List<Type>();
        internal List<XElement> Model = new List<XElement>();
        internal List<Assembly> Assemblies = new List<Assembly>();

        public List<ModuleBase> Modules { get; } = new List<ModuleBase>();
        public string ConnectionString { get; set; }
        public string ApplicationName { get; set; }

        public void Setup()
        {
            for (int i = 0; i < Modules.Count; i++)
                foreach (var t in Modules[i].RequiredModuleTypes)
                    if (!Modules.Any(m => m.GetType() == t)) Modules.Add((ModuleBase)Activator.CreateInstance(t));
            Assemblies = Modules.Select(m => m.GetType().Assembly).Distinct().ToList();
            foreach (var a in Assemblies)
            {
                foreach (var n in a.GetManifestResourceNames().Where(n => n.EndsWith(".xafml")))
                    using (var s = a.GetManifestResourceStream(n)) Model.AddRange(XDocument.Load(s).Root.Elements());
                ControllerTypes.AddRange(a.GetTypes().Where(t => typeof(Controller).IsAssignableFrom(t) && !t.IsAbstract && t.Assembly != typeof(Controller).Assembly | t.Namespace == typeof(SystemModule.SystemModule).Namespace && t.GetConstructor(Type.EmptyTypes) != null));
            }
            layer = DataLayer.Open(ConnectionString);
            foreach (var t in Assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsSubclassOf(typeof(Updating.ModuleUpdater)) && !t.IsAbstract))
            {
                var os = CreateObjectSpace();
                ((Updating.ModuleUpdater)Activator.CreateInstance(t, os, new Version(0, 0, 0, 0))).UpdateDatabaseAfterUpdateSchema();
                os.CommitChanges();
            }
        }

        public ObjectSpace CreateObjectSpace() => new ObjectSpace(layer ?? (layer = DataLayer.Open(ConnectionString)));

        public ListView CreateListView(ObjectSpace objectSpace, Type objectType) => CreateListView(objectSpace, objectType.Name + "_ListView", objectType);
        public ListView CreateListView(ObjectSpace objectSpace, string listViewId) => CreateListView(objectSpace, listViewId, null);

        ListView CreateListView(ObjectSpace os, string id, Type t)
        {
            var x = Model.FirstOrDefault(e => e.Name == "ListView" && (string)e.Attribute("Id") == id);
            t = t ?? (x != null ? FindType((string)x.Attribute("Class")) : Assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(c => c.Name + "_ListView" == id)) ?? throw new ArgumentException(id);
            return new ListView(this, id, t, os, Data.Filtering.CriteriaOperator.Parse((string)x?.Attribute("Criteria"))) { Caption = (string)x?.Attribute("Caption") ?? Captions.Of(t) };
        }

        public DetailView CreateDetailView(ObjectSpace objectSpace, object obj) => new DetailView(this, obj.GetType().Name + "_DetailView", obj.GetType(), objectSpace, obj);

        internal Type FindType(string name) => name == null ? null : Assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null) ?? Type.GetType(name);
    }
}

namespace DevExpress.ExpressApp.SystemModule
{
    public sealed class SystemModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.Objects
{
    public sealed class BusinessClassLibraryCustomizationModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.Updating
{
    public class ModuleUpdater
    {
        /// <summary>
        /// The version argument is dropped here; XAF's ModuleUpdater keeps it as CurrentDBVersion.
        /// </summary>
        public ModuleUpdater(ObjectSpace objectSpace, Version currentDBVersion) { ObjectSpace = objectSpace; }
        public ObjectSpace ObjectSpace { get; }
        public virtual void UpdateDatabaseAfterUpdateSchema() { }
    }
}
