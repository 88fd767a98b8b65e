/*
 * Holds the current license in a static property and saves it to, or loads it from, a file in the
 * startup folder as a serialized license encrypted with TripleDES under BasePieceRight's key and
 * IV. The trial properties ask GlobalContain.SharedData for activation counts or expiry instead.
 */
using System;
using SelbeDor.Security;

namespace AliBee.Update
{
    [Serializable]
    static class AccessContain
    {
        internal static string StoreDiskFileName =
            System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "1gh40Z3052w9");

        public static AliBeeLicense License
        {
            get
            {
                return _lic;
            }
            set
            {
                AccessContain._lic = value;                
            }
        }

        /// <summary>
        /// Starts as a new license, so License is not null unless it is set to null.
        /// </summary>
        public static AliBeeLicense _lic = new AliBeeLicense();

        public static bool TryVersion
        {
            get
            {
                int count;
                // The count is discarded; only the check's result is returned.
                return GlobalContain.SharedData.CheckActivateCount(AliBee.AliBeeActivateType.TryVersion, out count);
            }
        }
        public static bool TryWangMarketing
        {
            get
            {
                int count;
                return GlobalContain.SharedData.CheckActivateCount(AliBee.AliBeeActivateType.TryWangwangTalk, out count);
            }
        }

        public static bool TryPMMarketing
        {
            get
            {
                int count;
                return GlobalContain.SharedData.CheckActivateCount(AliBee.AliBeeActivateType.TryPMMarketing, out count);
            }
        }

        public static bool TryWebImWW
        {
            get
            {
                // This one checks an expiry time, not an activation count.
                return GlobalContain.SharedData.CheckExpireTime(AliBee.AliBeeActivateType.ActivedWebImWangWangOnly);
            }
        }

        /// <summary>
        /// Returns false when the file is missing, decryption or deserialization throws, or the
        /// result is not an AliBeeLicense; License is then unchanged.
        /// </summary>
        public static bool LoadFromDisk()
        {
            try
            {
                if (System.IO.File.Exists(StoreDiskFileName))
                {
                    byte[] content = System.IO.File.ReadAllBytes(StoreDiskFileName);
                    string actContent = TripleDes.DecryptStringFromBytes(content, BasePieceRight.EncryptKey, BasePieceRight.IV);
                    AliBee.AliBeeLicense lic = SelbeDor.Serializer.Desserialize(typeof(AliBee.AliBeeLicense), actContent) as AliBee.AliBeeLicense;
                    if (lic != null)
                    {
                        AccessContain.License = lic;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                SelbeDor.Common.ExceptionHandler.SilentHandler(e);
            }
            return false;
        }
        /// <summary>
        /// Unlike LoadFromDisk, exceptions are not caught here; the old file is deleted before the
        /// new bytes are written.
        /// </summary>
        public static void SaveToDisk()
        {
            string actContent = SelbeDor.Serializer.Serialize(typeof(AliBee.AliBeeLicense),AccessContain.License);
            byte[] content = TripleDes.EncryptStringToBytes(actContent, BasePieceRight.EncryptKey, BasePieceRight.IV);
            if (System.IO.File.Exists(StoreDiskFileName))
            {
                System.IO.File.Delete(StoreDiskFileName);
            }
            System.IO.File.WriteAllBytes(StoreDiskFileName, content);
        }
    }
}
