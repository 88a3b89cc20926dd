/*
 * These tests run SettingsManager against the registry and against whatever powercfg comes first
 * on PATH. They then check registry values and the lines read from a .powercfg file in the user
 * profile. PATH and that file's contents are captured when each test instance is built. Dispose
 * puts both back and removes the camera and fast-startup values and the BIOS key, so no test
 * depends on another's leftovers.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace JaldeVik.Tests
{
    /// <summary>
    /// SettingsManager を Mono のレジストリと stubs/powercfg で動かす。
    /// README のテストコマンドが stubs/ を PATH の先頭に置く。
    /// 各テストは、設定した値を Dispose で取り除く。
    /// </summary>
    public class SettingsManagerTests : IDisposable
    {
        const string CameraKey = @"Software\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\AccessPage\Camera";
        const string PowerKey = @"SYSTEM\CurrentControlSet\Control\Session Manager\Power";
        const string BiosKey = @"HARDWARE\DESCRIPTION\System\BIOS";

        /// <summary>
        /// Captured before any test body runs, so Dispose can undo the PATH replacement made by
        /// FailsWithoutPowercfg.
        /// </summary>
        readonly string _path = Environment.GetEnvironmentVariable("PATH");
        readonly string _powercfgStore = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".powercfg");
        /// <summary>
        /// Null means the file did not exist beforehand, which tells Dispose to delete it rather
        /// than rewrite it.
        /// </summary>
        readonly string _powercfgSaved;

        public SettingsManagerTests()
        {
            _powercfgSaved = File.Exists(_powercfgStore) ? File.ReadAllText(_powercfgStore) : null;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", _path);
            if (_powercfgSaved == null)
            {
                File.Delete(_powercfgStore);
            }
            else
            {
                File.WriteAllText(_powercfgStore, _powercfgSaved);
            }
            using (var key = Registry.CurrentUser.OpenSubKey(CameraKey, true))
            {
                // Passing false stops DeleteValue from throwing when a test never wrote this
                // value.
                key?.DeleteValue("CameraEnabled", false);
            }
            using (var key = Registry.LocalMachine.OpenSubKey(PowerKey, true))
            {
                key?.DeleteValue("HiberbootEnabled", false);
            }
            // With false, a missing BIOS key is ignored, as it is for every test except
            // IsApplicableOnlyOnTheSupportedModel.
            Registry.LocalMachine.DeleteSubKey(BiosKey, false);
        }

        /// <summary>
        /// Yields null when either the key or the value is absent, so an assertion reports a
        /// mismatch instead of throwing.
        /// </summary>
        static object Value(RegistryKey root, string subKey, string name)
        {
            using (var key = root.OpenSubKey(subKey))
            {
                return key?.GetValue(name);
            }
        }

        void AssertShutdownOnCriticalBattery()
        {
            var lines = File.ReadAllLines(_powercfgStore);
            Assert.Contains("SCHEME_CURRENT SUB_BATTERY BATACTIONCRIT AC 3", lines);
            Assert.Contains("SCHEME_CURRENT SUB_BATTERY BATACTIONCRIT DC 3", lines);
        }

        [Fact]
        public void PreferredTurnsCameraAndFastStartupOffAndShutsDownOnCriticalBattery()
        {
            Assert.True(SettingsManager.DoSetting(SettingsManager.SettingsMode.Preferred));

            Assert.Equal(0, Value(Registry.CurrentUser, CameraKey, "CameraEnabled"));
            Assert.Equal(0, Value(Registry.LocalMachine, PowerKey, "HiberbootEnabled"));
            AssertShutdownOnCriticalBattery();
        }

        [Fact]
        public void FactoryDefaultTurnsCameraAndFastStartupBackOn()
        {
            Assert.True(SettingsManager.DoSetting(SettingsManager.SettingsMode.Preferred));
            Assert.True(SettingsManager.DoSetting(SettingsManager.SettingsMode.FactoryDefault));

            Assert.Equal(1, Value(Registry.CurrentUser, CameraKey, "CameraEnabled"));
            Assert.Equal(1, Value(Registry.LocalMachine, PowerKey, "HiberbootEnabled"));
            // The critical-battery shutdown lines are still expected after FactoryDefault runs.
            AssertShutdownOnCriticalBattery();
        }

        [Fact]
        public void IsApplicableOnlyOnTheSupportedModel()
        {
            // No BIOS key exists at this point, so the model cannot match.
            Assert.False(SettingsManager.IsApplicable());

            using (var key = Registry.LocalMachine.CreateSubKey(BiosKey))
            {
                key.SetValue("SystemProductName", "TA-H10L/S10L");
                Assert.True(SettingsManager.IsApplicable());

                // This name differs from the accepted one only in its last character, so sharing
                // the prefix must not be enough.
                key.SetValue("SystemProductName", "TA-H10L/S10M");
                Assert.False(SettingsManager.IsApplicable());
            }
        }

        [Fact]
        public void FailsWithoutPowercfg()
        {
            // PATH holds only the temp directory, where no powercfg is expected, so DoSetting must
            // report failure.
            Environment.SetEnvironmentVariable("PATH", Path.GetTempPath());

            Assert.False(SettingsManager.DoSetting(SettingsManager.SettingsMode.Preferred));
        }
    }
}
