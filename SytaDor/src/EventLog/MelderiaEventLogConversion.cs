using System;
using System.Collections.Generic;
using System.IO;
using Trident;
using System.Threading;
using SytaDor.Util;
using System.Runtime.CompilerServices;

namespace SytaDor.EventLog
{
    /// <summary>
    /// Converts each event log file within a multipart file to the latest version
    /// </summary>
    public class MelderiaEvLgMultiFileConverter
    {
        private const int WORKER_THREAD_JOIN_TIMEOUT_MS = 10000;
        private const int READ_BUFFER_SIZE = 4096;  // bytes

        public EvLgConversionErrorStates ConversionErrorState;
        public EvLgConversionStates ConversionState = EvLgConversionStates.SUCCESS;

        // encoder
        private MelderiaEventFactory outputEventEncoder;

        // locals
        private MelderiaEvLgFileConvertedEventHandler fileConvertingEvent;
        private MelderiaEvLgConversionProgressChangedEventHandler fileConversionProgressChangedEvent;
        private MelderiaEvLgConversionEndedEventHandler fileConversionEndedEvent;

        private int lastReportedFileConversionProgress = 0;

        private TempFile outputTempFile;

        // async cancelation support
        private Thread converterThread;
        private volatile bool isCancel = false;


        /// <summary>
        /// Event handler to indicate the file being converted
        /// </summary>
        public event MelderiaEvLgFileConvertedEventHandler FileConvertingEvent
        {
            add
            {
                MelderiaEvLgFileConvertedEventHandler MelderiaEvLgFileConvertedEventHandlerNotification;
                MelderiaEvLgFileConvertedEventHandler tmpEvent = fileConvertingEvent;
                do
                {
                    MelderiaEvLgFileConvertedEventHandlerNotification = tmpEvent;
                    MelderiaEvLgFileConvertedEventHandler MelderiaEvLgFileConvertedEventHandlerNotificationVariable =
                        (MelderiaEvLgFileConvertedEventHandler)Delegate.Combine(MelderiaEvLgFileConvertedEventHandlerNotification, value);
                    tmpEvent = Interlocked.CompareExchange<MelderiaEvLgFileConvertedEventHandler>(ref fileConvertingEvent,
                        MelderiaEvLgFileConvertedEventHandlerNotificationVariable,
                        MelderiaEvLgFileConvertedEventHandlerNotification);
                } while (tmpEvent != MelderiaEvLgFileConvertedEventHandlerNotification);
            }

            remove
            {
                MelderiaEvLgFileConvertedEventHandler dtCopy;
                MelderiaEvLgFileConvertedEventHandler dt = fileConvertingEvent;
                do
                {
                    dtCopy = dt;
                    MelderiaEvLgFileConvertedEventHandler dtVariable = (MelderiaEvLgFileConvertedEventHandler)Delegate.Remove(dtCopy, value);
                    dt = Interlocked.CompareExchange<MelderiaEvLgFileConvertedEventHandler>(ref fileConvertingEvent,
                        dtVariable,
                        dtCopy);
                } while (dt != dtCopy);
            }
        }

        /// <summary>
        /// Event handler to indicate a change in the conversion progress
        /// </summary>
        public event MelderiaEvLgConversionProgressChangedEventHandler
            FileConversionProgressChangedEvent
        {
            add
            {
                MelderiaEvLgConversionProgressChangedEventHandler MelderiaEvLgConversionProgressChangedEventHandlerNotification;
                MelderiaEvLgConversionProgressChangedEventHandler tmpEvent = fileConversionProgressChangedEvent;
                do
                {
                    MelderiaEvLgConversionProgressChangedEventHandlerNotification = tmpEvent;
                    MelderiaEvLgConversionProgressChangedEventHandler MelderiaEvLgConversionProgressChangedEventHandlerNotificationVariable =
                        (MelderiaEvLgConversionProgressChangedEventHandler)Delegate.Combine(MelderiaEvLgConversionProgressChangedEventHandlerNotification, value);
                    tmpEvent = Interlocked.CompareExchange<MelderiaEvLgConversionProgressChangedEventHandler>(ref fileConversionProgressChangedEvent,
                        MelderiaEvLgConversionProgressChangedEventHandlerNotificationVariable,
                        MelderiaEvLgConversionProgressChangedEventHandlerNotification);
                } while (tmpEvent != MelderiaEvLgConversionProgressChangedEventHandlerNotification);
            }

            remove
            {
                MelderiaEvLgConversionProgressChangedEventHandler dtCopy;
                MelderiaEvLgConversionProgressChangedEventHandler dt = fileConversionProgressChangedEvent;
                do
                {
                    dtCopy = dt;
                    MelderiaEvLgConversionProgressChangedEventHandler dtVariable = (MelderiaEvLgConversionProgressChangedEventHandler)Delegate.Remove(dtCopy, value);
                    dt = Interlocked.CompareExchange<MelderiaEvLgConversionProgressChangedEventHandler>(ref fileConversionProgressChangedEvent,
                        dtVariable,
                        dtCopy);
                } while (dt != dtCopy);
            }
        }

        /// <summary>
        /// Event handler to indicate the conversion has ended
        /// </summary>
        public event MelderiaEvLgConversionEndedEventHandler FileConversionEndedEvent
        {
            add
            {
                MelderiaEvLgConversionEndedEventHandler MelderiaEvLgConversionEndedEventHandlerNotification;
                MelderiaEvLgConversionEndedEventHandler tmpEvent = fileConversionEndedEvent;
                do
                {
                    MelderiaEvLgConversionEndedEventHandlerNotification = tmpEvent;
                    MelderiaEvLgConversionEndedEventHandler MelderiaEvLgConversionEndedEventHandlerNotificationVariable =
                        (MelderiaEvLgConversionEndedEventHandler)Delegate.Combine(MelderiaEvLgConversionEndedEventHandlerNotification, value);
                    tmpEvent = Interlocked.CompareExchange<MelderiaEvLgConversionEndedEventHandler>(ref fileConversionEndedEvent,
                        MelderiaEvLgConversionEndedEventHandlerNotificationVariable,
                        MelderiaEvLgConversionEndedEventHandlerNotification);
                } while (tmpEvent != MelderiaEvLgConversionEndedEventHandlerNotification);
            }

            remove
            {
                MelderiaEvLgConversionEndedEventHandler dtCopy;
                MelderiaEvLgConversionEndedEventHandler dt = fileConversionEndedEvent;
                do
                {
                    dtCopy = dt;
                    MelderiaEvLgConversionEndedEventHandler dtVariable = (MelderiaEvLgConversionEndedEventHandler)Delegate.Remove(dtCopy, value);
                    dt = Interlocked.CompareExchange<MelderiaEvLgConversionEndedEventHandler>(ref fileConversionEndedEvent,
                        dtVariable,
                        dtCopy);
                } while (dt != dtCopy);
            }
        }

        /// <summary>
        /// Retrieves the converted output as a TempFile instance
        /// </summary>
        public TempFile OutputTempFile
        {
            get { return outputTempFile; }
        }

        public MelderiaEvLgMultiFileConverter()
        {
            outputEventEncoder = new MelderiaEventFactoryVersion1();
        }

        /// <summary>
        /// Initiates the conversion process on a background thread.
        /// The inputPath is the path to the uncompressed, unencrypted event log file produced by the Controller.
        /// The output file will be stored as a TempFile instance retrieved by the OutputTempFile property.
        /// </summary>
        /// <param name="inputPath"></param>
        public void Start(string inputPath)
        {
            isCancel = false;

            converterThread = new Thread(() => DoConversion(inputPath));

            // make sure the conversion thread won't prevent the service from exiting
            converterThread.IsBackground = true;

            converterThread.Name = "EvLg Converter Thread";
            converterThread.Start();
        }

        /// <summary>
        /// Causes the conversion process to stop as soon as possible. 
        /// Waits a limited time for the worker thread to finish, and resets the converter state once it has.
        /// </summary>
        public void Stop()
        {
            isCancel = true;

            // wait for the thread to stop, but only wait 10 seconds.
            if (converterThread != null && converterThread.IsAlive)
            {
                converterThread.Join(WORKER_THREAD_JOIN_TIMEOUT_MS);
            }

            // only reset once the worker has finished, so it still sees the cancel request
            if (converterThread == null || !converterThread.IsAlive)
            {
                ResetConverterState();
            }
        }

        /// <summary>
        /// Resets converter state using values that won't be affected by thread timing
        /// </summary>
        private void ResetConverterState()
        {
            isCancel = false;

            ConversionState = EvLgConversionStates.IDLE;
            ConversionErrorState = EvLgConversionErrorStates.NONE;

            lastReportedFileConversionProgress = 0;
        }

        /// <summary>
        /// Sets the state flag for the conversion process - to be called by the converter thread
        /// </summary>
        /// <param name="conversionState"></param>
        private void SetConversionState(EvLgConversionStates conversionState)
        {
            ConversionState = conversionState;
        }

        /// <summary>
        /// Sets the error flag for the conversion process - to be called by the converter thread
        /// </summary>
        /// <param name="conversionErrorState"></param>
        private void SetConversionErrorState(EvLgConversionErrorStates conversionErrorState)
        {
            ConversionErrorState = conversionErrorState;
        }

        /// <summary>
        /// The actual conversion process code - designed to run on a background thread.
        /// Loads the input file (assumed to use the latest format), converts it, and dumpts the output to a new temp file.
        /// </summary>
        /// <param name="inputFilePath"></param>
        private void DoConversion(string inputFilePath)
        {
            SetConversionState(EvLgConversionStates.CONVERTING);

            try
            {
                outputTempFile = new TempFile();

                using (FileStream inputFileStream = new FileStream(inputFilePath, FileMode.Open, FileAccess.Read))
                {
                    using (FileStream outputFileStream = new FileStream(outputTempFile.FilePath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        Convert(inputFileStream, outputFileStream);
                    }
                }
            }
            catch (Exception)
            {
                SetConversionState(EvLgConversionStates.FAILURE);
            }

            if (fileConversionEndedEvent != null)
            {
                fileConversionEndedEvent(this, new MelderiaEvLgConversionEndedEventArgs(ConversionState, ConversionErrorState, outputTempFile));
            }
        }

        /// <summary>
        /// Iterates over the event log file converting it (possibly) from one format version to another.
        /// </summary>
        /// <param name="ips"></param>
        /// <param name="os"></param>
        private void Convert(Stream ips, Stream os)
        {
            // scoped so we can clean up later
            MelderiaEventFactory inputEventDecoder = null;

            try
            {
                // encode the file header
                outputEventEncoder.EncodeHeader(os);

                // for each file...
                int fileCount = ByteShift.GetUint16(ips);
                for (int fileIndex = 0; fileIndex < fileCount; fileIndex++)
                {
                    RaiseFileConverting(fileIndex + 1, fileCount);

                    // length of each event log file - for position of next file
                    long fileByteCount = ByteShift.GetUint32(ips);

                    // save pos for "progress" calcs
                    long beginningOfFile = ips.Position;
                    long endingOfFile = ips.Position + fileByteCount;

                    // create a suitable version decoder for the next file
                    inputEventDecoder = MelderiaEventFactoryFactory.GetEventParser(ips);

                    // if a suitable decoder/encoder was found...
                    if (inputEventDecoder != null)
                    {
                        // if both factories are versioned the same continue to read bytes until either:
                        //    # all bytes are pass through or
                        //    # a user cancels
                        if (outputEventEncoder.EncoderVersion == inputEventDecoder.EncoderVersion)
                        {
                            while (ips.Position < endingOfFile && isCancel == false)
                            {
                                // transfer as many bytes as you can quickly - note that brute force works here since no events in this file are modified by the converter
                                int inByte = ips.ReadByte();
                                if (inByte == -1)
                                {
                                    // no data
                                    break;
                                }

                                os.WriteByte((byte)inByte);
                            }
                        }
                        else
                        {
                            while (ips.Position < endingOfFile && isCancel == false)
                            {
                                // let the decoder instance determine the event type and new constructor
                                MelderiaEvent nevent = inputEventDecoder.DecodeEvent(ips);

                                if (nevent != null)
                                {
                                    outputEventEncoder.EncodeEvent(nevent, os);
                                }

                                // note the number of bytes decoded regardless of the suitability for output
                                RaiseFileConversionProgressChange(ips.Position - beginningOfFile, fileByteCount);
                            }
                        }
                    }
                    else
                    {
                        SetConversionErrorState(EvLgConversionErrorStates.FILE_WITH_UNSUPPORTED_PARSER);
                    }

                    // always position for the next file
                    ips.Position = endingOfFile;

                    // note: just in case the user cancels during the last segment of bytes
                    if (isCancel)
                    {
                        break;
                    }
                }

                // report the result
                if (isCancel)
                {
                    SetConversionState(EvLgConversionStates.USER_CANCELED);
                }
                else if (ConversionErrorState == EvLgConversionErrorStates.NONE)
                {
                    SetConversionState(EvLgConversionStates.SUCCESS);
                }
                else
                {
                    SetConversionState(EvLgConversionStates.FAILURE);
                }
            }
            catch (Exception)
            {
                SetConversionState(EvLgConversionStates.FAILURE);
                SetConversionErrorState(EvLgConversionErrorStates.PARSING_ERROR);
            }
            finally
            {
                if (inputEventDecoder != null)
                {
                    inputEventDecoder.Stop();
                }
                if (outputEventEncoder != null)
                {
                    outputEventEncoder.Stop();
                }
            }
        }

        /// <summary>
        /// Raises the event indicating the file count that will be converted
        /// </summary>
        /// <param name="count"></param>
        /// <param name="total"></param>
        private void RaiseFileConverting(int count, int total)
        {
            if (fileConvertingEvent != null)
            {
                fileConvertingEvent(this, new MelderiaEvLgFileConvertedEventArgs(count, total));
            }
        }

        /// <summary>
        /// Raises the event indicating the total number of bytes parsed and the number remaining to be parsed
        /// </summary>
        /// <param name="bytesParsed"></param>
        /// <param name="totalToParse"></param>
        private void RaiseFileConversionProgressChange(long bytesParsed, long totalToParse)
        {
            if (totalToParse > 0)
            {
                int progress = (int)Math.Round((bytesParsed / (double)totalToParse) * 100.0, 0, MidpointRounding.AwayFromZero);

                // inform host if the change is distinguishable from the last report
                if (progress != lastReportedFileConversionProgress)
                {
                    lastReportedFileConversionProgress = progress;

                    if (fileConversionProgressChangedEvent != null)
                    {
                        fileConversionProgressChangedEvent(this, new MelderiaEvLgConversionProgressChangedEventArgs(progress));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Event handler arguments for the event reporting the file count being parsed.
    /// </summary>
    public class MelderiaEvLgFileConvertedEventArgs : EventArgs
    {
        public int Count { get; set; }
        public int Total { get; set; }

        public MelderiaEvLgFileConvertedEventArgs(int count, int total)
        {
            Count = count;
            Total = total;
        }
    }

    /// <summary>
    /// Event handler arguments for the event reporting the file progress being reported.
    /// </summary>
    public class MelderiaEvLgConversionProgressChangedEventArgs : EventArgs
    {
        public int Progress { get; set; }

        public MelderiaEvLgConversionProgressChangedEventArgs(int progress)
        {
            Progress = progress;
        }
    }

    /// <summary>
    /// Event handler arguments for the conversion end state
    /// </summary>
    public class MelderiaEvLgConversionEndedEventArgs : EventArgs
    {
        public EvLgConversionStates ConversionState { get; set; }
        public EvLgConversionErrorStates ConversionErrorState { get; set; }
        public TempFile OutputTempFile { get; set; }

        public MelderiaEvLgConversionEndedEventArgs(EvLgConversionStates conversionState, EvLgConversionErrorStates errorState, TempFile outputTempFile)
        {
            ConversionState = conversionState;
            ConversionErrorState = errorState;
            OutputTempFile = outputTempFile;
        }
    }
}
