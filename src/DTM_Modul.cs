namespace WpfApplication1
{
    internal class DTM_Modul
    {
        private Dev_Com_PU4x MFP2;

        public void SetDevice(ref Dev_Com_PU4x device)
        {
            MFP2 = device;
        }
        public void ClearDevice()
        {
            // After this, every init call sends nothing until SetDevice is called again.
            MFP2 = null;
        }

        /// <summary>
        /// For the PU42, the RALVIDOR block goes last, so its DTT type, DTA offset and SMR value
        /// are the final ones the device receives.
        /// </summary>
        public void DTM_FirstINIT_PU42()
        {
            if (MFP2 != null)
            {
                DTM_INIT_MAHR();
                DTM_INIT_DALLAVEL();
                DTM_INIT_SOLARTRON();
                DTM_INIT_MARPOSS();
                DTM_INIT_RALVIDOR_HIGH();
            }
        }

        /// <summary>
        /// For the PU41, RALVIDOR goes first and DALLAVEL last, so DALLAVEL's DTT, DTA 30.0 and SMR 2000
        /// are the final values sent. Keep each model's order when adding a probe type.
        /// </summary>
        public void DTM_FirstINIT_PU41()
        {
            if (MFP2 != null)
            {
                DTM_INIT_RALVIDOR_HIGH();
                DTM_INIT_MAHR();
                DTM_INIT_SOLARTRON();
                DTM_INIT_MARPOSS();
                DTM_INIT_DALLAVEL();
            }
        }

        /// <summary>
        /// Parameter RALVIDOR
        /// </summary>
        private void DTM_INIT_RALVIDOR_HIGH()
        {
            // The null check is repeated so this block sends nothing when called on its own
            // without a device.
            if (MFP2 != null)
            {

                // Every setting goes to channel 0 and then to channel 1 with the same values, so
                // change both lines together.
                MFP2.GetSettings("DTT,0,0");                //RALVIDOR 
                MFP2.GetSettings("DTT,1,0");                //RALVIDOR 

                MFP2.GetSettings("DTM,0,20000,3000,172.0,1.0,0.0");
                MFP2.GetSettings("DTM,1,20000,3000,172.0,1.0,0.0");

                MFP2.GetSettings("DTK,0,3966");
                MFP2.GetSettings("DTK,1,3966");

                MFP2.GetSettings("DTKP,0,0");
                MFP2.GetSettings("DTKP,1,0");

                // DTA and SMR take no channel number, so each later block sends its own value
                // after the earlier one.
                MFP2.GetSettings("DTA,50.0");               //offset für angezeigte Verfahrweg
                // 9000 ms is 9 s, longer than the 2000 ms the other probe types send.
                MFP2.GetSettings("SMR,9000");               // in ms
                // DTS for both channels ends each block, after all of that block's parameters have
                // been sent.
                MFP2.GetSettings("DTS,0");
                MFP2.GetSettings("DTS,1");
            }
        }

        /// <summary>
        /// Paramter DALLAVEL
        /// </summary>
        private void DTM_INIT_DALLAVEL()
        {
            if (MFP2 != null)
            {
                MFP2.GetSettings("DTT,0,2");               //DALLAVEL
                MFP2.GetSettings("DTT,1,2");

                MFP2.GetSettings("DTM,0,13000,3000,73.75,1.0,0.0"); //Verfahrweg
                MFP2.GetSettings("DTM,1,13000,3000,73.75,1.0,0.0");

                MFP2.GetSettings("DTK,0,79");
                MFP2.GetSettings("DTK,1,79");

                MFP2.GetSettings("DTKP,0,0");
                MFP2.GetSettings("DTKP,1,0");

                MFP2.GetSettings("DTA,30.0");
                MFP2.GetSettings("SMR,2000");               // in ms
                MFP2.GetSettings("DTS,0");
                MFP2.GetSettings("DTS,1");
            }
        }
        /// <summary>
        /// Paramter MAHR
        /// </summary>
		private void DTM_INIT_MAHR()
        {
            if (MFP2 != null)
            {
                MFP2.GetSettings("DTT,0,1");                //MAHR
                MFP2.GetSettings("DTT,1,1");

                MFP2.GetSettings("DTM,0,19400,5000,192.0,1.0,0");        //Verfahrweg
                MFP2.GetSettings("DTM,1,19400,5000,192.0,1.0,0");

                MFP2.GetSettings("DTK,0,86");
                MFP2.GetSettings("DTK,1,86");

                MFP2.GetSettings("DTKP,0,0");
                MFP2.GetSettings("DTKP,1,0");

                MFP2.GetSettings("DTA,50.0");
                MFP2.GetSettings("SMR,2000");               // in ms
                MFP2.GetSettings("DTS,0");
                MFP2.GetSettings("DTS,1");
            }
        }

        private void DTM_INIT_SOLARTRON()
        {

            if (MFP2 != null)
            {
                MFP2.GetSettings("DTT,0,3");                //Solartron minus 2V
                MFP2.GetSettings("DTT,1,3");

                MFP2.GetSettings("DTM,0,5000,3000,200.0,1.0,0");        //Verfahrweg
                MFP2.GetSettings("DTM,1,5000,3000,200.0,1.0,0");

                MFP2.GetSettings("DTK,0,2169");
                MFP2.GetSettings("DTK,1,2169");

                MFP2.GetSettings("DTKP,0,52");              //Korrekturspannung für 14mm
                MFP2.GetSettings("DTKP,1,52");              //Korrekturspannung für 14mm

                MFP2.GetSettings("DTA,50.0");               //offset für angezeigte Verfahrweg

                MFP2.GetSettings("SMR,2000");               // in ms
                MFP2.GetSettings("DTS,0");
                MFP2.GetSettings("DTS,1");
            }
        }

        private void DTM_INIT_MARPOSS()
        {

            if (MFP2 != null)
            {

                MFP2.GetSettings("DTT,0,4");                //Marposs
                MFP2.GetSettings("DTT,1,4");

                MFP2.GetSettings("DTM,0,7500,3500,230.0,1.0,0");        //Verfahrweg
                MFP2.GetSettings("DTM,1,7500,3500,230.0,1.0,0");

                MFP2.GetSettings("DTK,0,120");
                MFP2.GetSettings("DTK,1,120");

                MFP2.GetSettings("DTKP,0,43");              //Korrekturspannung für 16,0mm
                MFP2.GetSettings("DTKP,1,43");              //Korrekturspannung für 16,0mm

                MFP2.GetSettings("DTA,50.0");               //offset für angezeigte Verfahrweg

                MFP2.GetSettings("SMR,2000");               // in ms
                MFP2.GetSettings("DTS,0");
                MFP2.GetSettings("DTS,1");
            }
        }
    }
}
