using UnityEngine;

namespace PRIDALIN
{
	public class PRIDALINHandling {
		static GameObject root;

		// the "PRIDALIN" root object that the framework's objects live under
		internal static GameObject Root
		{
			get {
				if (!root) {
					root = GameObject.Find("PRIDALIN");
					if (!root) {
						root = new GameObject("PRIDALIN");
						Object.DontDestroyOnLoad(root);
					}
				}
				return root;
			}
		}

		public static void MakeChildOfPRIDALIN(Transform child)
		{
			child.parent = Root.transform;
		}
	}
}
