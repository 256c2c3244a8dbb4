/*
 * Carries a progress position and its total, for example 90 of 100, from the setup runner to
 * listeners.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int current, int total)
        {
            Current = current;
            Total = total;
        }

        public int Current { get; }
        public int Total { get; }
    }
}
