// Stand-in for the Unity engine's UnityEngine.Advertisements namespace: three game files import it and use nothing from it.
namespace UnityEngine.Advertisements
{
	internal static class Placeholder
	{
	}
}
