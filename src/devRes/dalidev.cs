/*
 * Holds the in-memory DALI configuration for two channels, with 64 devices and 17 groups each, and
 * exposes whichever channel is selected. mDaliDevConfig and mDaliGroupConfig read and replace the
 * arrays of the channel named by mChannel. Every access therefore depends on the last
 * ChangeChannel or InitConfig call.
 */
namespace FalconDemo.devRes 
{
    static class dalidev
    {
        static byte mChannel= 0;
        public static DaliConfigStruct[] TwoChannelConfig= new DaliConfigStruct[2];

        public static byte DaliChn{ get {return mChannel;} }

        public static DEVICE_CONFIG[] mDaliDevConfig
        {
            get{return TwoChannelConfig[mChannel].nDevice;}
            set{TwoChannelConfig[mChannel].nDevice = value;}
        }

        public static GROUP_CONFIG[] mDaliGroupConfig
        {
            get{return TwoChannelConfig[mChannel].nGroup;}
            set{TwoChannelConfig[mChannel].nGroup = value;}
        }

        public static void ChangeChannel(int pChn)
        {
            // Channel numbers above 1 are ignored, and the current channel stays selected.
            if (pChn > 1)
            {
                return;
            }
    
            mChannel = (byte)pChn;
            // A channel is filled with defaults the first time it is selected, so data already
            // loaded into it is not disturbed.
            if (mDaliDevConfig == null)
            {
                InitOneChannel();
            }
        }

        /// <summary>
        /// Writes through the channel properties, so it fills whichever channel mChannel currently
        /// names.
        /// </summary>
        static void InitOneChannel()
        {
            mDaliDevConfig = new DEVICE_CONFIG[64];

            for (int i = 0; i < 64; i++)
            {
                mDaliDevConfig[i].nSceneLevel       = new int[16];
                mDaliDevConfig[i].nDevStatus        = 0xFFFF;
                mDaliDevConfig[i].nGroupNo          = 0xFFFF;
                mDaliDevConfig[i].nUpdateFlag       = true;
                mDaliDevConfig[i].nTC               = 3000;
                mDaliDevConfig[i].nTestLevel        = 254;
            }

            mDaliGroupConfig = new GROUP_CONFIG[17];
            for (int i = 0; i < 17; i++)
            {
                mDaliGroupConfig[i].nFadeRate            = 1;
                mDaliGroupConfig[i].nFadeTime            = 0;
                mDaliGroupConfig[i].nMaxLevel            = 254;
                mDaliGroupConfig[i].nMinLevel            = 1;
                mDaliGroupConfig[i].nPowerOnLevel        = 254;
                mDaliGroupConfig[i].nSystemFailureLevel  = 254;
                mDaliGroupConfig[i].nTC                  = 3000;
                mDaliGroupConfig[i].nTestLevel           = 254;
            }
        }

        /// <summary>
        /// Resets both channels to defaults, discarding any loaded data, and leaves channel 0
        /// selected.
        /// </summary>
        public static void InitConfig()
        {
            mChannel = 0;
            InitOneChannel();
            mChannel = 1;
            InitOneChannel();
            mChannel = 0;
        }
    }
}
