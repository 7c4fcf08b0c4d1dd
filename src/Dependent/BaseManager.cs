/*
 * Fetches the AudioVisualizationManager registered under that name in AppFacade's manager
 * registry.
 */
namespace Dependent
{
	public class BaseManager : Manager
	{
		
		
		public static AudioVisualizationManager GetInstance ()
		{
			return AppFacade.Instance.GetManager<AudioVisualizationManager> ("AudioVisualizationManager");
		}

	}
}
