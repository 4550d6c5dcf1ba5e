using System.Collections;
using XRC9000WpfLib.Rtd.ViewModels;

namespace XRC9000WpfLib.Rtd.Filters
{
    /// <summary>
    /// Implements IComparer interface to support sorting of
    /// pending sessions.
    /// </summary>
    public class RtdPendingSessionsComparer : IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Method to sort the session view models. Note that for 
        /// Pending Session (page 3-11), we need this more sophisticated 
        /// sorting, but for resources (page 3-9), we don't. The 
        /// priority is either NAC 293 or calling order.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            // Sort order is emergency first, then higher priority, then voice before non-voice,
            // then earlier start time. Non-session objects and nulls go after sessions.
            var result = 0;

            var sessionX = x as RtdSessionViewModel;
            var sessionY = y as RtdSessionViewModel;

            if (sessionX != null)
            {
                if (sessionY != null)
                {
                    // compare X and Y
                    if ((sessionX.IsEmergency) || (sessionY.IsEmergency))
                    {
                        //one of them is an emergency request.
                        if (sessionX.IsEmergency && !sessionY.IsEmergency)
                        {
                            //X is an emergency call, so it should be on the top of the list
                            result = -1;
                        }
                        else if (!sessionX.IsEmergency && sessionY.IsEmergency)
                        {
                            //Y is an emergency call, so it should be on the top of the list
                            result = 1;
                        }
                    }
                    else 
                    {
                        // Operands are reversed so that a higher priority sorts earlier. For
                        // example, priority 5 comes before priority 2.
                        result = sessionY.Priority.CompareTo(sessionX.Priority);
                    }
                                        


                    if (result == 0)
                    {
                        //voice calls get higher priority, so we must put it on the top of the list
                        if (sessionX.IsVoiceCall && !sessionY.IsVoiceCall)
                        {
                            result = -1;
                        }
                        else if (!sessionX.IsVoiceCall && sessionY.IsVoiceCall)
                        {
                            result = 1;
                        }
                    }

                    if (result == 0)
                    {
//both have the same priority, so we compare the time now
                        result = sessionX.StartDt.CompareTo(sessionY.StartDt);
                    }
                }
                else
                {
                    // A session always precedes something that is not a session, and two
                    // non-sessions compare equal.
                    result = -1;
                }
            }
            else
            {
                if (sessionY != null)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }

            return result;
        }

        #endregion
    }
}
