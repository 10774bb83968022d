/*
 * Recolours the assigned materials, fog, camera background, wall texture and particles from lists
 * indexed by the ball and world selections in GUIListener. Start hooks SelectBall and ChangeWorld
 * onto two static actions so other code can request a refresh by invoking them, then applies both
 * once. OnDestroy unhooks them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorldEditor : MonoBehaviour {
	public GameObject dustParticle;
	public GameObject ballCrash;
    public Material ballMaterial;
    public Material wallMaterial;
    public Material trailMaterial;
    /// <summary>
    /// The camera, fog and wall lists are indexed by world and the ball list by ball, so each list
    /// needs an entry for every selectable index.
    /// </summary>
    public List<Color> cameraColor;
	public List<Color> fogColor;
	public List<Color> ballColor;
	public List<Texture> wallTexture;
    public static Action mobjActionChangeBall;
    public static Action mobjActionWorldChanged;

	public int changeWorld;
	void Start()
	{
        mobjActionChangeBall += SelectBall;
        mobjActionWorldChanged += ChangeWorld;

        ChangeWorld();
        SelectBall();
	}

    public void ChangeWorld()
    {
        // The ball base colour is reset here too, but the trail and crash particles are updated
        // only by SelectBall.
        ballMaterial.color = ballColor[GUIListener.miBallSelected];
        RenderSettings.fogColor = fogColor[GUIListener.miWorldSelected];
        GetComponent<Camera>().backgroundColor = cameraColor[GUIListener.miWorldSelected];
        wallMaterial.SetTexture("_MainTex", wallTexture[GUIListener.miWorldSelected]);
        dustParticle.GetComponent<ParticleSystem>().startColor = fogColor[GUIListener.miWorldSelected];
    }

	/// <summary>
	/// This does the same as SelectBall but for an explicit index, and leaves the stored selection
	/// untouched.
	/// </summary>
	public void ChangeBall(int _iBallIndex)
	{
        Debug.Log("ChangeBall");
		ballMaterial.color = ballColor[_iBallIndex];
        // The trail keeps the ball's RGB with alpha fixed at 0.25, so (1,0,0,1) becomes
        // (1,0,0,0.25).
        trailMaterial.SetColor("_TintColor", new Color(ballColor[_iBallIndex].r, ballColor[_iBallIndex].g, ballColor[_iBallIndex].b, 0.25f));
		// FindChild searches direct children by name, so renaming these children breaks the
		// lookup.
		ballCrash.transform.FindChild("Stretch PS").GetComponent<ParticleSystem>().startColor = ballColor[_iBallIndex];
		ballCrash.transform.FindChild("Star PS").GetComponent<ParticleSystem>().startColor = ballColor[_iBallIndex];
		ballCrash.GetComponent<ParticleSystem>().startColor = ballColor[_iBallIndex];
	}
    public void SelectBall()
    {
		int iId = GUIListener.miBallSelected;
        ballMaterial.color = ballColor[GUIListener.miBallSelected];
        trailMaterial.SetColor("_TintColor", new Color(ballColor[iId].r, ballColor[iId].g, ballColor[iId].b, 0.25f));
		ballCrash.transform.FindChild("Stretch PS").GetComponent<ParticleSystem>().startColor = ballColor[iId];
		ballCrash.transform.FindChild("Star PS").GetComponent<ParticleSystem>().startColor = ballColor[iId];
		ballCrash.GetComponent<ParticleSystem>().startColor = ballColor[iId];
    }

    void OnDestroy()
    {
        // Unhooking stops the static actions from calling into a destroyed instance.
        mobjActionChangeBall -= SelectBall;
        mobjActionWorldChanged -= ChangeWorld;
    }
}
