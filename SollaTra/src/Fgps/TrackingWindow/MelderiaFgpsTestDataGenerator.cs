/*
 * Produces simulated FGPS superframe reports so the tracking window can run without live
 * repeaters. GetReportChannels returns one placeholder superframe per repeater in the configured
 * range. TestDataWorker loops until its token is cancelled: once per simulated window it builds a
 * report for each repeater and raises DataGenerated, or ReportChAdded for the report-channel case.
 * CreateTestFrameReport builds each report, using the shared request and response counters that
 * the worker bumps once per superframe, and IsReallocating to switch to preemption-style headers.
 * IsAllowedToRun gates both Stop and GetReportChannels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Threading;
using SytaDor.Connections;
using SytaDor.auth;
using SytaDor.Fgps;
using Trident;

namespace SollaTra.Fgps.TrackingWindow
{
        public class MelderiaFgpsTestDataGenerator
        {
            private CancellationTokenSource tokenSource = null;
            /// <summary>
            /// Written into every window of new reports; the worker adds one to each counter every
            /// time a full superframe of windows completes.
            /// </summary>
            private int numberOfTestRequests = 1;
            private int numberOfTestResponses = 1;

            /// <summary>
            /// Repeaters numbered RepeaterStartIndex through RepeaterStartIndex + RepeaterCount − 1
            /// take part; for example, start 1 and count 3 covers repeaters 1, 2 and 3.
            /// </summary>
            public int RepeaterStartIndex = 1;
            public int RepeaterCount = 1;
            public bool IsAllowedToRun = true;

            public event EventHandler<MelderiaFgpsTestDataReportEventArgs> DataGenerated;
            public event EventHandler<MelderiaFgpsReportChAddedEventArgs> ReportChAdded;
            public event EventHandler<MelderiaFgpsReportChRemovedEventArgs> ReportChRemoved;

            private bool isRemove = false;
            public bool IsReallocating { get; set; }

            public MelderiaFgpsTestDataGenerator()
            {

            }

            public void Start()
            {
            }

            /// <summary>
            /// Stop FGPS Data generation
            /// </summary>
            public void Stop()
            {
                // Cancels only when running is allowed and a token source exists; otherwise the
                // call does nothing.
                if (IsAllowedToRun && tokenSource != null)
                    tokenSource.Cancel();
            }

            /// <summary>
            /// Return dummy superframe to simulate Report Channel usage
            /// </summary>
            public List<MelderiaFgpsSuperframe> GetReportChannels()
            {
                List<MelderiaFgpsSuperframe> sfList = new List<MelderiaFgpsSuperframe>();
                if (IsAllowedToRun)
                {
                    // One superframe per repeater in the range; if RepeaterCount is 0 or less, the
                    // list comes back empty.
                    for (int i = RepeaterStartIndex; i < RepeaterStartIndex + RepeaterCount; i++)
                    {
                        MelderiaFgpsSuperframeHeader header = new MelderiaFgpsSuperframeHeader();
                        header.HeaderFlags = FgpsHeaderFlag.None;
                        // FrameIndex 255 marks these as placeholder superframes rather than an
                        // index from the generated frame sequence.
                        header.FrameIndex = 255;
                        header.FrameType = FgpsFrameType.Thirty_Sec;
                        header.Repeater = i;
                        header.Slot = 1;
                        header.StartTime = DateTime.Now;
                        header.TotalWindows = 70;

                        MelderiaFgpsSuperframe sf = new MelderiaFgpsSuperframe();
                        sf.Header = header;

                        sfList.Add(sf);
                    }
                }
                return sfList;
            }

            /// <summary>
            /// Async background thread for generating test data
            /// </summary>
            private void TestDataWorker(CancellationToken ct)
            {
                int icSuperframes = 0;
                int icWindows = 0;
                // Cancellation is checked only here, so a Stop can take up to one 30-second sleep
                // to take effect.
                while (!ct.IsCancellationRequested)
                {
                    for (int iRepIndex = RepeaterStartIndex; iRepIndex < RepeaterStartIndex + RepeaterCount; iRepIndex++)
                    {
                        CyritraFgpsFrameReport report = this.CreateTestFrameReport(iRepIndex, icWindows);
                        
                        // Simulate Report Channel - switch to Report Channel when repeater #2+ is generating test data
                        if (iRepIndex > 1 & icWindows == 1)
                        {
                     
                            if (this.ReportChAdded != null)
                            {
                                List<MelderiaFgpsSuperframe> newChannelSfList = new List<MelderiaFgpsSuperframe>();
                                newChannelSfList.Add(report.Superframe);
                                this.ReportChAdded(this, new MelderiaFgpsReportChAddedEventArgs() { SuperframeList = newChannelSfList });
                            }
                            
                        }
                        else
                        {
                            if (this.DataGenerated != null)
                            {
                                this.DataGenerated(this, new MelderiaFgpsTestDataReportEventArgs() { Report = report });
                            }
                        }


                       
                    }
                    icWindows++; //Simulate one window is 30 seconds
                    // Window counter wraps at FRAME_COUNT, which counts one superframe and bumps
                    // both test counters.
                    if (icWindows >= MelderiaFgpsSuperframe.FRAME_COUNT)
                    {
                        icSuperframes++;
                        icWindows = 0;

                        numberOfTestRequests++;
                        numberOfTestResponses++;
                    }
                    
                    // wait 30 seconds after each window
                    Thread.Sleep(30000);

                    // Trace: the first pass makes window 0 for repeater 1 only; icWindows then
                    // becomes 1, so after the sleep RepeaterCount goes from 1 to 2, and the next
                    // pass makes window 1 for repeaters 1 and 2, where repeater 2 takes the
                    // ReportChAdded branch.
                    if (icWindows == 1)
                    {
                        
                        if (this.RepeaterCount == 1)
                            this.RepeaterCount++;
                    }
                }
            }
           
            private CyritraFgpsFrameReport CreateTestFrameReport(int repeaterId, int frameIndex)
            {
                
                // The seed is only the current millisecond (0–999), so calls within the same
                // millisecond produce identical random sequences.
                System.Random r = new System.Random(DateTime.Now.Millisecond);
                
                // header
                MelderiaFgpsSuperframeHeader header = new MelderiaFgpsSuperframeHeader();

                CyritraFgpsFrameReport report = new CyritraFgpsFrameReport();
                report.Superframe = new MelderiaFgpsSuperframe();
                report.Superframe.Header = header;

                header.FrameIndex = frameIndex;
                header.FrameType = FgpsFrameType.Thirty_Sec;
                header.HeaderFlags = FgpsHeaderFlag.None;

                // When reallocating, the header carries PreemptionNotif and the windows below get
                // no request, response or Suid values.
                if (IsReallocating)
                    header.HeaderFlags = FgpsHeaderFlag.PreemptionNotif;

                header.Repeater = repeaterId;
                header.Slot = 1;
                header.StartTime = DateTime.Now;
                header.TotalWindows = 70;

                // windows
                for (int iWindow = 0; iWindow < 70; iWindow++)
                {
                    MelderiaFgpsWindow window = new MelderiaFgpsWindow();
                    window.FrameNumber = frameIndex;
                    window.WindowNumber = iWindow;

                    if (!IsReallocating)
                    {

                        window.NumberOfRequests = numberOfTestRequests;
                        window.NumberOfResponses = numberOfTestResponses;
                        // Random.Next's upper bound is exclusive, so Suid ranges from 1 to 9999.
                        window.Suid = r.Next(1, 10000);
                        // Repeaters above 1 get the fixed Suid 1234 from frame index 1 onward.
                        if (header.Repeater > 1 && frameIndex > 0)
                            window.Suid = 1234;
                    }
                    report.Superframe.AddFrameWindow(frameIndex, window);
                }

                return report;
            }

         
        }

        /// <summary>
        /// Event arguments for generated test data report object
        /// </summary>
        public class MelderiaFgpsTestDataReportEventArgs : EventArgs
        {
            public CyritraFgpsFrameReport Report { get; set; }
        }


  

}
