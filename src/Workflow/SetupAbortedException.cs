/*
 * Carries the ExitReason with which a failed step asks setup to end.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class SetupAbortedException : Exception
    {
        public SetupAbortedException(ExitReason exitReason, string message) : base(message) => ExitReason = exitReason;

        public ExitReason ExitReason { get; }
    }
}
