// Stand-in for Standard Assets' CrossPlatformInputManager, outside code that can't be had here:
// with no virtual stick registered, an axis reads Input.GetAxis of the same name.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) { return Input.GetAxis(name); }
	}
}
