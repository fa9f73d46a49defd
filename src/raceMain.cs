/*
 * Starts a horse race and handles the camera switch and result picture around it. Each time the
 * object is enabled, startFunc waits one second, gives every horse a random speed and starts it,
 * swaps the closed gates for open ones and starts the camera helper. Update re-sorts horsespeed
 * each frame and lets C toggle the cinematic camera until endRace is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class raceMain : MonoBehaviour
{
    public int winner;
    public horseSpeed[] horsespeed;
    public horseSpeed[] horsespeedRef;
    public Transform[] textNums;

    public horseSpeed horsespeedOne;
    public Animator camShake;
    public GameObject[] material;
    public Animator[] anims, jocAnims;
    public cameraHelp one;
    public GameObject cineCamera; public Camera cam;
    public bool endRace, cineBool;

    public Image finalImage;
    public Sprite[] ims;
    public GameObject finalObj;
    public GameObject closedDoors,OpenDoors;
    public mainLogicATwo2 mainlogic;
    private void OnEnable()
    {
        StartCoroutine(startFunc());
    }

    public void endRaceFunc() {
        cineCamera.SetActive(false);
        cam.enabled = true;
    }

    public void cineCameraFunc()
    {
        Debug.Log("run???");
        cineBool = !cineBool;
        if (cineBool)
        {
            cineCamera.SetActive(true);
            cam.enabled = false;
            camShake.Play("droneview");
        }
        else {
            cineCamera.SetActive(false);
            cam.enabled = true;
        }
    }
    private void Update()
    {
        // Descending squared distance from the world origin puts the horse farthest out first;
        // squaring keeps the same order without a square root.
        horsespeed = horsespeed.OrderByDescending(d => d.transform.position.sqrMagnitude).ToArray();
        if (Input.GetKeyDown(KeyCode.C)&&!endRace)
        {
            cineCameraFunc();
        }
    }

    public void imageResult() {
        finalObj.SetActive(true);
        // resultNum must be a valid index into ims.
        finalImage.sprite = ims[mainlogic.resultNum];
    }

    IEnumerator startFunc()
    {
        yield return new WaitForSeconds(1);
        for (int i = 0; i < horsespeed.Length; i++)
        {
            horsespeed[i].startRace = true;
            // The float form of Random.Range returns a value from 4.5 to 5.2 inclusive, drawn
            // separately for each horse.
            horsespeed[i].speed = Random.Range(4.5f, 5.2f);
        }
        OpenDoors.SetActive(true);
        closedDoors.SetActive(false);
        one.startRace = true;
    }
}
