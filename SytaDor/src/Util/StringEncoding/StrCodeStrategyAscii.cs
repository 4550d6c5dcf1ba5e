/*
 * Charset strategy that supplies Encoding.ASCII through the Encoder override. The encoding work
 * itself belongs to the StrCodeStrategyCharset base.
 */
using System.Text;

namespace SytaDor.Util.StringEncoding
{
    public class StrCodeStrategyAscii : StrCodeStrategyCharset
    {
        private readonly Encoding encoder = Encoding.ASCII;

        #region Constructor

        public StrCodeStrategyAscii()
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
