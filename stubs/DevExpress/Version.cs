// Stand-in for DevExpress: the assembly takes its version from DevExpress.ExpressApp.Utils.AssemblyInfo.
using System.Reflection;

[assembly: AssemblyVersion(DevExpress.ExpressApp.Utils.AssemblyInfo.Version)]
[assembly: AssemblyFileVersion(DevExpress.ExpressApp.Utils.AssemblyInfo.FileVersion)]
