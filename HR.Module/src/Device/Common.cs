namespace HR.Module.Device
{
    public static class Common
    {
        // The ways an attendance device can be reached.
        public static readonly string[] CommunicationModes = { "TCP/IP", "RS232", "RS485", "USB" };
    }
}
