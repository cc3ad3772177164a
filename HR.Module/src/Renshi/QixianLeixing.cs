namespace HR.Module.Renshi
{
    // 2 is the open-ended term: Hetong disables the end date for it.
    public enum QixianLeixing { GudingQixian, WanchengRenwu, WuGudingQixian }
}
