using UnityEngine;
using System.Collections.Generic;

//managed endless background by recycling
public class EndlessBG_tutorial : MonoBehaviour {
	public Transform prefab;

	public int numberOfObjects;

	public int prefabScale;

	public float recycleOffset;

	public Vector3 startPosition;

	private Vector3 nextPosition;

	public Vector3 minSize = new Vector3(1f, 1f, 1f);

	public Vector3 maxSize = new Vector3(1f, 1f, 1f);

	//declare queue instance
	private Queue<Transform> objectQueue;

	// Use this for initialization
	void Start () {
		//assign a suffcient memory for blocks
		objectQueue = new Queue<Transform> (numberOfObjects);
		//instantiate the queue
		for (int i = 0; i < numberOfObjects; i++) {
			// The pool is fixed at numberOfObjects. Objects are only moved after this, never
			// created. At least one is needed, since Peek throws on an empty queue.
			objectQueue.Enqueue(Instantiate(prefab));
		}
		nextPosition = startPosition;
		// Lays the pool out back to back. With 5 objects and prefabScale 10 from z 0, the centres
		// sit at 5, 15, ..., 45.
		for (int i =0; i < numberOfObjects;i++){
			Recycle();
		}
	}
	
	// Update is called once per frame
	void Update () {
		//set distance travelled either by ball swipe or manual tutorial distance value
		float distanceTravelled = GUIListener.mbIsTutoOn ? BallSwipeController_tutorial.distanceTraveled : BallSwipeController.distanceTraveled ;
		//if distance travelled is proeprt then call a method to recycle the object that 
		if (objectQueue.Peek().localPosition.z + recycleOffset < distanceTravelled) {
			// At most one object is moved to the front each frame, taken from the back of the
			// queue.
			Recycle ();
		}
	}

	private void Recycle(){
		//calculate random scale of object
		Vector3 scale = new Vector3 (Random.Range (minSize.x, maxSize.x),
			                        Random.Range (minSize.y, maxSize.y),
			                        Random.Range (minSize.z, maxSize.z));
				
		//get an instance of the next position to use without touching the orignal value 
		Vector3 position = nextPosition;
		//scaling behaviour(increase or decrease size) and all side virtical positioning
		position.x += scale.x * 0.5f;
		position.y += scale.y * 0.5f;
		// z is centred in its prefabScale slot, while x and y are offset by half the random scale
		// plus 0.5.
		position.z += prefabScale * 0.5f;
		position.x += 0.5f;
		position.y += 0.5f;


		//dequeue the objects and assign the new scale and position
		Transform recyledObject = objectQueue.Dequeue ();

		recyledObject.localPosition = position;
		recyledObject.localScale = scale;

		//assign next position value for the next object to recyle to, bascially setting a start position.
		nextPosition.z += prefabScale;

		objectQueue.Enqueue (recyledObject);
	}

}
