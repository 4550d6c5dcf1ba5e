/*
 * Extends the base message builder with extra opcodes. CreateMessage loads the completed buffer
 * into the decoder, then maps the opcode to a new empty message of the matching type. Any opcode
 * not listed here falls through to the base CreateMessage.
 */
using SytaDor.Adcc;

namespace SytaDor
{
    public class XrtMelderiaNetMsgBuilder : MelderiaNetMsgBuilder
    {
        protected override MelderiaNetMsg CreateMessage()
        {
            MelderiaNetMsg msg = null;
            //copy our now complete buffer into the decoder
            decoder.Populate( tempMsgBuf.ToArray() );

            // C# requires distinct constant case labels, so a new type whose OP_CODE equals one
            // listed here fails to compile. An opcode handled both here and in the base builder is
            // served by this switch, and the decoder is already loaded on every path, including
            // the default case.
            switch ( opcode )
            {
                case CyritraXrtInfoReq.OP_CODE:
                    msg = new CyritraXrtInfoReq();
                    break;
                case CyritraXrtInfoResp.OP_CODE:
                    msg = new CyritraXrtInfoResp();
                    break;
                case CyritraXrtInfoRespSr14.OP_CODE:
                    msg = new CyritraXrtInfoRespSr14();
                    break;
                case CyritraAtrArchiveFileListReq.OP_CODE:
                    msg = new CyritraAtrArchiveFileListReq();
                    break;
                case CyritraUserListReq.OP_CODE:
                    msg = new CyritraUserListReq();
                    break;
                case CyritraUserListResponse.OP_CODE:
                    msg = new CyritraUserListResponse();
                    break;
                case SytaDor.Adcc.CyritraUserListSave.OP_CODE:
                    msg = new SytaDor.Adcc.CyritraUserListSave();
                    break;
                case AnmAdccConfigurationReq.OP_CODE:
                    msg = new AnmAdccConfigurationReq();
                    break;
                case AnmAdccConfigurationReturn.OP_CODE:
                    msg = new AnmAdccConfigurationReturn();
                    break;
                case AnmAdccConfigurationSave.OP_CODE:
                    msg = new AnmAdccConfigurationSave();
                    break;
                case AnmAirtimeClearNetwork.OP_CODE:
                    msg = new AnmAirtimeClearNetwork();
                    break;
                case CyritraUserListResponseI18N.OP_CODE:
                    msg = new CyritraUserListResponseI18N();
                    break;
                case CyritraUserListSaveI18N.OP_CODE:
                    msg = new CyritraUserListSaveI18N();
                    break;
                case CyritraLoginRequest.OP_CODE:
                    msg = new CyritraLoginRequest();
                    break;
                case CyritraLoginResponse.OP_CODE:
                    msg = new CyritraLoginResponse();
                    break;
                case CyritraChangePasswordRequest.OP_CODE:
                    msg = new CyritraChangePasswordRequest();
                    break;
                case CyritraChangePasswordResponse.OP_CODE:
                    msg = new CyritraChangePasswordResponse();
                    break;
                case CyritraXrtChangePasswordRequestI18N.OP_CODE:
                    msg = new CyritraXrtChangePasswordRequestI18N();
                    break;

                default:
                    // Unlisted opcodes, including unknown ones, get whatever the base builder
                    // returns.
                    msg = base.CreateMessage();
                    break;
            }

            // Each case creates an empty instance; this method itself reads no fields from the
            // decoder.
            return msg;
        }

    }
}
