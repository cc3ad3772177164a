// Stand-in for the job site's web service: its data file, its settings and its page addresses.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Goodjob.Software.ServiceLayer
{
    public partial class Header
    {
        public string AccountID => Site.Setting("JobSiteAccountID");
        public string Pin => Site.Setting("JobSitePin");

        // page 1: post a job; page 2: a résumé's details.
        public string Url(string login, string password, int id, int page, int memId, int kind, string position, int jianliKu, int myUserId)
        {
            var sign = BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(login + ":" + password)), 0, 16).Replace("-", "");
            return Site.Page(string.Format(CultureInfo.InvariantCulture, "hr.aspx?page={0}&id={1}&mem={2}&kind={3}&pos={4}&ku={5}&uid={6}&user={7}&sign={8}",
                page, id, memId, kind, Uri.EscapeDataString(position ?? ""), jianliKu, myUserId, Uri.EscapeDataString(login ?? ""), sign));
        }
    }

    internal static class Site
    {
        static readonly object gate = new object();

        // appSettings first, then an environment variable of the same name.
        internal static string Setting(string key) => ConfigurationManager.AppSettings[key] ?? Environment.GetEnvironmentVariable(key);

        internal static string Page(string path)
        {
            var b = Setting("JobSiteBaseUrl");
            if (!Uri.TryCreate(b, UriKind.Absolute, out var u) || !u.IsLoopback || (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps))
                b = "http://127.0.0.1:8080/";
            return b.TrimEnd('/') + "/" + (path ?? "").TrimStart('/');
        }

        // Runs f on the data file's root; writes the file back when f changed it.
        internal static T Use<T>(Func<XElement, T> f)
        {
            lock (gate)
            {
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Setting("JobSiteDataFile") ?? "JobSite.xml");
                var doc = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("JobSite"));
                bool changed = false;
                doc.Changed += (s, e) => changed = true;
                var r = f(doc.Root);
                if (changed) doc.Save(path);
                return r;
            }
        }

        // The member the header names: its key, and the partner account when the file sets one.
        internal static XElement Member(XElement root, string accountID, string pin, string key)
        {
            if (key == null || !Fits(root, "AccountID", accountID) || !Fits(root, "Pin", pin)) return null;
            return root.Elements("Member").FirstOrDefault(m => (string)m.Attribute("Key") == key);
        }

        static bool Fits(XElement e, string name, string value) => e.Attribute(name) == null || (string)e.Attribute(name) == value;

        internal static int Int(XElement e, string name) => (int?)e?.Attribute(name) ?? 0;
        internal static DateTime Date(XElement e, string name) => (DateTime?)e?.Attribute(name) ?? DateTime.MinValue;

        // A data class from an element: each public field from the attribute of the same name.
        internal static T Read<T>(XElement e) where T : class, new()
        {
            if (e == null) return null;
            var o = new T();
            foreach (var f in typeof(T).GetFields())
            {
                var a = e.Attribute(f.Name);
                if (a != null) f.SetValue(o, Convert.ChangeType(a.Value, f.FieldType, CultureInfo.InvariantCulture));
            }
            return o;
        }
    }
}
