using UnityEngine;

/// <summary>
/// Same frame-based spin as RotateCoin: 2 degrees a frame about Y.
/// </summary>
public class RotateTeleporter : MonoBehaviour {

	// Use this for initialization
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 2f, 0);
	}
}
