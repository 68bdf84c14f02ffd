/*
 * Detects whether the system clock has been set back by comparing the current time with an
 * encrypted last-run timestamp kept in two places: application settings and the registry.
 * WasDateManipulated checks the settings copy first, then the registry copy, and returns true if
 * either lies in the future. Only when neither check flags or fails does it call WriteCurrentDate,
 * which stores a fresh timestamp in both places, so the stored dates only move forward on passing
 * runs.
 */
using System;
using NLog;
using Util.Helpers;


namespace PxLicense
{
    class Util
    {

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns true as soon as either stored date is later than now. A decrypt or parse error
        /// returns false and leaves the stored dates unchanged.
        /// </summary>
        public static bool WasDateManipulated()
        {
 

            //-----------------------------------------------------------
            // Read and decrypt date from config file
            //-----------------------------------------------------------

            string currentConfigFile = PxlSettings.Default.LastExecDateS;
            string prevRegistryConfigFile = "none";
            object tmp = null;

            // "none" marks an unset value and skips this check; a stored time one hour ahead of
            // DateTime.Now returns true.
            if (currentConfigFile != "none"){
                try{

                    DateTime currentConfigDate =
                    DateTime.Parse(StringEncryptor.DecryptWithInternalKey(currentConfigFile));

                if (currentConfigDate > DateTime.Now) {
                    return true;
                    }
                }
                catch(Exception ex)
                {
                    logger.Error(ex, "Error while comparing last run date with current date.");    
                    return false;
                }

            }

            // Read and decrypt date from registry

            tmp = new global::Util.RegistryHelper().GetValue("LastExecDateS");

            // A missing registry value keeps the "none" marker, so the registry check is skipped.
            if (tmp != null){
                prevRegistryConfigFile = tmp.ToString();
            }

            if (prevRegistryConfigFile != "none")  {

                try
                {
                    DateTime prevRegistryConfigDate =
                        DateTime.Parse(
                            StringEncryptor.DecryptWithInternalKey(prevRegistryConfigFile));

                    if (prevRegistryConfigDate > DateTime.Now) {
                        return true;
                    }
                
                }
                catch(Exception ex)
                {   
                    logger.Error(ex, "Error while comparing last run date with current date.");    
                    return false;
                }
                
            }

   

            // Reached only when neither stored time is in the future, so each passing call moves
            // both copies to now.
            WriteCurrentDate();

            return false;
        }


        private static void WriteCurrentDate()
        {
            DateTime current = DateTime.Now;
            // The text comes from DateTime.ToString with the current culture, which the
            // DateTime.Parse calls above read back under that culture.
            string cryptDate = StringEncryptor.EncryptWithInternalKey(current.ToString());
            
            // Both stores get the same ciphertext; Save then persists the settings copy.
            new global::Util.RegistryHelper().SetValue("LastExecDateS", cryptDate);

            PxlSettings.Default.LastExecDateS = cryptDate;
            PxlSettings.Default.Save();
        }
    }

}
