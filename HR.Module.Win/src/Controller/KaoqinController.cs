/*
 * Declares two in-memory data holders built on XPO's BaseObject. JisuanKaoqinBanduan holds an
 * employee, several TimeSpan values, four flags, a JiabanLeixing, a decimal, a Guid key and a
 * DateTime, and JisuanKaoqinQianka holds an employee and a DateTime. Both are marked
 * NonPersistent, so XPO maps no table for them and they are not stored in the database. Their
 * setters assign fields directly instead of going through SetPropertyValue, so changing a property
 * raises no XPO change notification.
 */
using System;

using DevExpress.Xpo;

using HR.Module.Renshi;
using HR.Module.Kaoqin;

namespace HR.Module.Win.Controller
{
    using DevExpress.Persistent.BaseImpl;


#region 排班相关

	[NonPersistent]
	public class JisuanKaoqinBanduan : BaseObject
	{
		/// <summary>
		/// The session is required by the BaseObject constructor.
		/// </summary>
		public JisuanKaoqinBanduan(Session session) : base(session) { }

		private Yuangong yuangong;
		public Yuangong Yuangong
		{
			get { return yuangong; }
			set { yuangong = value; }
		}

		/// <summary>
		/// These time fields are TimeSpan, so they carry no date of their own; GongzuoRi is the
		/// only DateTime in this class.
		/// </summary>
		private TimeSpan shangbanShijian;
		public TimeSpan ShangbanShijian
		{
			get { return shangbanShijian; }
			set { shangbanShijian = value; }
		}

		private TimeSpan xiabanShijian;
		public TimeSpan XiabanShijian
		{
			get { return xiabanShijian; }
			set { xiabanShijian = value; }
		}

		private TimeSpan kaishiQiandaoShijian;
		public TimeSpan KaishiQiandaoShijian
		{
			get { return kaishiQiandaoShijian; }
			set { kaishiQiandaoShijian = value; }
		}

		private TimeSpan jieshuQiandaoShijian;
		public TimeSpan JieshuQiandaoShijian
		{
			get { return jieshuQiandaoShijian; }
			set { jieshuQiandaoShijian = value; }
		}

		private TimeSpan kaishiQiantuiShijian;
		public TimeSpan KaishiQiantuiShijian
		{
			get { return kaishiQiantuiShijian; }
			set { kaishiQiantuiShijian = value; }
		}

		private TimeSpan jieshuQiantuiShijian;
		public TimeSpan JieshuQiantuiShijian
		{
			get { return jieshuQiantuiShijian; }
			set { jieshuQiantuiShijian = value; }
		}

		private TimeSpan qijianXiuxiKaishi;
		public TimeSpan QijianXiuxiKaishi
		{
			get { return qijianXiuxiKaishi; }
			set { qijianXiuxiKaishi = value; }
		}

		private TimeSpan qijianXiuxiJieshu;
		public TimeSpan QijianXiuxiJieshu
		{
			get { return qijianXiuxiJieshu; }
			set { qijianXiuxiJieshu = value; }
		}

		private bool zidongQiandao;
		public bool ZidongQiandao
		{
			get { return zidongQiandao; }
			set { zidongQiandao = value; }
		}

		private bool zidongQiantui;
		public bool ZidongQiantui
		{
			get { return zidongQiantui; }
			set { zidongQiantui = value; }
		}

		private bool isJiaban;
		public bool IsJiaban
		{
			get { return isJiaban; }
			set { isJiaban = value; }
		}

		private bool isKuatian;
		public bool IsKuatian
		{
			get { return isKuatian; }
			set { isKuatian = value; }
		}

		private JiabanLeixing jiabanLeixing;
		public JiabanLeixing JiabanLeixing
		{
			get { return jiabanLeixing; }
			set { jiabanLeixing = value; }
		}

        // "加班工时比"
		private decimal jiabanGongshibi;
		/// <summary>
		/// decimal keeps the ratio exact in base ten, with no binary rounding.
		/// </summary>
		public decimal JiabanGongshibi
		{
			get { return jiabanGongshibi; }
			set { jiabanGongshibi = value; }
		}

		// "班段";

		private Guid banduanKey;
		/// <summary>
		/// A bare Guid rather than an object reference, so XPO does not resolve it to an object.
		/// </summary>
		public Guid BanduanKey
		{
			get { return banduanKey; }
			set { banduanKey = value; }
		}

        // "工作日"
		private DateTime gongzuoRi;
        public DateTime GongzuoRi
		{
			get { return gongzuoRi; }
			set { gongzuoRi = value; }
		}
	}

	#endregion


	#region 签卡相关

    /// <summary>
    /// Follows the same pattern as the class above: one employee and one DateTime per instance.
    /// </summary>
    [NonPersistent]
	public class JisuanKaoqinQianka : BaseObject
	{
		public JisuanKaoqinQianka(Session session) : base(session) { }

		private Yuangong yuangong;
		public Yuangong Yuangong
		{
			get { return yuangong; }
			set { yuangong = value; }
		}

        // "签卡时间"
		private DateTime qiankaShijian;
		/// <summary>
		/// Unlike the TimeSpan fields above, this DateTime holds both a date and a time.
		/// </summary>
		public DateTime QiankaShijian
		{
			get { return qiankaShijian; }
			set { qiankaShijian = value; }
		}
	}

	#endregion


}
