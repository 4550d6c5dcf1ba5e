// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.IO;
using SytaDor;
using SytaDor.Fgps;

namespace ControllerStandIn
{
    public partial class ControllerState
    {
        /// <summary>
        /// The file type (CyritraFileXferReq.FileType) of the Fast GPS history file, which the
        /// stand-in serves from ServedFiles.
        /// </summary>
        public const int FGPS_HISTORY_FILE_TYPE = 1033;

        /// <summary>
        /// Two superframes of repeater 1, slot 1, at 08:00 and 09:00 UTC on 2026-01-01, with three
        /// windows in each frame: SUIDs 1001 to 1003, two requests each; the third window is in a
        /// call and answered one.
        /// </summary>
        private byte[] SampleFgpsHistoryFile()
        {
            MelderiaFgpsHistDataFile history = new MelderiaFgpsHistDataFile(new MelderiaConfig(new MemoryStream(ConfigBlob())));
            for (int i = 0; i < 2; i++)
            {
                MelderiaFgpsSuperframe superframe = new MelderiaFgpsSuperframe();
                superframe.Header = new MelderiaFgpsSuperframeHeader
                {
                    Repeater = 1, Slot = 1, FrameIndex = MelderiaFgpsSuperframe.FRAME_COUNT - 1, FrameType = FgpsFrameType.Thirty_Sec,
                    StartTime = new DateTime(2026, 1, 1, 8 + i, 0, 0, DateTimeKind.Utc).ToLocalTime(), TotalWindows = 3
                };
                for (int frame = 0; frame < MelderiaFgpsSuperframe.FRAME_COUNT; frame++)
                {
                    for (int window = 0; window < 3; window++)
                    {
                        superframe.AddFrameWindow(frame, new MelderiaFgpsWindow
                        {
                            FrameNumber = frame, WindowNumber = window, Suid = 1001 + window, NumberOfRequests = 2, NumberOfResponses = window == 2 ? 1 : 2,
                            Flags = window == 2 ? MelderiaFgpsWindowFlags.RadioInCall : MelderiaFgpsWindowFlags.None
                        });
                    }
                }
                history.Superframes.Add(superframe);
            }

            MemoryStream file = new MemoryStream();
            history.Encode(file);
            return file.ToArray();
        }
    }
}
