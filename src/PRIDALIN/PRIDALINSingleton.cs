using UnityEngine;

namespace PRIDALIN
{
	// One instance of T: the one in the scene, or a new GameObject made on first access.
	public class PRIDALINSingleton<T> : MonoBehaviour where T : MonoBehaviour {
		static T instance;

		public static T Instance
		{
			get {
				if (instance == null) {
					instance = (T)FindObjectOfType(typeof(T));
					if (instance == null)
						instance = (T)new GameObject(typeof(T).Name).AddComponent(typeof(T));
				}
				return instance;
			}
		}
	}
}
