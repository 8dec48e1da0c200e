/*
 * Steps a camera center through a series of points. When the rabbit's z drops below the current
 * Change_Point_Z, MoveCenter slides 0.5 units per frame toward negative z until it reaches that
 * index's ChangeCenter, then snaps onto it and advances to the next index.
 */
using UnityEngine;

public class Camera_Level_25 : MonoBehaviour {

    public GameObject Rabbit;
    public GameObject MoveCenter;
    public Transform[] ChangeCenter;
    public float[] Change_Point_Z;
    private int Now_Num = 0;
    private bool Change_OnOff = false;

    void Start()
    {
        
    }
	void Update () {
        // Movement stops for good once the index runs past either array.
        if (Now_Num >= Change_Point_Z.Length || Now_Num >= ChangeCenter.Length)
            return;

        if(Change_Point_Z[Now_Num] > Rabbit.transform.position.z)
        {
            Change_OnOff = true;
        }

        if (Change_OnOff)
        {
            if (MoveCenter.transform.position.z > ChangeCenter[Now_Num].transform.position.z)
                MoveCenter.transform.position -= new Vector3(0f, 0f, 0.5f);
            else
            {
                MoveCenter.transform.position = ChangeCenter[Now_Num].transform.position;
                Change_OnOff = false;
                Now_Num++;
            }
        }
    }
}
