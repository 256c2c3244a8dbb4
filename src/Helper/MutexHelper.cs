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
        /// Returns true only when this call created the mutex, and false when the name already
        /// existed or creation threw. The mutex is disposed right away.
        /// </summary>
        public bool Exists(string mutexName)
        {
            try
            {
                var (mutex, alreadyLocked) = GetMutex(mutexName);

                using (mutex)
                {
                    bool exists = !alreadyLocked;
                    _logger.Debug("Mutex exists: " + exists);
                    return exists;
                }
            }
            catch (Exception)
            {
               return false;
            }
        }

        private (Mutex mutex, bool alreadyLocked) GetMutex(string mutexName)
        {
            bool mutexAlreadyExists;
            var mutex = new Mutex(false, mutexName, out mutexAlreadyExists);

            return (mutex, mutexAlreadyExists);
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
