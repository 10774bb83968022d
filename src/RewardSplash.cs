/*
 * Shows a timed reward splash whenever code invokes the static mVideoCompleted delegate with a
 * reward amount. Awake hooks ShowReward onto that delegate, caches the child UI elements by name
 * and hides the object. ShowReward then reactivates the object and runs a one-second fade-in, a
 * fade-out that starts at 3.7 seconds, and deactivation at 5 seconds. The subscription stays in
 * place while the object is inactive and is removed only in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardSplash : MonoBehaviour
{
    public delegate void mDelVideoComplete(int _iReward);
    /// <summary>
    /// Being static, it lets invokers reward the player without a reference to this component, and
    /// each RewardSplash that has run Awake adds its handler.
    /// </summary>
    public static mDelVideoComplete mVideoCompleted;

    Image mobjSplashImg;
    Image mobjRotateImg;
    GameObject mobjGemImg;
    GameObject mobjReward_txt;
    GameObject nextReward_txt;

    void Awake()
    {
        mVideoCompleted += ShowReward;
        InitVariable();
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Removing the handler stops the delegate from calling into a destroyed object.
        mVideoCompleted = mVideoCompleted - ShowReward;
    }

    // Use this for initialization
    void OnEnable()
    {

    }

    private void AddListener()
    {
    }

    private void ClickListener()
    {
    }
    //------------------------------ Text Fade Transition
    void FadeTransition(int _iReward)
    {
        mobjReward_txt.GetComponent<Text>().text = "+ " + _iReward.ToString();
        // Each pair first snaps instantly to the start colour with duration 0, then fades over one
        // second to the target; useAlpha true lets alpha change, and ignoreTimeScale false ties
        // the fade to scaled time.
        mobjReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(0, 0, 0, 0), 0f, false, true);
        mobjReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(255, 255, 255, 255), 1f, false, true);

        nextReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(0, 0, 0, 0), 0f, false, true);
        nextReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(255, 255, 255, 255), 1f, false, true);

        mobjSplashImg.CrossFadeColor(new Color32(0, 0, 0, 0), 0f, false, true);
        mobjSplashImg.CrossFadeColor(new Color32(0, 0, 0, 255), 1f, false, true);

        mobjRotateImg.CrossFadeColor(new Color32(255, 255, 255, 0), 0f, false, true);
        mobjRotateImg.CrossFadeColor(new Color32(255, 255, 255, 255), 1f, false, true);

        mobjGemImg.SetActive(true);
        mobjReward_txt.SetActive(true);

        // The fade-in ends at 1 s, the fade-out runs from 3.7 s to 4.7 s, and the object is hidden
        // at 5 s; Invoke finds these methods by name, so renaming them breaks the schedule.
        Invoke("FadeTransitionRev", 3.7f);
        Invoke("DistroySelf", 5f);
    }

    void FadeTransitionRev()
    {
        mobjReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(255, 255, 255, 255), 0f, false, true);
        mobjReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(0, 0, 0, 0), 1f, false, true);

        nextReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(255, 255, 255, 255), 0f, false, true);
        nextReward_txt.GetComponent<Text>().CrossFadeColor(new Color32(0, 0, 0, 0), 1f, false, true);

        mobjSplashImg.CrossFadeColor(new Color32(0, 0, 0, 255), 0f, false, true);
        mobjSplashImg.CrossFadeColor(new Color32(0, 0, 0, 0), 1f, false, true);

        mobjRotateImg.CrossFadeColor(new Color32(255, 255, 255, 255), 0f, false, true);
        mobjRotateImg.CrossFadeColor(new Color32(255, 255, 255, 0), 1f, false, true);
    }

    void DistroySelf()
    {
        this.gameObject.SetActive(false);
    }


    void InitVariable()
    {
        // Each child must exist with exactly this name, or FindChild returns null and Awake
        // throws.
        mobjSplashImg = transform.FindChild("SplashImg").GetComponent<Image>();
        mobjRotateImg = transform.FindChild("CircleImg").GetComponent<Image>();
        mobjGemImg = transform.FindChild("GemImg").gameObject;
        mobjReward_txt = transform.FindChild("Reward_txt").gameObject;
        nextReward_txt = transform.FindChild("Next_Reward").gameObject;
    }

    void ShowReward(int _iReward)
    {
        this.gameObject.SetActive(true);
        FadeTransition(_iReward);
    }

    void OnDisable()
    {

    }
}
