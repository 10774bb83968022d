using UnityEngine;

/// <summary>
/// Spins 2 degrees about Y each frame, so the speed depends on frame rate: 120 degrees a second at
/// 60 fps.
/// </summary>
public class RotateCoin : MonoBehaviour {

	// Use this for initialization
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 2f, 0);
	}
}
