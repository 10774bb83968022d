/*
 * Drives the ball in the tutorial scene: a countdown pause, a steady forward roll along z,
 * swipe-driven jumps between three lanes at x = -4, 0 and 4, and pickup, obstacle and fall
 * handling. A stage counter, miTutoProgrss from 0 to 7, ties these together. IsBallAllowedToGo
 * halts the ball at a set distance for each stage and shows that stage's prompt. BallJumpHandler
 * reads swipes only while the ball is halted or in the free zone, advances the stage when the
 * swipe matches, and starts Jump to animate the move. Once distance reaches 205, EndTuto loads the
 * GamePlay scene a single time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BallSwipeController_tutorial : MonoBehaviour {

	[SerializeField]
	private GameObject mobjCountDown;
	GameObject mobjLoadingScreen;

	/// <summary>
	/// Spawned at the ball's position when it falls below gameOverHeightTolerance, taking the place
	/// of the deactivated ball.
	/// </summary>
	[SerializeField][Tooltip ("Attach canvas for reloading scene")]
	private GameObject staticBall;

	[SerializeField][Tooltip ("Ball shadow")]
	private Transform ballShadow;

	[Tooltip ("Ball collision effect")]
	[SerializeField] private Transform ballCollisionEffect;

	[Tooltip ("Gem collision effect")]
	[SerializeField] private Transform gemCollisionEffect;

	[Tooltip ("Coin collision effect")]
	[SerializeField] private Transform coinCollisionEffect;
	public GameObject mobjSpTutoImage;
	public GameObject mobjSpTutoBlackPatchImage;
	public GameObject mobjTutoHeading_txt;
	public GameObject mobjTutoHeadingSub_txt;
	[SerializeField]
	private Sprite[] mobjSpTutoImage_sprits;

	/// <summary>
	/// Set by the first horizontal swipe of a touch, so one touch gives at most one lane change. It
	/// is cleared on release, on an obstacle hit and on a fall.
	/// </summary>
	private bool deActivateSwipe;
	/// <summary>
	/// Static, so the counts keep their values across scene loads; nothing here resets them.
	/// </summary>
	public static float coinsCollected;
	public static float gemsCollected;
	public static float curentSpeed;
	[SerializeField] private float gameOverHeightTolerance = 0.4f;
	public static bool pauseGame = false;
    public static float sBallSpeed;
	/// <summary>
	/// Grows by 0.00005 per fixed step from 0.3 until it passes 0.6, about 6000 steps. It scales
	/// both the per-step z advance and the forward jump length.
	/// </summary>
	private float ballSpeed = 0.3f;
	/// <summary>
	/// True between any collision enter and exit, not only with platforms. It decides whether a
	/// swipe jumps from the ground or steers a jump already in the air.
	/// </summary>
	private bool onPlatform = false;

	[Tooltip ("Ball swipe drag tolerance value")]
	[SerializeField]private float tolerance;
	/// <summary>
	/// Static tutorial distance along z. It is read by other scripts and reset to 0 by LoadGame and
	/// by the camera's ReplayTuto.
	/// </summary>
	public static float distanceTraveled = 0;
	private float jumpDistanceSideward = 4.0f;
	bool jumping = false;
	/// <summary>
	/// Set by an in-air sideways swipe and consumed by the running Jump, which shifts its landing
	/// lane.
	/// </summary>
	bool forwordRight = false;
	bool forwordLeft = false;
	bool forwordUp = false;
	/// <summary>
	/// Set by a down swipe in the air; it makes Jump finish on its next frame.
	/// </summary>
	bool forwordDown = false;
	bool mbIsEndStarted;
	float jumpDuration;
	Vector3 newTarget;

	Vector2 fingerStart;
	Vector2 fingerEnd;

	//references to non gameObject components
	private Transform ballCollisionffectPrefab, gemEffectPrefab, coinEffectPrefab, ballShadowPrefab;

	bool playTutorial = false;
	private Vector3 moveLeft;
	private Vector3 moveRight;
	private Vector3 moveforward;
	/// <summary>
	/// Last swipe direction: 0 up, 1 down, 2 right, 3 left.
	/// </summary>
	int swipe;
	/// <summary>
	/// Tutorial stage, 0 to 7. It selects the checkpoint distance, the swipe that is accepted and
	/// the prompt shown. It only ever increases.
	/// </summary>
	int miTutoProgrss=0;

	void Awake ()
	{
		// Needs a GameObject named Canvas with a child LoadingScreenSplash, or Awake fails with a
		// null reference.
		mobjCountDown = GameObject.Find ("Canvas");
		mobjLoadingScreen = mobjCountDown.transform.FindChild ("LoadingScreenSplash").gameObject;
	}
	// Use this for initialization
	void Start () {
		mobjCountDown.SetActive (true);
		mobjCountDown.GetComponent<Animation> ().Play ("CountDown");

		// While pauseGame is true, Update and FixedUpdate return early, which holds the ball
		// during the 1.3 s countdown.
		pauseGame = true; //pause game
		StartCoroutine (ResumeGame ());

		// Lane jumps move 4 units sideways and 5 forward. FixedUpdate overwrites the forward
		// jump's z every step.
		moveLeft = new Vector3 (-jumpDistanceSideward, 0, 5f);
		moveRight = new Vector3 (jumpDistanceSideward, 0, 5f);
		moveforward = new Vector3 (0, 0, 15f);
        
        //save references to avoid performance hogging repetitive use of the object.GetComponent<type>() method
		ballCollisionffectPrefab = Instantiate(ballCollisionEffect);
		gemEffectPrefab = Instantiate(gemCollisionEffect);
		coinEffectPrefab = Instantiate(coinCollisionEffect);
		ballShadowPrefab = Instantiate(ballShadow);

        //if start new game is false, then dont allow gravity(getcomponent rigidbody) and hold the ball until user selects play button
		if(!GUIListener_tutorial.startNewGame)
			GetComponent<Rigidbody> ().useGravity = false;

		mobjSpTutoBlackPatchImage.SetActive (false);
    }

    /// <summary>
    /// After the countdown, restores normal time scale, unpauses input and movement, and hands the
    /// ball back to gravity-driven physics.
    /// </summary>
    IEnumerator ResumeGame()
	{
		yield return new WaitForSeconds (1.3f);
		Time.timeScale = 1; //normal game speed.
		pauseGame = false; //allow ball swipe handling
		GetComponent<Rigidbody> ().useGravity = true; //allow gravity
		GetComponent<Rigidbody> ().isKinematic = false;
	}

	void LoadLoadingScreen()
	{
		mobjLoadingScreen.SetActive (true);
		HideTutorial ();
			// The zero-duration fade makes the splash transparent at once; the second fade brings
			// it to opaque over 1 s. The logo gets the same fade-in.
			mobjLoadingScreen.transform.GetComponent<Image> ().CrossFadeColor (new Color32 (255, 255, 255, 0),0.0f,false,true);
			mobjLoadingScreen.transform.GetComponent<Image> ().CrossFadeColor (new Color32 (255, 255, 255, 255), 1.0f, false, true);
			mobjLoadingScreen.transform.FindChild("GameLogo").GetComponent<Image> ().CrossFadeColor (new Color32 (255, 255, 255, 0),0.0f,false,true);
			mobjLoadingScreen.transform.FindChild("GameLogo").GetComponent<Image> ().CrossFadeColor (Color.white, 1.0f, false, true);
	}

	/// <summary>
	/// Jump turns gravity off so that its own height curve controls y; EnablePhysics turns it back
	/// on.
	/// </summary>
	private void DesablePhysics()
	{
		GetComponent<Rigidbody>().useGravity = false;
	}

	private void EnablePhysics()
	{
		GetComponent<Rigidbody> ().useGravity = true;
	}

	//called on platform collision
	void OnCollisionEnter(Collision collision)
	{
		// Any collision counts as standing on a platform and shows the shadow.
		onPlatform = true;
			ballShadowPrefab.gameObject.SetActive (true);

		//Obstacle collision(sphere) - gameover
		if (collision.gameObject.CompareTag ("obstacle")) {
			// An obstacle hit freezes the ball, plays the hit effect where it stood and
			// deactivates it. Deactivating also stops its running coroutines, including any Jump,
			// so the motion flags are cleared by hand.
			GetComponent<Rigidbody> ().isKinematic = true;
			ballShadowPrefab.gameObject.SetActive (false);
			ballCollisionffectPrefab.GetComponent<Transform> ().position = transform.position;
			ballCollisionffectPrefab.GetComponent<ParticleSystem> ().Play ();
			gameObject.SetActive (false);

			jumping = false;
			forwordUp = false;

			forwordLeft =false;
			forwordRight = false;
			forwordDown = false;
			deActivateSwipe =false;
		}
	}

	void OnCollisionExit(Collision collisionInfo)
	{
		// Leaving any collider marks the ball airborne, which lets a later fall check end the run.
		onPlatform = false;
		ballShadowPrefab.gameObject.SetActive (false);
	}

	//handle ball collision with gems and coins
	void OnTriggerEnter(Collider other)
	{
		//if gem
		if (other.gameObject.tag.Equals ("gems")) {
			// Pickups are hidden rather than destroyed, and the shared effect instance is moved to
			// the ball and replayed.
			gemEffectPrefab.GetComponent<Transform> ().position = transform.position;
			gemEffectPrefab.GetComponent<ParticleSystem> ().Play ();
			other.gameObject.SetActive (false);
			gemsCollected++;
			//if coin
		} else if (other.gameObject.tag.Equals ("coins")) {
			coinEffectPrefab.GetComponent<Transform> ().position = transform.position;
			coinEffectPrefab.GetComponent<ParticleSystem> ().Play ();
			other.gameObject.SetActive (false);
			coinsCollected++;
		}
	}
	void Tutorial(){
		BallJumpHandler ();
	}

	// Update is called once per frame
	void Update () {
		//pause game handling for starting a new game. (true or false boolean statement)
		//true  - new game 
		//false - submit score or replay
		if(!GUIListener_tutorial.startNewGame)
			return;

		//if game is paused, return (true or false next line)
		if(pauseGame)
			return;

		// playTutorial is never set to true, and Tutorial only calls BallJumpHandler, so both
		// branches handle input the same way.
		if (playTutorial) {
			Tutorial (); //alternate tutorial handling
		} else {
			BallJumpHandler (); //ball jump and acceleration handling
		}
	}

	void FixedUpdate () {
		//pause game handling for starting a new game. (true or false boolean statement)
		//true  - new game 
		//false - submit score or replay
		if(!GUIListener_tutorial.startNewGame)
			return;
		
		//if game is paused, return (true or false next line)
		if(pauseGame)
			return;

		
		//accelerate ball depending on sBallSpeed

		if (ballSpeed < 0.6f)
			ballSpeed += 0.00005f;
		
		// Forward jump length follows speed: 12 + 0.3 × 10 = 15 at the start, rising to 18 at 0.6.
		moveforward.z = 12+ballSpeed*10;
		sBallSpeed = ballSpeed;

		//if ball goes off screen height
		if (transform.position.y < gameOverHeightTolerance && !jumping && !onPlatform) {
			// Falling below the height tolerance while neither jumping nor touching anything ends
			// the run. The ball freezes, a staticBall copy takes its place, and the ball
			// deactivates.
			GetComponent<Rigidbody> ().isKinematic = true;
			GameObject newBall = Instantiate (staticBall);
			ballShadowPrefab.gameObject.SetActive (false);
			newBall.GetComponent<Transform> ().position = transform.position;

			gameObject.SetActive (false);
			
			jumping = false;
			forwordUp = false;
			forwordLeft = false;
			forwordRight = false;
			forwordDown = false;
			deActivateSwipe = false;
			return;
		}
		// During a jump, Jump owns the position, so distance follows the ball's z.
		if (jumping) {
			distanceTraveled = transform.position.z;
		}
		//move ball forward
		if (IsTutorialFreeToGo () || IsBallAllowedToGo ()) {
			// In the free zone the first test short-circuits and IsBallAllowedToGo is not called.
			// Writing z from distanceTraveled and then adding ballSpeed × 1.2 moves the ball 0.36
			// units per step at speed 0.3; when movement is not allowed, z stays put.
			transform.position = new Vector3 (
				transform.position.x, //x
				transform.position.y, //y
				distanceTraveled //z
			);
			//calculate distance travelled by the ball (z direction only)
			distanceTraveled = transform.localPosition.z;
			//distance travelled increases along with ball speed.
			distanceTraveled += ballSpeed*1.2f;
		}
		//is tutorial completed?
		if (IsTutorialCompleted ()) {
			EndTuto ();
		}
	}

	/// <summary>
	/// Checkpoints per stage: 0 stops at 25, 1 at 53, 2 at 71, 3 at 88, 4 at 110, 5 at 125, 6 at
	/// 148, and any later stage at 210. Returning false halts the ball until the matching swipe
	/// raises the stage. The method also updates the prompt, so each call has UI side effects.
	/// </summary>
	bool IsBallAllowedToGo(){
		bool bIsAllowed = true;
		if(IsTutorialFreeToGo()){
			bIsAllowed = true;
		}
		else	if(miTutoProgrss == 0 && distanceTraveled >= 25)
		{
			bIsAllowed = false;
		}
		else  if(miTutoProgrss == 1 && distanceTraveled >= 53)
		{
			bIsAllowed = false;
		}

		else  if(miTutoProgrss == 2 && distanceTraveled >= 71)
		{
			bIsAllowed = false;
		}
		else  if(miTutoProgrss == 3 && distanceTraveled >= 88)
		{
			bIsAllowed = false;
		}
		else  if(miTutoProgrss == 4 && distanceTraveled >= 110)
		{
			bIsAllowed = false;
		}
		else  if(miTutoProgrss == 5 && distanceTraveled >= 125)
		{
			bIsAllowed = false;
		}
		else  if(miTutoProgrss == 6 && distanceTraveled >= 148)
		{
			bIsAllowed = false;
		}
		else  if(distanceTraveled >= 148 + 62)
		{
			bIsAllowed = false;
		}
		// In the free zone the current stage's prompt is shown. At a checkpoint the prompt for the
		// needed swipe is shown unless the tutorial is already complete.
		if (bIsAllowed) {
			if (IsTutorialFreeToGo ()) {
				SetNormalTuto ();
				ShowTutorialToUi (); 
			}

		} else {
			if (!IsTutorialCompleted ()) {
				ShowTutorialToUi ();
			}
		}
		if (distanceTraveled >= 148 ) {
			ShowTutorialToUi ();
		}
		return bIsAllowed;
	}
	/// <summary>
	/// mbIsEndStarted makes this run once, although FixedUpdate keeps calling it while distance
	/// stays at 205 or more.
	/// </summary>
	void EndTuto(){
		//tutorial to play normal map
		if (!mbIsEndStarted) {
			LoadLoadingScreen ();
			StartCoroutine (LoadGame ());
			mbIsEndStarted = true;
		}
	}
	/// <summary>
	/// The 2 s wait lets the 1 s splash fade-in finish before the scene changes.
	/// </summary>
	IEnumerator LoadGame ()
	{
		yield return new WaitForSeconds (2.0f);
		//reset preferneces data on replay start
		Preferences objPref = new Preferences ();
		bool bIsTutorialUsed = objPref.TutorialUsed;
		//to avoide start screnn the second time tutorial starts
		if (bIsTutorialUsed) {
			GUIListener.startNewGame = false;
			Application.LoadLevel ("GamePlay"); //normal map load
		} else {
			GUIListener.startNewGame = true;
			BallSwipeController.pauseGame = true;
			Application.LoadLevel ("GamePlay"); //normal map load
			//reset traversed distance to 0
			distanceTraveled = 0;
		}
		// No yield follows the load call, so these lines run in the same step. They reset the
		// static distance and record that the tutorial was used.
		distanceTraveled = 0;
		objPref.TutorialUsed = true;
		//reset preferneces data on replay start end
	}

	bool IsTutorialCompleted ()
	{
		// 145 + 32 + 28 = 205.
		return distanceTraveled >= 145+32+28;
	}

	bool IsTutorialFreeToGo ()
	{
		// Free zone from 160 to 204. The ball rolls without checkpoints here, and any swipe is
		// read.
		return distanceTraveled >= 145+15  && distanceTraveled <= 204;
	}


	//jump animation

	void BallJumpHandler(){

		// Mouse button 0 also stands for a touch. The start point is set on press and the end
		// point is tracked while the button is held.
		if (Input.GetMouseButtonDown (0)) {
			fingerStart = Input.mousePosition;
			fingerEnd = Input.mousePosition;
		} 

		if (Input.GetMouseButton (0)) {
			fingerEnd = Input.mousePosition;
			//swipe detect or not
			if (Mathf.Abs (fingerEnd.x - fingerStart.x) > tolerance || Mathf.Abs (fingerEnd.y - fingerStart.y) > tolerance) {

				// Whichever axis moved more decides: a drag of (30, -10) counts as horizontal and
				// right.
				if (Mathf.Abs (fingerEnd.x - fingerStart.x) > Mathf.Abs (fingerEnd.y - fingerStart.y)) {
					if(deActivateSwipe)
						return;
					//swiping left right
					if (fingerEnd.x - fingerStart.x > 0) {
						swipe = 2; //right
					} else {
						swipe = 3; //left

					}
					deActivateSwipe = true;
				} else {
					//swiping up down
					if (fingerEnd.y - fingerStart.y > 0) {
						swipe = 0; //up
					} else {
						swipe = 1; //down
					}
				}
				// Moving the start point to the end point lets a continued drag register as
				// another swipe.
				fingerStart = fingerEnd;
				// Swipes are acted on only when the ball is held at a checkpoint or is in the free
				// zone; between checkpoints they are ignored.
				if(!IsBallAllowedToGo ()  || IsTutorialFreeToGo ()){
				//only if the ball is in air move forward, right or left
				if (!onPlatform && forwordUp) {
					// Steering in the air needs a forward jump already under way and the ball at
					// least 1 unit high.
					if (transform.position.y >= 1.0f) {

						if (!forwordLeft) {
							if (transform.position.x >= 0.0f) {
								// An in-air left swipe is accepted only at stage 1, moving the
								// stage to 2.
								if (swipe == 3 && miTutoProgrss == 1) {
									//move left
									forwordLeft = true;
									if(miTutoProgrss == 1)
										miTutoProgrss ++;
									miTutoProgrss = miTutoProgrss == 3 ? 4 : miTutoProgrss;
								}
							}
						}
						// An in-air right swipe from the centre or left lane steers at any stage;
						// it advances stage 2 to 3 or stage 5 to 6.
						if (!forwordRight) {
							if (transform.position.x <= 0.0f) {
								if (swipe == 2) {
									forwordRight = true;
									if(miTutoProgrss == 2)
										miTutoProgrss ++;
									miTutoProgrss = miTutoProgrss == 5 ? 6 : miTutoProgrss;
								}
							}
						}
						// A down swipe in the air cuts the jump short.
						if (swipe == 1) {
							forwordDown = true;
						}
					}
				}
				//only if the ball is on a platform
				if (!forwordUp && onPlatform) {
					// A ground left jump needs the centre or right lane and stage 1, 4 or 7. Stage
					// 1 becomes 2, and stage 4 becomes 5 on the next line.
					if (transform.position.x >= 0.0f) {
						if (swipe == 3) {
							if (miTutoProgrss == 1 || miTutoProgrss == 4 || miTutoProgrss == 7) {
								if(miTutoProgrss == 1)
									miTutoProgrss ++;
								miTutoProgrss = miTutoProgrss == 3 ? 4 : miTutoProgrss;
								miTutoProgrss = miTutoProgrss == 4 ? 5 : miTutoProgrss;
							StartCoroutine (Jump (moveLeft, 0.25f));
							}
						}
					}
				}
				// A ground right jump needs the centre or left lane and stage 2, 5 or 7. Stage 2
				// becomes 3 and stage 5 becomes 6.
				if (!forwordUp && onPlatform) {
					if (transform.position.x <= 0.0f) {
						if (swipe == 2) {
							if (miTutoProgrss == 2 || miTutoProgrss == 5 || miTutoProgrss == 7) {
								if(miTutoProgrss == 2)
									miTutoProgrss ++;
								miTutoProgrss = miTutoProgrss == 5 ? 6 : miTutoProgrss;
							StartCoroutine (Jump (moveRight, 0.25f));
							}
						}
					}
				}
				//move up and forward
				if (!forwordUp && onPlatform && swipe == 0) {
					// An up swipe on the ground is accepted at stages 0, 3, 6 and 7. It moves
					// stage 0 to 1, 3 to 4 and 6 to 7, and starts a 0.75 s forward jump.
					if (miTutoProgrss == 0 || miTutoProgrss == 3 || miTutoProgrss >= 6) {
						forwordUp = true;
						if (miTutoProgrss == 0) {
							miTutoProgrss = 1;
						}
						miTutoProgrss = miTutoProgrss == 6 ? 7 : miTutoProgrss;
						miTutoProgrss = miTutoProgrss == 3 ? 4 : miTutoProgrss;
						StartCoroutine (Jump (moveforward, 0.75f));

					}
				}
			}}
		}

		// Releasing clears both points and re-enables a horizontal swipe for the next touch.
		if (Input.GetMouseButtonUp (0)) {
			//reset when user finger is up
			fingerStart = Vector2.zero;
			fingerEnd = Vector2.zero;
			//deactivate deadend swipe
			deActivateSwipe = false;
		}
	}

	/// <summary>
	/// Moves the ball from its start toward start + direction over t seconds with gravity off. x
	/// and z are interpolated, while y follows a separate height curve.
	/// </summary>
	IEnumerator Jump(Vector3 direction, float t){

		jumping = true;
		DesablePhysics();
		Vector3 startPoint = transform.position;
		Vector3 targetPoint = startPoint + direction;
		float time =0.0f;
		float jumpProgress = 0.0f;

		float velocityY = 4.90f; 
		float height = startPoint.y;
		int leftSwitch = 0;
		int rightSwitch= 0;
		int constant = 20;
		while (jumping) {

			jumpProgress = time / t;
			// Once progress passes 1, the ball snaps to the target and then to the nearest lane: x
			// above 1 goes to 4, below -1 to -4, otherwise to 0.
			if (jumpProgress > 1.0f) {
				EnablePhysics ();
				jumping = false;
				forwordUp = false;
				forwordDown = false;
				transform.position = targetPoint;
					if (transform.position.x > 1.0f ) {
						transform.position = new Vector3 (jumpDistanceSideward, transform.position.y, transform.position.z);
					} else if (transform.position.x < -1.0f ) {
						transform.position = new Vector3 (-jumpDistanceSideward, transform.position.y, transform.position.z);
					} else {
						transform.position = new Vector3 (0, transform.position.y, transform.position.z);
					}
				yield break;
			}

			//direction control side ways
			if (forwordRight) {
				rightSwitch = 2;
				forwordRight = false;
			} else if (forwordLeft) {
				leftSwitch = 2;
				forwordLeft = false;
			}

			if (rightSwitch != 0 && targetPoint.x < jumpDistanceSideward ) {
				targetPoint.x += 2.0f;
				rightSwitch--;
			} else if (leftSwitch != 0 && targetPoint.x > -jumpDistanceSideward ) {
				targetPoint.x -= 2.0f;
				leftSwitch--;
			} 

			Vector3 currentPos = Vector3.Lerp (startPoint, targetPoint, jumpProgress);
			// y ignores the interpolation. Below 0.6, it stays at the starting height.
			currentPos.y = height; //skip vertical position lerpping
			if (currentPos.y < 0.6f) {
				currentPos.y = startPoint.y; //ground jumping
			}

			transform.position = currentPos;//jump animation
			yield return null;
			// Setting time to 1 makes progress exceed 1 on the next pass for both jump durations
			// used, 1/0.75 and 1/0.25, which ends the jump.
			if (forwordDown) {
				time = 1;
			} else {
				// Height rises by velocityY/20 each frame, starting at 0.245. velocityY falls by
				// Physics.gravity.y scaled by 1/t, so shorter jumps arc faster.
				height += velocityY/constant;
			}
			velocityY += Time.deltaTime * Physics.gravity.y * (1/t);
			time += Time.deltaTime;
		}
		// Reached when another method clears jumping, such as an obstacle hit or a fall, so
		// gravity is restored.
		EnablePhysics ();
		yield break;

	}

	/// <summary>
	/// Shows the current stage's prompt after the given number of seconds.
	/// </summary>
	IEnumerator WaitAndShowTuto (float _fHowLong)
	{
		yield return new WaitForSeconds (_fHowLong);
		ShowTutorialToUi ();
	}
	/// <summary>
	/// The prompt is chosen from miTutoProgrss. Each stage sets the animation, icon rotation,
	/// sprite and the two text lines.
	/// </summary>
	void changeBallSprite(int _iSpriteCode){


		switch(miTutoProgrss){
		case 0:
			SetNormalTuto ();
			mobjTutoHeadingSub_txt.SetActive (true);
			mobjSpTutoImage.GetComponent<Animation> ().Play ("UpMove");
			mobjSpTutoImage.transform.Rotate (0, 0, 0);
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [0];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Swipe up";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "to Jump";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 1:
			SetNormalTuto ();
			mobjTutoHeadingSub_txt.SetActive (true);
			mobjSpTutoImage.GetComponent<Animation> ().Play ("LeftMove");
			mobjSpTutoImage.transform.eulerAngles = new Vector3 (0, 0, 90);
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [1];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Swipe left";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "to switch lane";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 2:
			SetNormalTuto ();
			mobjTutoHeadingSub_txt.SetActive (true);
			mobjSpTutoImage.GetComponent<Animation> ().Play ("RightMove");
			mobjSpTutoImage.transform.eulerAngles = new Vector3 (0, 0, -90);
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [2];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Swipe right";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "to switch lane";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 3:
			SetNormalTuto ();
			mobjTutoHeadingSub_txt.SetActive (true);
			mobjSpTutoImage.GetComponent<Animation> ().Play ("UpMove");
			mobjSpTutoImage.transform.eulerAngles = new Vector3 (0, 0, 0);
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [1];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Swipe up";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "to Jump";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 4:
			SetNormalTuto ();
			mobjSpTutoImage.GetComponent<Animation> ().Play ("LeftMove");
			mobjSpTutoImage.transform.eulerAngles = new Vector3 (0, 0, 90);
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [1];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Swipe Left or Right";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "to avoid dead end";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 5:
			SetNormalTuto ();
			mobjTutoHeadingSub_txt.SetActive (true);
			mobjSpTutoImage.GetComponent<Animation> ().Play ("RightMove");
			mobjSpTutoImage.transform.eulerAngles = new Vector3 (0, 0, -90);
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [2];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Avoid staying long";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "on red platform";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 6:
			SetNormalTuto ();
			mobjSpTutoImage.GetComponent<Animation> ().Play ("UpMove");
			mobjTutoHeadingSub_txt.SetActive (true);

			mobjSpTutoImage.transform.eulerAngles = new Vector3(0, 0, 0);
			// Stage 6 uses sprite index 4, so mobjSpTutoImage_sprits needs at least five entries.
			mobjSpTutoImage.GetComponent<Image> ().sprite = mobjSpTutoImage_sprits [4];
			mobjTutoHeading_txt.GetComponent<Text>().text = "Switch fast";
			mobjTutoHeadingSub_txt.GetComponent<Text>().text = "from Shrinking Platform";
			mobjSpTutoBlackPatchImage.SetActive (true);
			break;
		case 7:
			// Past distance 180 the completion message is hidden; before that, "Well done" shows
			// without the icon.
			if (distanceTraveled >= 145 + 35) {
				HideTutorial ();
			} else {
				mobjTutoHeading_txt.SetActive (true);
				mobjTutoHeadingSub_txt.SetActive (true);
				mobjSpTutoImage.GetComponent<Animation> ().Stop ();
				mobjSpTutoImage.SetActive (false);
				mobjTutoHeading_txt.GetComponent<Text>().text = "Well done !!";
				mobjTutoHeadingSub_txt.GetComponent<Text>().text = "Tutorial complete";
				mobjSpTutoBlackPatchImage.SetActive (true);
			}
			break;
		}

	}
	void SetNormalTuto(){
		mobjTutoHeading_txt.SetActive (true);
		mobjSpTutoImage.SetActive (true);
	}
	void HideTutorial(){
		mobjSpTutoBlackPatchImage.SetActive (false);
		mobjSpTutoImage.SetActive (false);
		mobjSpTutoImage.transform.Rotate (0, 0, 0);
		mobjTutoHeading_txt.SetActive (false);
		mobjTutoHeadingSub_txt.SetActive (false);
	}
	/// <summary>
	/// Stages 0 to 7 each show their prompt; any other value leaves the UI unchanged.
	/// </summary>
	void ShowTutorialToUi(){
		switch (miTutoProgrss) {
		case 0:
			changeBallSprite (0);
			break;
		case 1:
			changeBallSprite (1);
			break;
		case 2:
			changeBallSprite (2);
			break;
		case 3:
			changeBallSprite (3);
			break;
		case 4:
			changeBallSprite (4);
			break;
		case 5:
			changeBallSprite (5);
			break;
		case 6:
			changeBallSprite (6);
			break;
		case 7:
			changeBallSprite (7);
			break;
		}

	}
}
