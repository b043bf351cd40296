using System;

namespace Platform
{
    /// <summary>
    /// The cabinet's buttons: outputs and inputs of the board's GPIO set 0. IDs start at 1.
    /// </summary>
    public class clsButton
    {
        private const byte GPIO_SET = 0;

        public Boolean SetButtonOutputByID(byte index, byte bVoltage)
        {
            return clsFPGA.CallDriver(() => CFPGADrvBridge.FD_SetGPOByIndex(GPIO_SET, (byte)(index - 1), bVoltage), "clsButton@SetButtonOutputByID()");
        }

        /// <summary>
        /// A failure reads as 1, high voltage.
        /// </summary>
        public byte GetButtonInputByID(byte index)
        {
            byte level = 1;
            if (!clsFPGA.CallDriver(() => CFPGADrvBridge.FD_GetGPIByIndex(GPIO_SET, (byte)(index - 1), ref level), "clsButton@GetButtonInputByID()"))
            {
                level = 1;
            }
            return level;
        }
    }
}
