/*
 * Fills the attached Image from 0 to 1 over timeToComplete seconds each time it is enabled, then
 * invokes the static mobjActionTimeout, to which OnTimeOut stays subscribed while enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CiclularProgress : MonoBehaviour {

    public int timeToComplete = 3; // we can set completion time ourself using inspector panel
    private Image mobjImage;

    public static Action mobjActionTimeout;

    void OnEnable() {
        mobjImage = gameObject.GetComponent<Image>();
        StartCoroutine(RadialProgress(timeToComplete));
        mobjActionTimeout += OnTimeOut;
    }

    void OnDisable() {
        mobjActionTimeout -= OnTimeOut;
    }

    void Update() {

    }

    IEnumerator RadialProgress(float time) {
        float rate = 1f / time;
        float i = 0f;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;

            // A timeToComplete of 0 makes rate infinite; the fill is skipped and the loop ends.
            if (Single.IsInfinity(i)) {
                // NO - OP   
            } else {
                mobjImage.fillAmount = i;

            }
            yield return null;
        }
        mobjActionTimeout();
    }

    public void OnTimeOut() {

    }


}
