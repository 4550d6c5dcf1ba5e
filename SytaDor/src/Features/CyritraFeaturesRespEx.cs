/*
 * Network message with op code 10 carrying two feature property sets; only CurrentProperties is
 * created by the constructor, so LegacyProperties stays null until a caller assigns it.
 */
namespace SytaDor.Features
{
    public class CyritraFeaturesRespEx : MelderiaNetMsg
    {
        public const int OP_CODE = 10;
        public override int OpCode { get { return OP_CODE; } }

        /// <summary>
        /// Text layout constants: items are separated by CRLF, each item is a key and value around
        /// '=', with the key at index 0 and the value at index 1.
        /// </summary>
        public const string ITEM_SEPARATOR = "\r\n";
        public const char KEY_VAL_SEPARATOR = '=';

        public const int KEY_INDEX = 0;
        public const int VAL_INDEX = 1;

        public MelderiaFeatureProperties LegacyProperties { get; set; }
        public MelderiaFeatureProperties CurrentProperties { get; set; }

        public CyritraFeaturesRespEx()
            : base()
        {
            CurrentProperties = new MelderiaFeatureProperties();
        }

        public override void Accept(IMelderiaNetMsgElementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
