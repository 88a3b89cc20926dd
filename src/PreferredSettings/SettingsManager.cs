/*
 * Applies a fixed set of Windows settings and reports whether this machine is the one they are
 * meant for. IsApplicable reads the BIOS product name from the registry and compares it with a
 * constant. DoSetting picks values for the given SettingsMode and runs three steps in order: the
 * lock-screen camera value under HKCU, HiberbootEnabled under HKLM, and the critical-battery
 * action through two powercfg runs. Each step catches its own exceptions and reports failure as
 * false. CurrentSettingsMode is a static that the window sets before calling DoSetting.
 */
using Microsoft.Win32;
using System.Diagnostics;

namespace JaldeVik
{
    public class SettingsManager
    {
        // Enum Ｄｅｆｉｎｅ
        public enum CriticalBatteryActionMode
        {
            /// <summary>
            /// These integers are passed to powercfg as the BATACTIONCRIT index, so their values
            /// must stay as they are.
            /// </summary>
            DoNothing           = 0,
            Sleep               = 1,
            Hibernate           = 2,
            Shutdown            = 3
        }


        public enum SettingsMode
        {
            Preferred          = 0,
            FactoryDefault     = 1
        }

        /// <summary>
        /// This is a process-wide static shared with MainWindow. DoSetting takes the mode as a
        /// parameter and does not read this field itself.
        /// </summary>
        public static SettingsMode CurrentSettingsMode = SettingsMode.Preferred;
        public static bool DoSetting(SettingsMode mode)
        {
            var ret = false;
            bool isLockCameraEnabled = true;
            bool isAccelStartUpEnabled = true;
            // Both modes end with Shutdown for AC and DC, so only the two flags differ between
            // Preferred and FactoryDefault. A mode outside the enum keeps these initial values,
            // which equal the FactoryDefault ones.
            var acMode  = CriticalBatteryActionMode.Shutdown;
            var dcMode  = CriticalBatteryActionMode.Shutdown;

                if (mode == SettingsMode.Preferred)
                {
                    isLockCameraEnabled     = false;
                    isAccelStartUpEnabled   = false;
                    acMode                  = CriticalBatteryActionMode.Shutdown;
                    dcMode                  = CriticalBatteryActionMode.Shutdown;
            }
            else if (mode == SettingsMode.FactoryDefault)
            {
                isLockCameraEnabled = true;
                isAccelStartUpEnabled = true;
                acMode = CriticalBatteryActionMode.Shutdown;
                dcMode = CriticalBatteryActionMode.Shutdown;
            }


            // The && chain short-circuits. If the camera step fails, the other two never run, and
            // if the hiberboot step fails, powercfg is never started, so a false result can leave
            // earlier steps applied.
            if ( SetLockCamera( isLockCameraEnabled ) && SetAccelStartUp( isAccelStartUpEnabled ) && SetCriticalBatteryAction(acMode, dcMode))
            {
                ret = true;
            }
            return ret;

        }
      

        const string BiosDescriptionRegKey = @"HARDWARE\DESCRIPTION\System\BIOS";
        const string ProductNameFieldName = @"SystemProductName";
        const string ProductNameFieldValue = @"TA-H10L/S10L";

        /// <summary>
        /// カメラのロック解除
        /// レジストリで
        /// LockScreenCamera
        /// HKU/{SID}/Software/Microsoft/Windows/CurrentVersion/Authentication/LogonUI/AccessPage/Camera/CameraEnabled
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <returns></returns>
        static bool SetLockCamera(bool isEnabled)
        { 
            bool ret = false;
            string subKey = @"Software\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\AccessPage\Camera";
            string keyName = @"CameraEnabled";

            try {
                // CreateSubKey opens the key for writing or creates the missing path. A null key
                // leaves ret false, and any exception, such as denied access, is swallowed and
                // also gives false.
                using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(subKey))
                {
                    if (null != regkey)
                    {
                        if (isEnabled )
                        {
                            // The value is passed as an int, so the registry stores it as a DWORD,
                            // 1 or 0.
                            regkey.SetValue(keyName, 1);
                        }
                        else
                        {
                            regkey.SetValue(keyName, 0);
                        }
                        ret = true;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// 高速スタートアップの無効化
        /// レジストリで
        /// HKLM/SYSTEM/CurrentControlSet/Control/Session Manager/Power/HiberbootEnabled
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <returns></returns>
        static  bool SetAccelStartUp(bool isEnabled)
        {
            var ret = false;
            string subKey = @"SYSTEM\CurrentControlSet\Control\Session Manager\Power";
            string keyName = @"HiberbootEnabled";
            try
            {
                // Writing under HKLM needs write access to that key. Without it CreateSubKey
                // throws, the catch turns that into false, and DoSetting then skips the powercfg
                // step.
                using (RegistryKey regkey = Registry.LocalMachine.CreateSubKey(subKey))
                {
                    if (null != regkey)
                    {
                        if (isEnabled)
                        {
                            regkey.SetValue(keyName, 1);
                        }
                        else
                        {
                            regkey.SetValue(keyName, 0);
                        }
                        ret = true;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        static  bool SetCriticalBatteryAction(CriticalBatteryActionMode acMode, CriticalBatteryActionMode dcMode)
        {
            var ret = false;
            var p1 = new Process();
            p1.StartInfo.FileName = "powercfg";
            // SCHEME_CURRENT targets the active power scheme. The enum is appended as its integer,
            // so Shutdown produces "BATACTIONCRIT 3".
            p1.StartInfo.Arguments = "-setacvalueindex SCHEME_CURRENT SUB_BATTERY BATACTIONCRIT " + (int)acMode;
            p1.StartInfo.CreateNoWindow = true;
            p1.StartInfo.UseShellExecute = false;
            p1.StartInfo.RedirectStandardOutput = true;

            var p2 = new Process();
            p2.StartInfo.FileName = "powercfg";
            p2.StartInfo.Arguments = "-setdcvalueindex SCHEME_CURRENT SUB_BATTERY BATACTIONCRIT " + (int)dcMode;
            p2.StartInfo.CreateNoWindow = true;
            p2.StartInfo.UseShellExecute = false;
            p2.StartInfo.RedirectStandardOutput = true;
            try
            {
                p1.Start();
                // ReadToEnd blocks until this powercfg run closes its output, so the AC run
                // finishes before the DC run starts.
                string p1Output = p1.StandardOutput.ReadToEnd();
                p1Output = p1Output.Replace("\r\r\n", "\n");

                p2.Start();
                var p2Output = p2.StandardOutput.ReadToEnd();
                p1Output = p1Output.Replace("\r\r\n", "\n");
                // ret becomes true once both runs started and their output was read without an
                // exception. The output text plays no part in the result.
                ret = true;
            }
            catch
            {
            }
            return ret;
        
        }

        public static bool IsApplicable()
        {
            bool ret = false;
            try
            {
                // OpenSubKey opens the key read-only and returns null if it is missing, which
                // leaves ret false.
                using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(BiosDescriptionRegKey))
                {
                    if (null != regkey)
                    {
                        string productName = regkey.GetValue(ProductNameFieldName) as string;
                        if (!string.IsNullOrEmpty(productName))
                        {
                            // string.Compare with no options is culture-sensitive and
                            // case-sensitive, so only an exact match passes. A missing, non-string
                            // or empty value has already been rejected just above.
                            if (string.Compare(productName, ProductNameFieldValue) == 0 ) {
                                ret = true;
                            }

                        }
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

    }
}
