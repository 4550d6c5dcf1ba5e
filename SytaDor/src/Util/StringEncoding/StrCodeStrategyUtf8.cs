/*
 * Charset strategy that supplies Encoding.UTF8 through the Encoder override, so a character
 * outside ASCII takes more than one byte when encoded.
 */
using System.Text;

namespace SytaDor.Util.StringEncoding
{
    public class StrCodeStrategyUtf8 : StrCodeStrategyCharset
    {
        private readonly Encoding encoder = Encoding.UTF8;

        #region Constructor

        public StrCodeStrategyUtf8()
        {
        }

        #endregion

        #region Overloaded Properties

        public override Encoding Encoder
        {
            get { return encoder; }
        }

        #endregion
    }
}
