/*
 * Three handling outcomes for a MelviriaJianli; WeiChuli, value zero, is the default.
 */
namespace HR.Module.Melviria
{
    public enum MelviriaJianliChuliJiegou { WeiChuli, YuanGong, ToJianli }
}
