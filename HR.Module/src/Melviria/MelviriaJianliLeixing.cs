namespace HR.Module.Melviria
{
    // The numbers are the kinds the job site takes.
    public enum MelviriaJianliLeixing { YingPin = 1, XiaZai = 2, TuiJian = 3 }
}
