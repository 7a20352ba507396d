/*
 * Keeps MetaTrader folder checks behind a single instance that is created on first access.
 * ValidateMtFolder relies on the folder check in Config and shows the user a message when that
 * check fails. A private helper maps a file kind to its subfolder under the configured MT folder.
 */
using System;
using System.IO;

namespace ForexSpeedUp {
    public class Validator {
        enum MtFileType { Indicator, Expert, Script, Library };

        private static Validator instance;
        private Validator() {
        }


        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static Validator Instance {
            get {
                if (instance == null)
                    instance = new Validator();

                return instance;
            }
        }

        /// <summary>
        /// Validates the MT folder.
        /// </summary>
        /// <returns></returns>
        public bool ValidateMtFolder() {
            if (Config.Instance.IsValidMtFolder) {
                return true;
            }

            UserMessages.Instance.ShowMessage(Constants.MessageCouldNotFindMetatraderFolder);
            return false;
        }


        /// <summary>
        /// Example: Script with MTFolderPath C:\MT4 gives C:\MT4\experts\scripts. A value outside
        /// the four enum members throws ArgumentOutOfRangeException.
        /// </summary>
        private string GetRightMetaTraderFolder(MtFileType mtFileType) {
            var mtFolder = "";
            switch (mtFileType) {
                case MtFileType.Indicator:
                    mtFolder = @"experts\indicators";
                    break;
                case MtFileType.Expert:
                    mtFolder = @"experts";
                    break;
                case MtFileType.Script:
                    mtFolder = @"experts\scripts";
                    break;
                case MtFileType.Library:
                    mtFolder = @"experts\libraries";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mtFileType");
            }

            if (!string.IsNullOrEmpty(mtFolder)) {
                return Path.Combine(Config.Instance.MTFolderPath, mtFolder);
            }

            return "";
        }
    }
}
