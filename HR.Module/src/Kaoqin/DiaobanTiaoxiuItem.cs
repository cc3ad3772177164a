/*
 * A persisted XPO child record that belongs to one DiaobanTiaoxiu. It holds an original date, a
 * new date and a note, and owns an aggregated collection of DiaobanTiaoxiuBanduan records. Both
 * dates start at today's date when the object is first created.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo.DB;
using DevExpress.Persistent.BaseImpl;
namespace HR.Module.Kaoqin
{
	[DevExpress.Xpo.DisplayName("调班调休项目"), DefaultClassOptions]
	public class DiaobanTiaoxiuItem : BaseObject
	{
		public DiaobanTiaoxiuItem(Session session) : base(session) { }
		public override void AfterConstruction()
		{
			base.AfterConstruction();
			// AfterConstruction runs only for newly created objects, not for ones loaded from the
			// database, so stored dates are never overwritten. Now.Date gives local midnight, so
			// the time part is zero.
			YuanRiqi = DateTime.Now.Date;
			XinRiqi = DateTime.Now.Date;
		}
		/// <summary>
		/// The association name must match the one on the collection side in DiaobanTiaoxiu for XPO
		/// to pair the two ends.
		/// </summary>
		[DevExpress.Xpo.DisplayName("调班调休"), Association("FK_DiaobanTiaoxiu_ItemMX")]
		public DiaobanTiaoxiu DiaobanTiaoxiu
		{
			get { return GetPropertyValue<DiaobanTiaoxiu>("DiaobanTiaoxiu"); }
			set { SetPropertyValue<DiaobanTiaoxiu>("DiaobanTiaoxiu", value); }
		}
		[DevExpress.Xpo.DisplayName("原日期")]
		public DateTime YuanRiqi
		{
			get { return GetPropertyValue<DateTime>("YuanRiqi"); }
			set { SetPropertyValue<DateTime>("YuanRiqi", value); }
		}
		[DevExpress.Xpo.DisplayName("新日期")]
		public DateTime XinRiqi
		{
			get { return GetPropertyValue<DateTime>("XinRiqi"); }
			set { SetPropertyValue<DateTime>("XinRiqi", value); }
		}
		[DevExpress.Xpo.DisplayName("备注")]
		public string Beizhu
		{
			get { return GetPropertyValue<string>("Beizhu"); }
			set { SetPropertyValue<string>("Beizhu", value); }
		}
		/// <summary>
		/// Because the collection is marked Aggregated, XPO treats the DiaobanTiaoxiuBanduan
		/// children as part of this item, so they are deleted along with it.
		/// </summary>
		[Association("FK_DiaobanTiaoxiuItem_BanduanMX"), DevExpress.Xpo.DisplayName("新班段"), Aggregated]
		public XPCollection<DiaobanTiaoxiuBanduan> DiaobanTiaoxiuBanduans
		{
			get
			{
				return GetCollection<DiaobanTiaoxiuBanduan>("DiaobanTiaoxiuBanduans");
			}
		}
	}
}
