/*
 * Defines a byte-sized two-value memory state: Clear is 0, NonClear is 1.
 */
namespace Platform
{
    public class State
    {
        public enum MemoryState : byte
        {
            Clear = 0x00,
            NonClear = 0x01
        }
    }
}
