/*
 * Checks that MelviriaHelper.UpdateSoftLogin records the install in site.xml under the module
 * test's Dir: first as the signed-in member, then, after the account's password is set to a wrong
 * one, as the company from QiyeXinxi, added after the earlier entry.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HR.Module;
using HR.Module.Info;
using HR.Module.Melviria;
using Xunit;

namespace HR.Tests.Module
{
    public class SoftLoginTests : ModuleTest
    {
        /// <summary>
        /// Flattens each SoftLogin element, in document order, to Name/MemID/Mac, giving one string
        /// per recorded entry.
        /// </summary>
        string[] Reports() => XDocument.Load(Path.Combine(Dir, "site.xml")).Root.Elements("SoftLogin")
            .Select(e => (string)e.Attribute("Name") + "/" + (string)e.Attribute("MemID") + "/" + (string)e.Attribute("Mac")).ToArray();

        [Fact]
        public void The_install_is_reported_as_the_signed_in_member_else_as_the_company()
        {
            var os = SignedIn("");
            var q = os.CreateObject<QiyeXinxi>();
            q.Name = "嘉禾电子";
            q.GongsiDianhua = "0755-1";
            os.CommitChanges();
            MelviriaHelper.UpdateSoftLogin(os);
            Assert.Equal(new[] { "hr/7/K1" }, Reports());

            MelviriaZhanghao.GetMelviriaZhanghao(os).Password = "wrong";
            MelviriaHelper.UpdateSoftLogin(os);
            Assert.Equal(new[] { "hr/7/K1", "嘉禾电子/0/0755-1" }, Reports());
        }
    }
}
