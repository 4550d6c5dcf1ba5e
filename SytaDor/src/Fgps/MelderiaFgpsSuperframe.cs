/*
 * Each of the FRAME_COUNT frames holds its own list of windows in a fixed array; the history file
 * decoder fills it window by window through AddFrameWindow, and the query methods flatten every
 * frame into one list. SetFrameWindows and AddFrameWindow stamp LastUpdateDt with local time, and
 * ClearAllFramesExceptZero does not. The frame methods do not check their index, so
 * IsExistingFrame is the range test to use first; a frame outside 0–15 throws
 * IndexOutOfRangeException from the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SytaDor.Fgps
{
    /// <summary>
    /// The 16 frames of a report channel. A frame report carries a superframe with only the frame
    /// of its header's FrameIndex filled.
    /// </summary>
    public class MelderiaFgpsSuperframe : IMelderiaNetMsgElement
    {
        public const int FRAME_COUNT = 16;

        /// <summary>
        /// One empty frame per slot from the start, so GetFrame never returns null and the encoder
        /// can write a count of 0 for a frame no window reached.
        /// </summary>
        private MelderiaFgpsFrame[] frames = Enumerable.Range(0, FRAME_COUNT).Select(i => new MelderiaFgpsFrame()).ToArray();

        public MelderiaFgpsSuperframeHeader Header { get; set; }
        public int LastUpdatedFrame { get; set; }
        public DateTime LastUpdateDt { get; set; }

        public MelderiaFgpsSuperframe()
        {
            Header = new MelderiaFgpsSuperframeHeader();
        }

        public bool IsExistingFrame(int frame)
        {
            return frame >= 0 && frame < FRAME_COUNT;
        }

        public MelderiaFgpsFrame GetFrame(int frame)
        {
            return frames[frame];
        }

        public void SetFrameWindows(int frame, IEnumerable<MelderiaFgpsWindow> windows)
        {
            // The frame is replaced by a new object, so a frame taken earlier with GetFrame keeps
            // its old windows.
            frames[frame] = new MelderiaFgpsFrame(windows);
            LastUpdateDt = DateTime.Now;
        }

        public void AddFrameWindow(int frame, MelderiaFgpsWindow window)
        {
            frames[frame].Add(window);
            LastUpdateDt = DateTime.Now;
        }

        public void ClearAllFramesExceptZero()
        {
            for (int i = 1; i < FRAME_COUNT; i++)
            {
                frames[i] = new MelderiaFgpsFrame();
            }
        }

        /// <summary>
        /// The frames up to the one the header names that hold no window yet.
        /// </summary>
        public List<int> GetMissingFrames()
        {
            // FrameIndex is clamped to 15. For example, FrameIndex 3 checks frames 0–3 and lists
            // those with no window, and FrameIndex 20 checks all 16.
            return Enumerable.Range(0, Math.Min(Header.FrameIndex, FRAME_COUNT - 1) + 1).Where(i => frames[i].Count == 0).ToList();
        }

        public List<MelderiaFgpsWindow> GetWindowsBySuidList(int suid)
        {
            return frames.SelectMany(f => f).Where(w => w.Suid == suid).ToList();
        }

        public List<MelderiaFgpsWindow> GetWindowsInSuccessRange(int min, int max)
        {
            // Windows with no request are left out, because SuccessRate reports 0 for them and
            // they would otherwise fall into any range starting at 0. Both bounds count; 3
            // responses of 4 requests give 75, inside 50–75.
            return frames.SelectMany(f => f).Where(w => w.NumberOfRequests > 0 && w.SuccessRate >= min && w.SuccessRate <= max).ToList();
        }

        public List<MelderiaFgpsWindow> GetWindowsWithError(MelderiaFgpsWindowFlags flags)
        {
            // A window matches when it has any one of the given bits, not all of them.
            return frames.SelectMany(f => f).Where(w => w.GetFlag(flags)).ToList();
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", Header.Repeater, Header.Slot);
        }

        public void Accept(IMelderiaNetMsgElementVisitor visitor) { visitor.Visit(this); }
    }
}
