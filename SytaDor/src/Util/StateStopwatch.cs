/*
 * Holds a value together with a stopwatch that restarts each time the value is set through Value.
 * Milliseconds therefore tells how long the current value has been held.
 */
using System;
using System.Diagnostics;

namespace SytaDor.Util
{
    public class StateStopwatch<T>
    {
        T value;
        Stopwatch timer = new Stopwatch();

        public StateStopwatch() { }
        /// <summary>
        /// Stores the initial value without starting the timer, so Milliseconds reads 0 until the
        /// first assignment through Value.
        /// </summary>
        public StateStopwatch(T val) { value = val; }

        public T Value
        {
            get { return value; }
            set
            {
                this.value = value;
                this.timer.Restart();
            }
        }

        public long Milliseconds { get { return this.timer.ElapsedMilliseconds; } }

        /// <summary>
        /// Compares the held value with a plain T using Equals. The Equals and GetHashCode
        /// overrides keep reference identity between two wrappers.
        /// </summary>
        public static bool operator ==(StateStopwatch<T> a, T b) { return (a.Value.Equals(b)); }
        public static bool operator !=(StateStopwatch<T> a, T b) { return (!a.Value.Equals(b)); }

        //Should be last lines in class
        #region overrides
        public override bool Equals(object obj) { return base.Equals(obj); }

        public override int GetHashCode() { return base.GetHashCode(); }
        #endregion
    }
}
