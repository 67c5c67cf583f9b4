/*
 * Starts a race each time the object is enabled and manages the cameras and the result display
 * around it. startFunc waits one second, then gives every horse a random speed and swaps the
 * closed gates for the open ones. Update keeps horsespeed sorted and lets the C key toggle the
 * drone camera until endRace is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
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
    public Animator[] anims;
    public Animator[] jocAnims;
    public cameraHelp one;
    public GameObject cineCamera;
    public Camera cam;
    public bool endRace;
    public bool cineBool;
    public Image finalImage;
    public Sprite[] ims;
    public GameObject finalObj;
    public GameObject closedDoors;
    public GameObject OpenDoors;
    public mainLogicATwo2 mainlogic;


    private void OnEnable()
    {
        StartCoroutine(startFunc());
    }

    public void endRaceFunc() {
        cineCamera.SetActive(false);
        cam.enabled = true;
    }

    public void cineCameraFunc() {
        UnityEngine.Debug.Log("run???");
        cineBool = !cineBool;
        if (cineBool)
        {
            
            cineCamera.SetActive(true);
            cam.enabled = false;
            camShake.Play("droneview");
        }
        else
        {
            
            cineCamera.SetActive(false);
            cam.enabled = true;
        }
    }

    private void Update()
    {
        // Re-sorts the array every frame by squared distance from the world origin, farthest
        // first. sqrMagnitude skips the square root and gives the same order.
        horsespeed = horsespeed.OrderByDescending(d => d.transform.position.sqrMagnitude).ToArray();

        if (Input.GetKeyDown(KeyCode.C) && !endRace)
        {
            cineCameraFunc();
        }
    }

    public void imageResult() {
        finalObj.SetActive(true);
        // mainlogic.resultNum indexes ims directly, so it must lie within the array's length.
        finalImage.sprite = ims[mainlogic.resultNum];

    }

    IEnumerator startFunc()
    {
        yield return new WaitForSeconds(1);

        for (int i = 0; i < horsespeed.Length; i++)
        {
            horsespeed[i].startRace = true;
            // Random.Range with float arguments includes both ends, so each speed lies from 4.5 to
            // 5.2.
            horsespeed[i].speed = Random.Range(4.5f, 5.2f);
        }
        OpenDoors.SetActive(true);
        closedDoors.SetActive(false);
        one.startRace = true;
    }

}
