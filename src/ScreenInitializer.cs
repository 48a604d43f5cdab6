internal class ScreenInitializer
{
	internal ScreenInitializer()
	{
	}

	internal void Run(IProcessStep step)
	{
		step.Complete();
		step.GetLayout();
		step.Initialize();
		step.Process();
	}
}
