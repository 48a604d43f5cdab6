/// <summary>
/// Runs a step through Complete, Prepare, Initialize and then Process.
/// </summary>
internal class ScreenInitializer
{
	internal ScreenInitializer()
	{
	}

	internal void Run(IProcessStep step)
	{
		step.Complete();
		step.Prepare();
		step.Initialize();
		step.Process();
	}
}
