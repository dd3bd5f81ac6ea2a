/*
 * Feature pairs a name with a required flag, both fixed by its constructor.
 */
namespace VoxelBusters.Utility
{
	public class AndroidManifestGenerator
	{
		public struct Feature
		{
			public string Name { get; private set; } public bool Required { get; private set; } public Feature(string _name, bool _required) { Name = _name; Required = _required;
			}
		}
	}
}
