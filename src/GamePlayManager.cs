/*
 * Sets up a level scene from saved choices. Awake reads the 1-based level and vehicle numbers from
 * PlayerPrefs and turns on the chosen vehicle. Start then hides every spawn and parking point,
 * shows only the level's pair, and moves the vehicle onto its spawn point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class GamePlayManager : MonoBehaviour
{
    public GameObject spawn_Points_Holder, parking_Points_Holder;

    public Transform[] vehicleList;

    List<GameObject> spawn_Points, parking_Points;

    Transform active_Vehicle;

    int levelNum;

    void Awake()
    {
        spawn_Points = new List<GameObject>();
        parking_Points = new List<GameObject>();

        levelNum = PlayerPrefs.GetInt("Level");

        // Vehicle is stored 1-based, so a saved 1 picks vehicleList[0].
        active_Vehicle = vehicleList[PlayerPrefs.GetInt("Vehicle") - 1];

        active_Vehicle.gameObject.SetActive(true);

    }// AWAKE

    void Start()
    {
        for (int i = 0; i < spawn_Points_Holder.transform.childCount; i++)
        {
            spawn_Points.Add(spawn_Points_Holder.transform.GetChild(i).gameObject);
            // Child i of both holders forms one level's pair, so the parking holder needs at least
            // as many children as the spawn holder.
            parking_Points.Add(parking_Points_Holder.transform.GetChild(i).gameObject);
            spawn_Points[i].SetActive(false);
            parking_Points[i].SetActive(false);
        }// For Loop

        spawn_Points[levelNum - 1].SetActive(true);
        parking_Points[levelNum - 1].SetActive(true);

        active_Vehicle.position = spawn_Points[levelNum-1].transform.position;
        active_Vehicle.rotation = spawn_Points[levelNum-1].transform.rotation;

    }// START
}
