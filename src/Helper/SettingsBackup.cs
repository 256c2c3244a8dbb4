/*
 * Keeps an in-memory copy of two registry trees, the current user's settings and the default
 * user's, so they can be written back after setup. StoreSettings must run first; RestoreSettings
 * writes whatever each Data object holds.
 */
using Microsoft.Win32;
using taldario.DataStorage;
using taldario.DataStorage.Storage;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class SettingsBackup : ISettingsBackup
    {
        /// <summary>
        /// Each Data object lives as long as this instance, which is what carries values from store
        /// to restore.
        /// </summary>
        private readonly List<Tuple<Data, RegistryHive, string>> _settings = new List<Tuple<Data, RegistryHive, string>>
        {
            Tuple.Create(Data.CreateDataStorage(), RegistryHive.CurrentUser, @"SOFTWARE\taldario"),
            Tuple.Create(Data.CreateDataStorage(), RegistryHive.Users, @".DEFAULT\Software\taldario"),
        };

        public void StoreSettings()
        {
            foreach (var (data, registryHive, key) in _settings)
                StoreData(data, registryHive, key);
        }

        public void RestoreSettings()
        {
            foreach (var (data, registryHive, key) in _settings)
                RestoreData(data, registryHive, key);
        }

        /// <summary>
        /// Errors are swallowed per key, so a missing or unreadable key does not stop the other
        /// one.
        /// </summary>
        private void StoreData(Data data, RegistryHive registryHive, string key)
        {
            try
            {
                var storage = new RegistryStorage(registryHive, key, false);
                storage.ReadData(data);
            }
            catch
            {
                // Do nothing
            }
        }

        private void RestoreData(Data data, RegistryHive registryHive, string key)
        {
            try
            {
                var storage = new RegistryStorage(registryHive, key, false);
                storage.WriteData(data);
            }
            catch
            {
                // Do nothing
            }
        }
    }
}
