/*
 * Checks WorkflowRunner with scripted steps that record their names into one shared list, so the
 * test can see which steps ran and in what order.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class WorkflowRunnerTests
    {
        private readonly List<string> _executed = new List<string>();

        /// <summary>
        /// Each step is required unless told otherwise, and it either completes at once or faults
        /// with Throws.
        /// </summary>
        private class Step : IWorkflowViewModel
        {
            public string Name;
            public bool Required = true;
            public Exception Throws;
            public List<string> Executed;
            public bool IsStepRequired(UserInput userInput) => Required;
            public CloseButtonAction CloseButton() => CloseButtonAction.CloseWithWarning;

            public Task ExecuteWorkflowStep(UserInput userInput)
            {
                Executed.Add(Name);
                return Throws == null ? Task.CompletedTask : Task.FromException(Throws);
            }
        }

        [Fact]
        public async Task Run_ExecutesRequiredStepsInOrder_AndHandsAnExceptionToTheErrorStep()
        {
            var failure = new InvalidOperationException();
            Exception shown = null;
            var runner = new WorkflowRunner(new[]
            {
                new Step { Name = "start", Executed = _executed },
                new Step { Name = "skipped", Required = false, Executed = _executed },
                new Step { Name = "progress", Throws = failure, Executed = _executed },
                new Step { Name = "final", Executed = _executed }
            }, ex => { shown = ex; return Task.CompletedTask; });
            var started = new List<IWorkflowViewModel>();
            runner.StepStarted += started.Add;

            await runner.Run(new UserInput());

            // The skipped step never runs, and the run stops after the failing step, so final is
            // never reached. StepStarted fires only for the two steps that ran.
            Assert.Equal(new[] { "start", "progress" }, _executed);
            Assert.Equal(2, started.Count);
            Assert.Same(failure, shown);
        }
    }
}
