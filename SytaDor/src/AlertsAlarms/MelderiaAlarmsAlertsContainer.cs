using System;
using System.ServiceModel;
using Trident;

namespace SytaDor.AlertsAlarms
{
    /// <summary>
    /// raw data for the Alarms and Alerts masks
    /// </summary>
    public class MelderiaAlarmsAlertsContainer
    {
        /// <summary>
        /// must be a multiple of 8
        /// </summary>
        public const int MAX_FLAGS = 64;
        private ulong flags = 0;

        public ulong Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public int FlagCount
        {
            get
            {
                int numFlags = 0;

                // Flag indices are 1-based, so this walks 1 to MAX_FLAGS. For example, flags 0b101
                // has indices 1 and 3 set and gives a count of 2.
                for (int index = 1; index <= MAX_FLAGS; index++)
                {
                    if (IsFlagSet(index))
                    {
                        numFlags++;
                    }
                }

                return numFlags;
            }
        }

        public MelderiaAlarmsAlertsContainer()
        {
            flags = 0;
        }

        public MelderiaAlarmsAlertsContainer(ulong flags)
        {
            this.flags = flags;
        }

        /// <summary>
        /// sets or clears the flag at the given index
        /// </summary>
        /// <param name="alertIndex"></param>
        /// <param name="isOn"></param>
        /// <returns></returns>
        public ulong SetFlag(int alertIndex, bool isOn)
        {
            ulong alertMask = GetFaultMask(alertIndex);
            // Returns the whole updated flags value, not just the changed bit.
            return SetFlagFromMask(alertMask, isOn);
        }

        /// <summary>
        /// allows the client to set a flag in the flags:64 directly w/o
        /// masking an int
        /// </summary>
        /// <param name="alertMask"></param>
        /// <param name="isOn"></param>
        /// <returns></returns>
        public ulong SetFlagFromMask(ulong alertMask, bool isOn)
        {
            if (isOn)
            {
                flags |= alertMask;
            }
            else
            {
                // Masking with ulong.MaxValue leaves ~alertMask unchanged, so only the bits in
                // alertMask are cleared.
                flags &= (~alertMask) & ulong.MaxValue;
            }

            return flags;
        }

        /// <summary>
        /// allows the client to see if this object has any flags set
        /// </summary>
        /// <returns></returns>
        public bool IsAlarmPresent()
        {
            return (flags == 0) ? false : true;
        }

        /// <summary>
        /// determines if a given flag is set in this object
        /// </summary>
        /// <param name="alertIndex"></param>
        /// <returns></returns>
        public bool IsFlagSet(int alertIndex)
        {
            bool retVal = false;

            ulong mask = GetFaultMask(alertIndex);

            // All bits of the mask must be set. For the single-bit masks from GetFaultMask, this
            // is a plain bit test.
            if ((flags & mask) == mask)
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// returns the mask used to determine which flag is set in the flags:64 member
        /// </summary>
        /// <param name="alertIndex"></param>
        /// <returns></returns>
        private ulong GetFaultMask(int alertIndex)
        {
            // Index 1 gives mask 1 and index 64 gives 2^63, which a double holds exactly. Index 0
            // gives 0.5, which casts to 0: IsFlagSet(0) is then always true and SetFlag(0) changes
            // nothing.
            return (ulong)Math.Pow(2, (alertIndex - 1));
        }
    }
}
