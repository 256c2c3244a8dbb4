using System;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class MutexHelper : IMutexHelper
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns true only when the name already existed, and false when this call created the
        /// mutex or creation threw. The mutex is disposed right away.
        /// </summary>
        public bool Exists(string mutexName)
        {
            try
            {
                var (mutex, createdNew) = GetMutex(mutexName);

                using (mutex)
                {
                    bool exists = !createdNew;
                    _logger.Debug("Mutex exists: " + exists);
                    return exists;
                }
            }
            catch (Exception)
            {
               return false;
            }
        }

        private (Mutex mutex, bool createdNew) GetMutex(string mutexName)
        {
            bool createdNew;
            var mutex = new Mutex(false, mutexName, out createdNew);

            return (mutex, createdNew);
        }

        /// <summary>
        /// Blocks a pool thread until the named mutex can be acquired. If creating it fails, this
        /// returns at once.
        /// </summary>
        public async Task WaitForMutex(string mutexName)
        {
            await Task.Run(() =>
            {
                try
                {
                    var (mutex, _) = GetMutex(mutexName);
                    using (mutex)
                    {
                        mutex.WaitOne();
                        mutex.ReleaseMutex();
                        _logger.Debug("MSI Mutex was released");
                    }
                }
                catch
                {
                    // If the mutex could not be created, MSI does probably not lock it
                    // Nothing to do here, just continue
                }
            });
        }
    }
}
