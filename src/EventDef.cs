/*
 * Defines five byte-sized event codes, numbered 0 to 4, nested in a static class.
 */
namespace Platform
{
    public static class EventDef
    {
        public enum EventDefType : byte
        {
            OpenCredit = 0x00,
            WashCredit = 0x01,
            Sram_Error =0x02,
            Sram_Compare_Error =0x03,
            Sram = 0x04
        }
    }
}
