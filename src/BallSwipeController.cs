/*
 * Moves a ball down a track by writing a growing distance into its z position every fixed step,
 * and turns quick touch swipes into lane hops or a long forward jump run by the Jump coroutine.
 * Update reads input and FixedUpdate moves the ball; both do nothing until
 * GUIListener.startNewGame is set, and nothing while pauseGame is true. Collisions decide
 * outcomes: an obstacle, or dropping below the height limit off a platform, hides the ball; a
 * teleport tag switches FixedUpdate to EnterTeleport; gem and coin triggers bump static counters.
 * Static fields such as distanceTraveled and the counters are shared with other classes,
 * CameraTarget among them.
 */
using UnityEngine;
using System.Collections;

public class BallSwipeController : MonoBehaviour {

    [SerializeField]
    [Tooltip("Attach canvas for reloading scene")]
    private GameObject staticBall;

    [SerializeField]
    [Tooltip("Ball shadow")]
    private Transform ballShadow;
    [SerializeField]
    [Tooltip("Ball collision effect")]
    private Transform ballCollisionEffect;
    [SerializeField]
    [Tooltip("Gem collision effect")]
    private Transform gemCollisionEffect;
    [SerializeField]
    [Tooltip("Coin collision effect")]
    private Transform coinCollisionEffect;
    [SerializeField]
    [Tooltip("Teleporter collision effect")]
    private Transform teleporterCollisionEffect;

    [SerializeField]
    [Tooltip("Ball swipe drag tolerance value")]
    private float minSwipeDistX = 10;
    private float minSwipeDistY = 10;

    [SerializeField]
    private float gameOverHeightTolerance = 0.4f;

    private bool swipeOnPlatform;

    /// <summary>
    /// Lock that limits one touch to a single lateral move: set after a sideways swipe or an up
    /// swipe that leaves the ball jumping, and cleared when the touch ends.
    /// </summary>
    private bool deActivateSwipe;
    public static int coinsCollected;
    public static int gemsCollected;

    public static float curentSpeed;

    public static float boosters;
    public static bool pauseGame;
    /// <summary>
    /// Copied from ballSpeed on each normal fixed step; during a teleport EnterTeleport sets it and
    /// uses it as the distance added per step.
    /// </summary>
    public static float sBallSpeed;

    private bool onPlatform;
    private bool jumping;
    private bool teleporting;
    private bool forwordRight;
    private bool forwordLeft;
    private bool forwordUp;
    private bool forwordDown;

    private float jumpDuration;
    /// <summary>
    /// Distance added to distanceTraveled per fixed step; it starts at 0.4 and grows by 0.0001 per
    /// step until it reaches 0.6, roughly 2000 steps later.
    /// </summary>
    private float ballSpeed = 0.4f;

    /// <summary>
    /// Forward position the ball is pinned to: FixedUpdate writes it into z every step, so physics
    /// never moves the ball along z outside a jump.
    /// </summary>
    public static float distanceTraveled = 0;

    private Vector3 newTarget;
    private Vector2 fingerStartPos = Vector2.zero;
    private Vector2 fingerStart;
    private Vector2 fingerEnd;
    /// <summary>
    /// Seconds from touch start within which a swipe must cover the minimum distance.
    /// </summary>
    private float maxSwipeTime = 0.2f;
    private float fingerStartTime;
    private bool isSwipe;

    /// <summary>
    /// Single clones made in Start; each hit moves the matching clone to the ball and replays its
    /// particles instead of spawning new objects.
    /// </summary>
    private Transform ballCollisionffectPrefab;
    private Transform gemEffectPrefab;
    private Transform coinEffectPrefab;
    private Transform ballShadowPrefab;
    private Transform teleporterEffectPrefab;

    /// <summary>
    /// Hops go 4 units sideways and 5 forward; ballSwipeAnimation allows left only from x &gt;= 0
    /// and right only from x &lt;= 0, so from x 0 the ball moves among x = -4, 0 and 4.
    /// </summary>
    private Vector3 moveLeft;
    private Vector3 moveRight;
    /// <summary>
    /// Its z is recomputed each fixed step as 12 + ballSpeed * 10, so a forward jump covers 16
    /// units at speed 0.4 and 18 at 0.6.
    /// </summary>
    private Vector3 moveforward;

    private Preferences objPref;

    private string mstrSalt = "SALT_PLACEHOLDER";

    private int fingureId;
    private int swipe;

    private void Awake() {
        // With multi-touch off only one touch is reported, matching BallJumpHandler reading only
        // finger 0.
        Input.multiTouchEnabled = false;
    }

    // Use this for initialization
    private void Start () {
        moveLeft = new Vector3(-4, 0, 5);
        moveRight = new Vector3(4, 0, 5);
        moveforward = new Vector3(0, 0, 15);

        ballCollisionffectPrefab = Instantiate(ballCollisionEffect);
        gemEffectPrefab = Instantiate(gemCollisionEffect);
        coinEffectPrefab = Instantiate(coinCollisionEffect);
        teleporterEffectPrefab = Instantiate(teleporterCollisionEffect);
        ballShadowPrefab = Instantiate(ballShadow);

        objPref = new Preferences();
        // Without a started game the ball hangs with gravity off until something enables it.
        if (!GUIListener.startNewGame) {
            GetComponent<Rigidbody>().useGravity = false;
        }
    

        // Integer division: a 1080-pixel-wide screen gives a 10-pixel minimum swipe.
        minSwipeDistX = Screen.width / 100;
        minSwipeDistY = Screen.height / 100;
    }

    void DesablePhysics() {
        GetComponent<Rigidbody>().useGravity = false;
    }

    void EnablePhysics() {
        GetComponent<Rigidbody>().useGravity = true;
    }

    /// <summary>
    /// Every collision first marks ground contact and shows the shadow; the tag checks below
    /// override that for obstacles and portals.
    /// </summary>
    void OnCollisionEnter(Collision collision) {
        onPlatform = true;
        ballShadowPrefab.gameObject.SetActive(true);
        if (collision.gameObject.CompareTag("obstacle")) {

            // Kinematic stops the body, and deactivating the object halts Update, FixedUpdate and
            // the Jump coroutine; CameraTarget sees the inactive ball and starts the game-over
            // shake.
            GetComponent<Rigidbody>().isKinematic = true;
            ballShadowPrefab.gameObject.SetActive(false);
            ballCollisionffectPrefab.GetComponent<Transform>().position = transform.position;
            ballCollisionffectPrefab.GetComponent<ParticleSystem>().Play();

            gameObject.SetActive(false);

            // Clears every jump and steer flag and the swipe lock, so no jump state stays set on
            // the stopped ball.
            jumping = false;
            forwordUp = false;
            forwordLeft = false;
            forwordRight = false;
            forwordDown = false;
            deActivateSwipe = false;
        } else if (collision.gameObject.CompareTag("teleport")) {

            teleporterEffectPrefab.GetComponent<Transform>().position = transform.position;
            teleporterEffectPrefab.GetComponent<ParticleSystem>().Play();

            // The teleport lasts 250 units past the entry distance: entering at 1000 ends once
            // distanceTraveled passes 1250.
            teleportEnter = distanceTraveled;
            teleportDistance = 250 + teleportEnter;

            CameraTarget.motionBlur.enabled = true;
            // Hiding the mesh and turning off gravity, collider and trail keeps the ball from
            // touching anything while EnterTeleport carries it.
            GetComponent<MeshRenderer>().enabled = false;

            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<SphereCollider>().enabled = false;
            GetComponent<TrailRenderer>().enabled = false;

            GUIListener.BoosterIncrese();
            // Stops input in Update, routes FixedUpdate to EnterTeleport, and makes a running Jump
            // finish on its next frame without re-enabling gravity.
            teleporting = true;

        } else if (collision.gameObject.CompareTag("portal")) {
            Debug.Log("portal");
            // Cancels the contact set at the top of this method.
            onPlatform = false;
        } else  {
        }
    }

    /// <summary>
    /// Restores ground contact while resting on a platform after something cleared it, such as
    /// OnCollisionExit from another collider or the swipe handler.
    /// </summary>
    void OnCollisionStay(Collision collision) {
        if (onPlatform) {
            return;
        }
        if (collision.gameObject.tag == "platform") {
            onPlatform = true;
            ballShadowPrefab.gameObject.SetActive(true);
        }
        
    }

    void OnCollisionExit(Collision collisionInfo) {
        // Clears contact on leaving any collider even if the ball still touches another;
        // OnCollisionStay with a platform restores it on a later physics step.
        onPlatform = false;
        ballShadowPrefab.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picked-up items are deactivated rather than destroyed.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag.Equals("gems")) {

            gemEffectPrefab.GetComponent<Transform>().position = transform.position;
            gemEffectPrefab.GetComponent<ParticleSystem>().Play();
            other.gameObject.SetActive(false);

            gemsCollected++;
        } else if (other.gameObject.tag.Equals("coins")) {

            coinEffectPrefab.GetComponent<Transform>().position = transform.position;
            coinEffectPrefab.GetComponent<ParticleSystem>().Play();
            other.gameObject.SetActive(false);

            coinsCollected++;
        } else {
        }
    }

    void SaveUserProgress() {
        // Totals go to Preferences as strings together with mstrSalt.
        objPref.SetUserEarnedCoins(coinsCollected.ToString(), mstrSalt);
        objPref.SetUserEarnedGems(gemsCollected.ToString(), mstrSalt);
    }

    void PauseGame() {
        pauseGame = true;
        // A time scale of 0 also stops FixedUpdate from being called until ResumeGame restores 1.
        Time.timeScale = 0;
    }

    void ResumeGame() {
        pauseGame = false;
        Time.timeScale = 1;
    }

    private float teleportEnter;
    private float teleportDistance;


    /// <summary>
    /// Picks the step by how far the teleport end lies ahead: more than 100 units away it is a
    /// fixed 1.5, within the last 100 it grows by 0.01 per step, and past the end ExitTeleport
    /// runs. With the end at 1250 the steps are 1.5 until 1150, then 1.51, 1.52 and so on.
    /// </summary>
    void EnterTeleport() {

        if (teleportDistance < distanceTraveled) {
            ExitTeleport();
        } else if (teleportDistance - 100 < distanceTraveled) {
            sBallSpeed += 0.01f;
        } else {
            sBallSpeed = 1.5f;
        }

        // ExitTeleport clears teleporting, so the exit step does not move the ball.
        if (teleporting) {

            // Holds the ball at height 3 on its current x while z follows distanceTraveled.
            transform.position = new Vector3(transform.position.x, 3, distanceTraveled);
            distanceTraveled += sBallSpeed;
        }
    }

    void ExitTeleport() {

        teleporting = false;
        onPlatform = true;
        GUIListener.saveMeCalled = true;
        GUIListener.active = true;

        // The next normal fixed step writes this into z, so the ball reappears 30 units short of
        // where the teleport stopped, at x 0 and height 2.
        distanceTraveled -= 30;

        transform.position = new Vector3(0, 2, transform.position.z);
         
        CameraTarget.blur.enabled = false;
        CameraTarget.motionBlur.enabled = false;
        // Undoes each component change made when the teleport began.
        GetComponent<MeshRenderer>().enabled = true;

        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<SphereCollider>().enabled = true;
        GetComponent<TrailRenderer>().enabled = true;
    }

    // Update is called once per frame
    void Update () {
        if (!GUIListener.startNewGame) { 
            return;
        
        }

        if (pauseGame) {
            return;
        }
        if (teleporting) {
            return;
        }
        BallJumpHandler();

    }

    void FixedUpdate() {
        if (!GUIListener.startNewGame) { 
            return;
        }

        if (pauseGame) {
            return;
        }

        if (teleporting) {
            EnterTeleport();
            return;
        }

        if (ballSpeed < 0.6f) {
            ballSpeed += 0.0001f;
        }
        moveforward.z = 12 + (ballSpeed * 10);
        sBallSpeed = ballSpeed;
       
        // Falling below the limit with no jump and no ground contact ends the run the same way an
        // obstacle hit does.
        if (transform.position.y < gameOverHeightTolerance && !jumping && !onPlatform) {
            GetComponent<Rigidbody>().isKinematic = true;
            ballShadowPrefab.gameObject.SetActive(false);
            ballCollisionffectPrefab.GetComponent<Transform>().position = transform.position;
            ballCollisionffectPrefab.GetComponent<ParticleSystem>().Play();

            gameObject.SetActive(false);

            jumping = false;
            forwordUp = false;
            forwordLeft = false;
            forwordRight = false;
            forwordDown = false;
            deActivateSwipe = false;

            return;
        }

        // During a jump the Jump coroutine sets z itself, so distanceTraveled adopts it; otherwise
        // the write below would pull the ball back to the old distance.
        if (jumping) {
            distanceTraveled = transform.position.z;
        }

        // The shadow tracks the ball's x and forward distance at a fixed height of 0.1.
        ballShadowPrefab.GetComponent<Transform>().position = new Vector3(transform.position.x, 0.1f, distanceTraveled);
        transform.position = new Vector3(transform.position.x, transform.position.y, distanceTraveled);
        distanceTraveled += ballSpeed;
    }

    private void BallJumpHandler() {
        if (Input.touchCount > 0) {
           
            foreach (Touch touch in Input.touches) {
                // Following is used to overcome uGUI multiple touch issue.
                if (touch.fingerId != 0) {
                    continue;
                }
                switch (touch.phase) {
                    case TouchPhase.Began: //this will execute only once when finger is touched down on the screen 
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        // Remembers ground contact at touch start so a swipe still counts if
                        // contact flickers off before the move phase; a touch begun in the air
                        // borrows nothing from an earlier tap.
                        swipeOnPlatform = onPlatform;
                        break;

                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Ended:
                        // Ending the touch releases the lock so the next touch can swipe again.
                        deActivateSwipe = false;
                        isSwipe = false;
                        break;

                    case TouchPhase.Moved:
                        // Lends the contact remembered at touch start to this Moved event; the
                        // block at the end of this case clears both, so later Moved events rely on
                        // real contact restored by OnCollisionStay.
                        if (swipeOnPlatform) {
                            onPlatform = swipeOnPlatform;
                        }

                        float swipeTime = Time.time - fingerStartTime;
                        float swipeDist = (touch.position - fingerStartPos).magnitude;
                        // A swipe counts only if quick and long enough: with a 10-pixel threshold,
                        // 50 pixels in 0.1 seconds qualifies, but the same move over 0.25 seconds
                        // does not.
                        if (isSwipe && swipeTime < maxSwipeTime && swipeDist > minSwipeDistX) {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // The larger axis wins: (30, -10) is a right swipe, (5, -20) a down
                            // swipe, and equal components count as vertical.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            } else {
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // Codes passed on are 0 up, 1 down, 2 right and 3 left. A locked
                            // sideways swipe returns from the whole handler.
                            if (swipeType.x != 0.0f) {
                                if (deActivateSwipe) {
                                    return;
                                }
                                if (swipeType.x > 0.0f) {
                                    ballSwipeAnimation(2);
                                } else {
                                    ballSwipeAnimation(3);
                                }
                                // The lock is set even when ballSwipeAnimation made no move, for
                                // example at an outer lane.
                                deActivateSwipe = true;
                            }

                            // Up swipes are also blocked by the lock; StartCoroutine runs Jump up
                            // to its first yield at once, so jumping is already true after a jump
                            // starts and the lock is set. Down swipes are never blocked.
                            if (swipeType.y != 0.0f) {
                                if (swipeType.y > 0.0f) {
                                    if (deActivateSwipe) {
                                        return;
                                    }
                                    ballSwipeAnimation(0);
                                    if (jumping) {
                                        deActivateSwipe = true;
                                    }
                                } else {
                                    ballSwipeAnimation(1);
                                }
                            }
                        }
                        // The remembered contact is used only once per touch; afterwards contact
                        // is whatever physics reports.
                        if (swipeOnPlatform) {
                            swipeOnPlatform = false;
                            onPlatform = swipeOnPlatform;
                        }
                        break;
                }
            }
        }
    }

    private void ballSwipeAnimation(int swipe) {
        // In the air during a forward jump, swipes only set flags that Jump reads: left and right
        // steer by one lane and down cuts the jump short, all only while y is at least 0.6.
        if (!onPlatform && forwordUp) {
            if (transform.position.y >= 0.6f) {
                if (!forwordLeft) {
                    if (transform.position.x >= 0 && swipe == 3) {
                        forwordLeft = true;
                    }
                }

                if (!forwordRight) {
                    if (transform.position.x <= 0 && swipe == 2) {
                        forwordRight = true;
                    }
                }
                if (swipe == 1) {
                    forwordDown = true;
                }
            }
        } else {

            // On the ground with no forward jump running, left and right start a 0.25-second lane
            // hop and up starts a 0.75-second forward jump; in any other state the swipe is
            // ignored.
            if (!forwordUp && onPlatform) {
                if (transform.position.x >= 0 && swipe == 3) {
                    StartCoroutine(Jump(moveLeft, 0.25f));
                    return;
                }
            } 
            if (!forwordUp && onPlatform) {
                if (transform.position.x <= 0 && swipe == 2) {
                    StartCoroutine(Jump(moveRight, 0.25f));
                    return;
                }
            } 
           
            if (!forwordUp && onPlatform) {
                if (swipe == 0) {
                    forwordUp = true;
                    StartCoroutine(Jump(moveforward, 0.75f));
                }
            } 
            
        }
    }

    /// <summary>
    /// Moves the ball with gravity off: x and z are interpolated from the start to start +
    /// direction over t seconds of frame time, while y follows its own arc. It ends by snapping to
    /// the target and turns gravity back on unless a teleport is running, since ExitTeleport
    /// restores it.
    /// </summary>
    IEnumerator Jump(Vector3 direction, float t) {

        jumping = true;
        DesablePhysics();

        var startPoint = transform.position;
        var targetPoint = startPoint + direction;

        float time = 0f;
        float jumpProgress = 0f;
        // Each frame the height rises by velocityY / 20 and velocityY falls by 9.81 / t per second
        // under default gravity; at 60 fps and t 0.75 the first rise is 0.245 and the drop is
        // about 0.218 per frame.
        float velocityY = 4.9f;

        float height = startPoint.y;

        int leftSwitch = 0;
        int rightSwitch = 0;
        int constant = 20;

        while (jumping) {
       
            jumpProgress = time / t;
            if (jumpProgress > 1.0f || teleporting) {

                jumping = false;
                forwordUp = false;
                forwordDown = false;

                transform.position = targetPoint;

                if (!teleporting) {
                    EnablePhysics();
                }

                yield break;
            }
            
            // A steer request becomes two shifts of 2 units, one per frame, adding a full 4-unit
            // lane to the target; right wins if both flags are set in the same frame.
            if (forwordRight) {
                rightSwitch = 2;
                forwordRight = false;
            } else if (forwordLeft) {
                leftSwitch = 2;
                forwordLeft = false;
            }

            //right
            if (rightSwitch != 0 && targetPoint.x < 4.0f) {
                targetPoint.x += 2.0f;
                rightSwitch--;
                height -= velocityY / constant;

            } else if (leftSwitch != 0 && targetPoint.x > -4.0f) {
                targetPoint.x -= 2.0f;
                leftSwitch--;
                height -= velocityY / constant;
            }

            // Because the target can shift mid-jump, Lerp with the current progress moves the ball
            // part way toward the new lane at once.
            var currentPos = Vector3.Lerp(startPoint, targetPoint, jumpProgress);
            currentPos.y = height;

            // Any arc point below 0.6 is replaced by the start height.
            if (currentPos.y < 0.6f) {
                currentPos.y = startPoint.y;
            }

            transform.position = currentPos;

            yield return null;

            // A down swipe sets time to 1, so once frame time is added the progress exceeds 1 for
            // both jump lengths and the next iteration ends the jump.
            if (forwordDown) {
                time = 1f;
            } else {
                height += velocityY / constant;
            }

            // Dividing by t makes short hops lose vertical speed faster: with t 0.25 the drop is
            // about 0.65 per frame at 60 fps.
            velocityY += Time.deltaTime * Physics.gravity.y * (1 / t);

            time += Time.deltaTime;
        }

        // Reached only if jumping is cleared elsewhere while the coroutine waits.
        if (!teleporting) {
            EnablePhysics();
        }

        yield break;
    }
}
