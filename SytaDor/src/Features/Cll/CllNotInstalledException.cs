/*
 * Defines an exception that wraps a caught failure, with either a fixed message or one the caller
 * supplies.
 */
#region Using directives

using System;

#endregion

namespace SytaDor.Features.Cll
{
    public class CllNotInstalledException :  Exception
    {
        /// <summary>
        /// Supplies the fixed message, so the caller only passes the inner exception.
        /// </summary>
        public CllNotInstalledException(Exception innerException)
            : base("CLL NOT INSTALLED!",innerException)
        {
        }

        public CllNotInstalledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
