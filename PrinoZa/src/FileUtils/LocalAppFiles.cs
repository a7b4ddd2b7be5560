/*
 * Builds the per-user folder and file paths the tools use under the local application data folder,
 * in two separate trees picked by brand: the GALNOZO tree under COMPANY_FOLDER and the VELVIRIA
 * tree under VELVIRIA_FOLDER. Each getter joins the public static name fields with Path.Combine,
 * and the deeper getters call the shallower ones, so changing one of these mutable fields moves
 * every path built after the change. Most getters only compute a path. GetLoggerArchiveFolder, and
 * the two per-site documentation methods when asked, also create the folder and ignore any failure
 * to do so.
 */
using System;
using PrinoZa.DeviceUtils;
using System.IO;

namespace PrinoZa.FileUtils
{
    public static class LocalAppFiles
    {
        /// <summary>
        /// Process-wide brand switch, GALNOZO unless set. UnSentSMTPEmails reads it in its
        /// constructor to pick which tree and file name its queue uses, so it must be set before
        /// such an instance is created.
        /// </summary>
        public static Branding branding = Branding.GALNOZO;
        /// <summary>
        /// File name joined onto each device documentation folder by the *AllSiteDetailsFile
        /// getters. For example, GetDeraggerPlusAllSiteDetailsFile gives local app data,
        /// COMPANY_FOLDER, APP_FILES_DERAGGER_FOLDER, DOCUMENTATION_LOCATION, DERAGGER_LOCATION,
        /// then this name.
        /// </summary>
        public static string SITE_DETAILS_FILE = "SiteDetails.XML";
        public static string DEFAULT_LOGGER_DECODING_FILE = "Standard Deragger.XML";

        public enum Branding
        {
            GALNOZO,
            VELVIRIA
        }


        #region GALNOZO Locations
        /// <summary>
        /// Top folder of the GALNOZO tree, directly under local app data; the Deragger and RIO app
        /// folders sit inside it.
        /// </summary>
        public static string COMPANY_FOLDER = "Lorlaro Controls Ltd";
        public static string APP_FILES_DERAGGER_FOLDER = "Deragger Configuration Tool";
        public static string APP_FILES_RIO_FOLDER = "RIO Configuration Tool";

        /// <summary>
        /// Shared by the Deragger+, DeraggerLite and PowerMonitor documentation trees, which differ
        /// only in the device folder below it.
        /// </summary>
        public static string DOCUMENTATION_LOCATION = "Site Documentation";
        public static string DATALOGGERARCHIVE_LOCATION = "Data Logger Archive";
        public static string DERAGGER_LOCATION = "Deragger+";
        public static string DERAGGERLITE_LOCATION = "DeraggerLite";
        public static string POWERMONITOR_LOCATION = "PowerMonitor";
        #endregion

        #region VELVIRIA Locations
        public static string VELVIRIA_FOLDER = "Velviria plc";
        public static string VELVIRIA_APP_FILES_DTC_FOLDER = "DTC Configuration Tool";

        public static string VELVIRIA_DOCUMENTATION_LOCATION = "Site Documentation";
        public static string VELVIRIA_DTC_LOCATION = "Dynamic Torque Controller";
        public static string DEFAULT_DTC_DECODING_FILE = "Standard DTC Logging.XML";
        #endregion

        public static string GetCompanyAppFilesLocation()
        {
            // GetFolderPath returns the per-user local application data folder; nothing is created
            // on disk by this getter or the other plain path getters.
            string strRet = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            strRet = Path.Combine(strRet, COMPANY_FOLDER);
            return strRet;
        }

        public static string GetVelviriaAppFilesLocation()
        {
            string strRet = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            strRet = Path.Combine(strRet, VELVIRIA_FOLDER);
            return strRet;
        }

        public static string GetDeraggerAppFilesLocation()
        {
            // Same root as GetCompanyAppFilesLocation plus APP_FILES_DERAGGER_FOLDER. The logger
            // archive, all three GALNOZO documentation trees and the GALNOZO unsent-email queue
            // file live under this folder.
            return Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), COMPANY_FOLDER), APP_FILES_DERAGGER_FOLDER);
        }

        public static string GetVelviriaDTCAppFilesLocation()
        {
            return Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), VELVIRIA_FOLDER), VELVIRIA_APP_FILES_DTC_FOLDER);
        }

        public static string GetRIOAppFilesLocation()
        {
            return Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), COMPANY_FOLDER), APP_FILES_RIO_FOLDER);
        }

        public static string GetDeraggerPlusSiteDocumentationFolder()
        {
            // Documentation root for Deragger+ only, without the per-site and per-day folders that
            // GetDeraggerDocumentationFolder adds beneath the same path.
            return Path.Combine(Path.Combine(GetDeraggerAppFilesLocation(), DOCUMENTATION_LOCATION), DERAGGER_LOCATION);
        }

        public static string GetVelviriaDTCSiteDocumentationFolder()
        {
            return Path.Combine(Path.Combine(GetVelviriaDTCAppFilesLocation(), VELVIRIA_DOCUMENTATION_LOCATION), VELVIRIA_DTC_LOCATION);
        }

        public static string GetLoggerArchiveFolder()
        {
            string strRet = GetDeraggerAppFilesLocation();
            strRet = Path.Combine(strRet, DATALOGGERARCHIVE_LOCATION);
            // CreateDirectory also makes any missing parent folders. If creation fails, the error
            // is dropped and the path is still returned, so callers must not assume the folder
            // exists.
            if (Directory.Exists(strRet) == false)
            {
                try
                {
                    Directory.CreateDirectory(strRet);
                }
                catch (Exception)
                {

                }
            }
            return strRet;
        }

        public static string GetDeraggerPlusAllSiteDetailsFile()
        {
            return Path.Combine(GetDeraggerPlusSiteDocumentationFolder(), SITE_DETAILS_FILE);
        }

        public static string GetDeraggerLiteSiteDocumentationFolder()
        {
            return Path.Combine(Path.Combine(GetDeraggerAppFilesLocation(), DOCUMENTATION_LOCATION), DERAGGERLITE_LOCATION);
        }

        public static string GetDeraggerLiteAllSiteDetailsFile()
        {
            return Path.Combine(GetDeraggerLiteSiteDocumentationFolder(), SITE_DETAILS_FILE);
        }

        public static string GetPowerMonitorSiteDocumentationFolder()
        {
            return Path.Combine(Path.Combine(GetDeraggerAppFilesLocation(), DOCUMENTATION_LOCATION), POWERMONITOR_LOCATION);
        }

        public static string GetPowerMonitorAllSiteDetailsFile()
        {
            return Path.Combine(GetPowerMonitorSiteDocumentationFolder(), SITE_DETAILS_FILE);
        }

        public static string GetVelviriaDTCAllSiteDetailsFile()
        {
            return Path.Combine(GetVelviriaDTCSiteDocumentationFolder(), SITE_DETAILS_FILE);
        }


        /// <summary>
        /// Returns a per-site, per-day documentation folder, or string.Empty if any step throws, so
        /// callers should test for an empty result.
        /// </summary>
        public static string GetDeraggerDocumentationFolder(DeviceID devID, int serialNumber, string deviceNumber, string siteName, bool bCreate)
        {
            string strRet = string.Empty;
            try
            {
                // Date folder uses day, abbreviated month and four-digit year in the current
                // culture, so each calendar day gets its own folder and the name can differ
                // between cultures.
                string dt = DateTime.Now.ToString("dd-MMM-yyyy");
                string siteSerial = string.Empty;
                // An empty site name becomes "Unknown". A null one is not replaced and simply adds
                // nothing before " [Device".
                if (siteName == string.Empty)
                {
                    siteName = "Unknown";
                }
                // Site folder is site, device number and a five-digit zero-padded serial: site
                // "Mill", device "3", serial 42 give "Mill [Device 3] [SN00042]" before
                // SanitizeFileName. A null deviceNumber throws here and the method returns
                // string.Empty.
                siteSerial = FileNamingCheck.SanitizeFileName(siteName + " [Device " + deviceNumber.ToString() + string.Format($"] [SN{serialNumber:00000}]"));
                strRet = GetDeraggerAppFilesLocation();

                // Any DeviceID other than DeraggerLite or PowerMonitor, DeraggerPlus included,
                // lands in the DERAGGER_LOCATION tree.
                string devIDstring = DERAGGER_LOCATION;

                if (devID == DeviceID.DeraggerPlus)
                {
                    devIDstring = DERAGGER_LOCATION;
                }
                else if (devID == DeviceID.DeraggerLite)
                {
                    devIDstring = DERAGGERLITE_LOCATION;
                }
                else if (devID == DeviceID.PowerMonitor)
                {
                    devIDstring = POWERMONITOR_LOCATION;
                }

                // Final shape is app folder, DOCUMENTATION_LOCATION, device folder, site folder,
                // date folder. The whole path then passes through SanitizePathName with '_' as the
                // replacement character.
                strRet = Path.Combine(strRet, DOCUMENTATION_LOCATION, devIDstring, siteSerial, dt);
                strRet = PrinoZa.FileUtils.FileNamingCheck.SanitizePathName(strRet, '_');
                // With bCreate false only the path is computed. With true, a failure to create the
                // folder is swallowed and the path is still returned.
                if (bCreate)
                {
                    if (Directory.Exists(strRet) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(strRet);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return strRet;
        }

        /// <summary>
        /// Velviria counterpart of GetDeraggerDocumentationFolder, rooted under the DTC app files
        /// folder. It uses the same naming, per-day folder and empty-string-on-error behaviour.
        /// </summary>
        public static string GetVelviriaDocumentationFolder(DeviceID devID, int serialNumber, string deviceNumber, string siteName, bool bCreate)
        {
            string strRet = string.Empty;
            try
            {
                string dt = DateTime.Now.ToString("dd-MMM-yyyy");
                string siteSerial = string.Empty;
                if (siteName == string.Empty)
                {
                    siteName = "Unknown";
                }
                siteSerial = FileNamingCheck.SanitizeFileName(siteName + " [Device " + deviceNumber.ToString() + string.Format($"] [SN{serialNumber:00000}]"));
                strRet = GetVelviriaDTCAppFilesLocation();

                // Every DeviceID maps to VELVIRIA_DTC_LOCATION; the VelviriaDTM branch picks the
                // same value as the default.
                string devIDstring = VELVIRIA_DTC_LOCATION;

                if (devID == DeviceID.VelviriaDTM)
                {
                    devIDstring = VELVIRIA_DTC_LOCATION;
                }

                strRet = Path.Combine(strRet, VELVIRIA_DOCUMENTATION_LOCATION, devIDstring, siteSerial, dt);
                strRet = PrinoZa.FileUtils.FileNamingCheck.SanitizePathName(strRet, '_');
                if (bCreate)
                {
                    if (Directory.Exists(strRet) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(strRet);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return strRet;
        }

    }
}
