// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        /// The Fast GPS traffic: two report channels that always run, and a third one whose users
        /// join at the start of every odd superframe and leave at the start of the next one. Each
        /// window holds the subscriber (SUID) that reports in it, 0 for a free window.
        /// </summary>
        public List<FgpsReportChannel> FgpsChannels { get; } = new List<FgpsReportChannel>
        {
            new FgpsReportChannel { Repeater = 1, Slot = 2, Suids = new[] { 1001, 1002, 1003, 1004, 1005, 0 } },
            new FgpsReportChannel { Repeater = 2, Slot = 1, Suids = new[] { 2001, 2002, 2003, 2004, 0, 0 } },
            new FgpsReportChannel { Repeater = 3, Slot = 2, Suids = new[] { 3001, 3002, 3003, 0, 0, 0 }, IsOddSuperframesOnly = true }
        };

        /// <summary>
        /// How long a frame lasts. The controller's frames last 30 s; the stand-in's are shorter so
        /// that a check sees them pass.
        /// </summary>
        public int FgpsFramePeriodMs { get; set; } = 2000;

        private readonly DateTime fgpsStart = DateTime.UtcNow;

        /// <summary>
        /// The number of frames since the stand-in started: the frame is FgpsStep % 16, the
        /// superframe FgpsStep / 16.
        /// </summary>
        public long FgpsStep
        {
            get { return (long)(DateTime.UtcNow - fgpsStart).TotalMilliseconds / FgpsFramePeriodMs; }
        }

        /// <summary>
        /// The report channels allocated during the frame of the step.
        /// </summary>
        public List<FgpsReportChannel> FgpsChannelsAt(long step)
        {
            bool isOddSuperframe = step / MelderiaFgpsSuperframe.FRAME_COUNT % 2 == 1;
            return FgpsChannels.Where(channel => !channel.IsOddSuperframesOnly || isOddSuperframe).ToList();
        }

        public MelderiaFgpsSuperframeHeader FgpsHeader(FgpsReportChannel channel, long step, FgpsHeaderFlag flags)
        {
            long firstStep = step - step % MelderiaFgpsSuperframe.FRAME_COUNT;
            return new MelderiaFgpsSuperframeHeader
            {
                Repeater = channel.Repeater, Slot = channel.Slot, FrameIndex = (int)(step % MelderiaFgpsSuperframe.FRAME_COUNT),
                FrameType = FgpsFrameType.Thirty_Sec, HeaderFlags = flags, TotalWindows = channel.Suids.Length,
                StartTime = fgpsStart.AddMilliseconds((double)firstStep * FgpsFramePeriodMs).ToLocalTime()
            };
        }

        /// <summary>
        /// The frame of the step on the channel: in every window a subscriber holds, the
        /// subscriber is asked for its position twice. Now and then it is in a call and answers
        /// once, or interference swallows both answers.
        /// </summary>
        public CyritraFgpsFrameReport FgpsFrameReport(FgpsReportChannel channel, long step, FgpsHeaderFlag flags)
        {
            MelderiaFgpsSuperframe superframe = new MelderiaFgpsSuperframe { Header = FgpsHeader(channel, step, flags) };
            int frame = superframe.Header.FrameIndex;
            for (int window = 0; window < channel.Suids.Length; window++)
            {
                int suid = channel.Suids[window];
                if (suid != 0)
                {
                    long chance = (suid * 31 + step * 17) % 20;
                    MelderiaFgpsWindowFlags windowFlags = chance == 0 ? MelderiaFgpsWindowFlags.Interference
                        : chance < 3 ? MelderiaFgpsWindowFlags.RadioInCall : MelderiaFgpsWindowFlags.None;
                    superframe.AddFrameWindow(frame, new MelderiaFgpsWindow
                    {
                        FrameNumber = frame, WindowNumber = window, Suid = suid, Flags = windowFlags, NumberOfRequests = 2,
                        NumberOfResponses = windowFlags == MelderiaFgpsWindowFlags.Interference ? 0 : windowFlags == MelderiaFgpsWindowFlags.RadioInCall ? 1 : 2
                    });
                }
            }
            return new CyritraFgpsFrameReport { Superframe = superframe };
        }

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

    /// <summary>
    /// A repeater slot that carries Fast GPS reports.
    /// </summary>
    public class FgpsReportChannel
    {
        public int Repeater;
        public int Slot;
        public int[] Suids;
        public bool IsOddSuperframesOnly;
    }
}
