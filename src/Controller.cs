using System;

namespace Platform
{
    /// <summary>
    /// Controller
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// Log
        /// </summary>
        MyLog log = MyLog.Instance;
        /// <summary>
        /// Board access goes through the shared clsFPGA instance, not through a separate one per
        /// controller.
        /// </summary>
        clsFPGA fpga = clsFPGA.Instance;

        public clsButton m_clsButton;
        public clsMeters m_clsMeters;
        public clsDataModel m_clsDataModel;
        public clsEEPROMData m_clsEEPROMData;
        /// <summary>
        /// constructor
        /// </summary>
        public Controller()
        {
            // A failure while building any service is logged and thrown on, so no half-built
            // controller is handed out.
            try
            {
                m_clsDataModel = new clsDataModel();
                // Meters take the data model, so the data model has to be built first.
                m_clsMeters = new clsMeters(m_clsDataModel);
                m_clsButton = new clsButton();

                m_clsEEPROMData = new clsEEPROMData();

                // The board is opened only on machine type 1, and stop() closes it under the same
                // condition.
                if (SystemDef.MACHINE_TYPE == 1)
                {
                    fpga.Init_FPGA();
                }
            }
            catch (System.Exception e)
            {
                log.WriteExLog("%platform : Controller@Controller()  exception :" +
                               e.Message);
                throw;
            }
        }

        public bool start()
        {
            Boolean rlt = m_clsDataModel.start();
            rlt &= m_clsMeters.start();
          
            return rlt;
        }

        /// <summary>
        /// Shutdown runs in the reverse order of start(), so meters stop before the data model they
        /// depend on. The board opened by the constructor is closed here, and the finalizer then
        /// has nothing left to close.
        /// </summary>
        public bool stop()
        {
            m_clsMeters.stop();
            m_clsDataModel.stop();
            if (SystemDef.MACHINE_TYPE == 1)
            {
                fpga.Close_FPGA();
            }
            GC.SuppressFinalize(this);

            return true;
        }

        /// <summary>
        /// Runs only for a controller that was never stopped. Finalizer code runs on the collector
        /// thread at a time nobody controls, so the board may stay open long after such a
        /// controller is last used.
        /// </summary>
        ~Controller()
        {
            if (SystemDef.MACHINE_TYPE == 1)
            {
                fpga.Close_FPGA();
            }

            m_clsDataModel = null;
            m_clsEEPROMData = null;
        }

    }
}
