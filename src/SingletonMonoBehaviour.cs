/// <summary>
/// Singleton monobehaviour.
/// </summary>
public class SingletonMonoBehaviour<T>
	: UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
{
	private static T instance;
	public static T Instance
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed object as null, so the search
			// reruns after a scene change.
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					// When no instance is found, the error is logged and null is returned.
					UnityEngine.Debug.LogError(typeof(T) + "is nothing");
				}
			}
			return instance;
		}
	}
}
