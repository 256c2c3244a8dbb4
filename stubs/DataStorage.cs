// Stand-in for the taldario.DataStorage library: Data holds values by path, and RegistryStorage
// reads a registry key's whole subtree into it and writes it back.
using System.Collections.Generic;
using Microsoft.Win32;

namespace taldario.DataStorage
{
    public class Data
    {
        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public static Data CreateDataStorage() => new Data();
    }
}

namespace taldario.DataStorage.Storage
{
    public class RegistryStorage
    {
        private readonly RegistryHive _hive;
        private readonly string _key;
        private readonly bool _clearOnWrite;

        public RegistryStorage(RegistryHive hive, string key, bool clearOnWrite)
        {
            _hive = hive;
            _key = key;
            _clearOnWrite = clearOnWrite;
        }

        public void ReadData(Data data)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(_hive, RegistryView.Default))
            using (var key = baseKey.OpenSubKey(_key))
                if (key != null)
                    Read(key, "", data);
        }

        private static void Read(RegistryKey key, string prefix, Data data)
        {
            foreach (var name in key.GetValueNames())
                data.Values[prefix + name] = key.GetValue(name);
            foreach (var subKeyName in key.GetSubKeyNames())
                using (var subKey = key.OpenSubKey(subKeyName))
                    Read(subKey, prefix + subKeyName + "\\", data);
        }

        public void WriteData(Data data)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(_hive, RegistryView.Default))
            {
                if (_clearOnWrite)
                    baseKey.DeleteSubKeyTree(_key, false);
                foreach (var value in data.Values)
                {
                    var split = value.Key.LastIndexOf('\\');
                    var path = split < 0 ? _key : _key + "\\" + value.Key.Substring(0, split);
                    using (var key = baseKey.CreateSubKey(path))
                        key.SetValue(value.Key.Substring(split + 1), value.Value);
                }
            }
        }
    }
}
