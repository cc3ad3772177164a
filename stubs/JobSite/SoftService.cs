// Stand-in for the job site's web service: the site's news and documents, and the report of an install.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Goodjob.Software.ServiceLayer.SoftService
{
    public partial class ArticleInfo
    {
        public string Title, UrlPath;
    }

    public partial class DocsInfo
    {
        public string Title, UrlPath;
    }

    public partial class SoftService
    {
        public ArticleInfo[] GetArticleInfoList() => Site.Use(r => r.Elements("Article")
            .Select(e => new ArticleInfo { Title = (string)e.Attribute("Title"), UrlPath = Site.Page((string)e.Attribute("UrlPath")) }).ToArray());

        public DocsInfo[] GetDocsInfoList() => Site.Use(r => r.Elements("Doc")
            .Select(e => new DocsInfo { Title = (string)e.Attribute("Title"), UrlPath = Site.Page((string)e.Attribute("UrlPath")) }).ToArray());

        // Keeps one SoftLogin record per name and MAC: member id, last report and number of reports.
        public void UpdateSoftLogin(string name, int memid, string mac) => Site.Use(r =>
        {
            name = name ?? ""; mac = mac ?? "";
            var e = r.Elements("SoftLogin").FirstOrDefault(x => (string)x.Attribute("Name") == name && (string)x.Attribute("Mac") == mac);
            if (e == null) r.Add(e = new XElement("SoftLogin", new XAttribute("Name", name), new XAttribute("Mac", mac)));
            e.SetAttributeValue("MemID", memid);
            e.SetAttributeValue("Date", DateTime.Now.ToString("s"));
            e.SetAttributeValue("Count", Site.Int(e, "Count") + 1);
            return 0;
        });
    }
}
