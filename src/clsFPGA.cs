using System;

namespace Platform
{
    /// <summary>
    /// Opens and closes the board through the native driver; one instance serves every controller.
    /// </summary>
    public class clsFPGA
    {
        private CFPGADrvBridge m_Bridge = new CFPGADrvBridge();

        private static readonly clsFPGA _instance = new clsFPGA();
        private clsFPGA()
        {

        }
        public static clsFPGA Instance
        {
            get
            {
                return _instance;
            }
        }

        public Boolean Init_FPGA()
        {
            return CallDriver(m_Bridge.FpgaPicInit, "clsFPGA@Init_FPGA()");
        }

        public Boolean Close_FPGA()
        {
            return CallDriver(CFPGADrvBridge.FpgaPic_Close, "clsFPGA@Close_FPGA()");
        }

        /// <summary>
        /// Runs one driver call and returns whether it answered FD_SUCCESS. Another status, or a
        /// driver library that cannot be loaded, is logged under caller and answered with false.
        /// </summary>
        internal static Boolean CallDriver(Func<int> call, String caller)
        {
            Boolean rlt = false;
            try
            {
                int status = call();
                rlt = status == (int)CFPGADrvBridge.STATUS.FD_SUCCESS;
                if (!rlt)
                {
                    MyLog.Instance.WriteExLog("%platform : " + caller + " status :" + (CFPGADrvBridge.STATUS)status);
                }
            }
            catch (Exception exp)
            {
                MyLog.Instance.WriteExLog("%platform : " + caller + " exception :" + exp.Message);
            }
            return rlt;
        }
    }
}
