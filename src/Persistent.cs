using UnityEngine;

/// <summary>
/// Keeps one instance of T across scene loads; later copies destroy themselves in Awake.
/// </summary>
public class Persistent<T> : MonoBehaviour where T : Component {
	private static T instance;
	
	public static T Instance
	{
		get
		{
			// If the static instance does not exist.
			if(instance == null)
			{
				// Search for instance in current Scene.
				instance = GameObject.FindObjectOfType<T>();
				
				// If no instance of type T exists in the current scene. Create a new Gameobject with type T attached.
				if (instance == null)
				{
					// A new object made here does not run this Awake, so it is not protected from
					// scene unloads.
					GameObject go = new GameObject();
					instance = go.AddComponent<T>();
				}
			}
			return instance;
		}
	}
	
	public virtual void Awake() {
		DontDestroyOnLoad(gameObject);
		
		if (instance == null) {
			instance = this as T;
		} else if (instance != this) {
			Destroy(gameObject);
		}
	}
}
