/*
 * Spawns the ball and the UI canvas on Awake, and shares them, its blur behaviours and its audio
 * sources through static fields that BallSwipeController and others read. While the ball is
 * active, each FixedUpdate eases the camera toward it plus offset and runs background music
 * according to the Sound setting. Once the ball is deactivated, the camera shakes with decaying
 * intensity, then shows one end screen through GUIListener, and restores the shake values when the
 * ball is active again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraTarget : MonoBehaviour {

    public Transform ballPrefab;
    public static GameObject mainBall;
    public static GameObject canvas;
    

    public static Behaviour motionBlur;
    public static Behaviour blur;

    public float cameraLerpTime = 0.1f;
    public float followStrength = 15.0f;

    public float fadeSpeed = 150.0f;

    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    private GameObject target;
    public Vector3 offset;
    private Vector3 targetPos;

    private Vector3 originPosition;
    private Quaternion originRotation;

    public float shake_decay;
    public float shake_intensity;

    private bool reset;
    public static AudioSource[] backgroundAudio;

    [SerializeField]
    private Transform canvasPrefab;

    private Transform ball;

    private void Awake() {
        blur = (Behaviour)GetComponent("Blur");
        motionBlur = (Behaviour)GetComponent("MotionBlur");
        // Component order matters: source 0 is the game music, and source 1 plays when the ball is
        // lost.
        backgroundAudio = GetComponents<AudioSource>();
        // Done in Awake so mainBall and canvas exist before any Start runs.
        createNewBall();
    }

    void Start() {
        targetPos = transform.position;
        shake_intensity = 0.1f;
        shake_decay = 0.002f;
        
    }

    public void Reset() {
        shake_intensity = 0.10f;
        shake_decay = 0.002f;
        reset = false;
    }

    private void createNewBall() {
        ball = Instantiate(ballPrefab);

        target = ball.gameObject;
        mainBall = ball.gameObject;

        // The shared canvas is the first child of the spawned prefab and carries GUIListener.
        canvas = Instantiate(canvasPrefab).gameObject.transform.GetChild(0).gameObject;
    }

    void FixedUpdate() {
        if (!target.activeSelf) { // if target is not active
            if (shake_intensity > 0) { // shake
                transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
                transform.rotation = new Quaternion(
                originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
                // Starting at 0.1 and falling 0.002 per step, the shake lasts 50 fixed steps, one
                // second at the default 0.02-second step.
                shake_intensity -= shake_decay;
                GUIListener.active = false;

                if (backgroundAudio[0].isPlaying) {
                    backgroundAudio[0].Stop();
                    backgroundAudio[1].Play();
                }
            } else if (!GUIListener.active) {

                GUIListener.active = true;

                if (BallSwipeController.distanceTraveled > 100) {
                    canvas.GetComponent<GUIListener>().EnableEtPanel();

                } else {
                    canvas.GetComponent<GUIListener>().EnableEndgameScreen();
                }

                if (GUIListener.PausePanel.activeSelf) {
                    GUIListener.PausePanel.SetActive(false);
                }

                reset = true;
            }
            return;
        }

        // A missing Sound setting reads as an empty string and counts as on.
        if (PlayerPrefs.GetString("Sound").Equals("True") || PlayerPrefs.GetString("Sound").Equals(string.Empty)) {
            bool gamePaused = canvas.GetComponent<GUIListener>().gamePaused;
            // Music starts only once the ball has moved.
            if (!backgroundAudio[0].isPlaying && BallSwipeController.distanceTraveled > 0 && !gamePaused) {
                backgroundAudio[0].Play();
            } else if (backgroundAudio[0].isPlaying && gamePaused) {
                backgroundAudio[0].Pause();
            }
        }

        Vector3 posNoZ = transform.position; 
        Vector3 velocity = target.transform.position - posNoZ;
        interpVelocity = velocity.magnitude * followStrength;

        // The step equals velocity times followStrength times frame time: 2 units behind with
        // strength 15 and 0.02 s moves targetPos 0.6; the camera then goes a tenth of the way to
        // targetPos + offset.
        targetPos = transform.position + (velocity.normalized * interpVelocity * Time.deltaTime);

        transform.position = Vector3.Lerp(transform.position, targetPos + offset, cameraLerpTime);

        // The shake centres on the last followed pose.
        originPosition = transform.position;
        originRotation = transform.rotation;

        // reset is set at game over, so the shake values are restored on the first followed step
        // after the ball is active again.
        if (reset) {
            Reset();
        }
        
    }
}
