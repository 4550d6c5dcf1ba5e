// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SytaDor.UserRole;
using SytaDor.Xri;

namespace ControllerStandIn
{
    public partial class ControllerState
    {
        /// <summary>
        /// The file type of a voice prompt upload; the upload's file name is the prompt's key.
        /// </summary>
        public const int XRI_VOICE_PROMPT_FILE_TYPE = CyritraXriFileTypePromptSave.OP_CODE;

        /// <summary>
        /// The prompt key that resets every voice prompt at once.
        /// </summary>
        public const string ALL_VOICE_PROMPTS = "ALL";

        /// <summary>
        /// The XRI configuration as the program saves it (the program's XriConfiguration XML). It
        /// starts with the XRI's alias and one contact; its multisite list is empty.
        /// </summary>
        public byte[] XriConfig { get; set; } = Encoding.UTF8.GetBytes(
            "<XriConfiguration><Alias>XRI</Alias><SipContacts><SipContactLookupEntry><Alias>Dispatch</Alias>"
            + "<Unit><Id>100</Id><Type>Group</Type></Unit></SipContactLookupEntry></SipContacts></XriConfiguration>");

        /// <summary>
        /// An ADMIN or a MANAGER may change the XRI (its configuration and voice prompts); the other
        /// roles may only read it.
        /// </summary>
        public bool MayChangeXri
        {
            get { return UserRole == UserRolesEnum.ADMIN || UserRole == UserRolesEnum.MANAGER; }
        }

        /// <summary>
        /// The keys of the voice prompts replaced by an upload; the others are the defaults.
        /// </summary>
        public List<string> CustomVoicePrompts()
        {
            lock (UploadedFiles)
            {
                return UploadedFiles.Where(f => f.FileType == XRI_VOICE_PROMPT_FILE_TYPE).Select(f => f.FileName).ToList();
            }
        }

        /// <summary>
        /// Drops the uploaded prompt of the key (every uploaded prompt for ALL_VOICE_PROMPTS), so
        /// the default plays again.
        /// </summary>
        public void ResetVoicePrompt(string key)
        {
            lock (UploadedFiles)
            {
                UploadedFiles.RemoveAll(f => f.FileType == XRI_VOICE_PROMPT_FILE_TYPE && (key == ALL_VOICE_PROMPTS || f.FileName == key));
            }
        }

        /// <summary>
        /// The sites of the configuration's multisite list of the given type (XRC sites or XRT
        /// gateways), as XriSiteInfo elements.
        /// </summary>
        public List<XElement> XriSites(string siteType)
        {
            return XDocument.Load(new MemoryStream(XriConfig)).Descendants("XriSiteInfo")
                .Where(site => (string)site.Element("Type") == siteType).ToList();
        }
    }
}
