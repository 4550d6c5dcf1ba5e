using System;
using System.IO;

namespace SytaDor.EventLog
{
    public static class MelderiaEventFactoryFactory
    {
        /// <summary>
        /// Returns an MelderiaEventFactory with the appropriate version if the encoded message has its version appended
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static MelderiaEventFactory GetEventParser(Stream s)
        {
            // get an encoding version parser based on version of log

            MelderiaEventFactory retFactory = null;
            long oldPos = s.Position;

            MelderiaEvLgFileHeader header = new MelderiaEvLgFileHeader();
            header.Decode(s);

            if (header.EncoderVersion == MelderiaEventFactoryVersion0.EV_LG_ENCODER_VERSION)
            {
                s.Position = oldPos;
                retFactory = new MelderiaEventFactoryVersion0();
            }
            else if (header.EncoderVersion <= MelderiaEventFactoryVersion1.EV_LG_ENCODER_VERSION)
                retFactory = new MelderiaEventFactoryVersion1();

            return retFactory;
        }

        /// <summary>
        /// Returns an MelderiaEventFactory with the appropriate version based on the passed version
        /// </summary>
        /// <param name="encoderVersion"></param>
        /// <returns></returns>
        public static MelderiaEventFactory GetEventParser(int encoderVersion)
        {
            MelderiaEventFactory retFactory = null;
            // An unknown version gives null.
            switch (encoderVersion)
            {
                case MelderiaEventFactoryVersion0.EV_LG_ENCODER_VERSION:
                    retFactory = new MelderiaEventFactoryVersion0();
                    break;

                case MelderiaEventFactoryVersion1.EV_LG_ENCODER_VERSION:
                    retFactory = new MelderiaEventFactoryVersion1();
                    break;
            }

            return retFactory;
        }


        /// <summary>
        /// Returns an Melderia Event Factory at the version that best behooves the MelderiaEvents encodable
        /// when referencing the passed configuration
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public static MelderiaEventFactory GetEventParser(MelderiaConfig config)
        {
            MelderiaEventFactory retFactory = null;
            // A null config gives null. Configs at or above the version threshold get version 1,
            // and older ones get version 0.
            if (config != null)
            {
                if (config.Version >= (ulong)SytaDor.Util.CommonConfig.MINIMUM_VERSION_SUPPORTING_VERSION_1_EVENT_LOGS)
                    retFactory = new MelderiaEventFactoryVersion1();
                else
                    retFactory = new MelderiaEventFactoryVersion0();
            }

            return retFactory;
        }
    }
}
