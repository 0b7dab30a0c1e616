/*
 * Counts collisions with objects tagged Hurdle or TrafficCar and, while the controller's earning
 * is at least 50, takes 10 off it each time; GamePlayUIController reads count when the level ends.
 */
using UnityEngine;

public class HurdleDetectorScript : MonoBehaviour
{
    GamePlayUIController uiManagerObj;
    [HideInInspector] public int count = 0;

    void Start()
    {
        uiManagerObj = FindObjectOfType<GamePlayUIController>();
    }

    void OnCollisionEnter(Collision other)
{   if(other.collider.tag=="Hurdle"||other.collider.tag=="TrafficCar")
    {
        count++;
        if (uiManagerObj.earning<50)
        {
            return;
        }
            uiManagerObj.earning -= 10;

    }
}//On Collision Enter



}//Class
