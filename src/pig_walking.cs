/*
 * Walks a pig back and forth along one world axis, turning at bounds 300 units on either side of
 * where it started. Start records those bounds. Each frame, Update follows the first mode flag
 * that is set among one_80_roation_flag, zero_roation_flag and two_70_rotation_flag. The pig's Y
 * rotation serves as the direction state for that mode.
 */
using UnityEngine;

public class pig_walking : MonoBehaviour {
    // Start is called before the first frame update
    void Start () {
        this_transform = gameObject.transform;
        temp_transform = new Vector3 (transform.position.x + 10, transform.position.y, transform.position.z);
        // From a start x of 50, the pig turns at 350 and at -250.
        x_positive = transform.position.x + 300.0f;
        x_negative = transform.position.x - 300.0f;
        z_positive = transform.position.z + 300.0f;
        z_negative = transform.position.z - 300.0f;
    }
    /// <summary>
    /// Units moved per frame, not per second, so the pace follows the frame rate.
    /// </summary>
    public int walking_speed = 2;
    public Transform this_transform;
    public Vector3 temp_transform;
    public float x_positive;
    public float x_negative;
    public float z_negative;
    public float z_positive;
    public bool flag_1, flag_2, flag_3;
    public bool one_80_roation_flag;
    public bool zero_roation_flag;
    public bool two_70_rotation_flag;
    // Update is called once per frame
    void Update () {
        if (one_80_roation_flag) {
            // flag_1, flag_2 and flag_3 each snap the heading once when their mode starts. They
            // are only ever cleared here, so setting one true again restarts the walk in that
            // mode's first direction.
            if (flag_1) {
                flag_1 = false;
                transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0, transform.eulerAngles.z);
            }
            // A Y angle from 0 up to 90 means walking toward +x, and 180 to 270 means walking
            // toward -x. Movement is along the world axis, not along the facing. At speed 2 from x
            // 296, the pig steps to 298, then to 300, and turns. From 299 it steps to 301 first,
            // so it can pass the bound by less than one step.
            if (transform.eulerAngles.y >= 0 && transform.eulerAngles.y < 90) {
                if (transform.position.x <= x_positive) {
                    transform.position = new Vector3 (transform.position.x + walking_speed, transform.position.y, transform.position.z);
                }
                if (transform.position.x >= x_positive) {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 180, transform.eulerAngles.z);
                }
            } else if (transform.eulerAngles.y >= 180 && transform.eulerAngles.y <= 270) {
                if (transform.position.x >=x_negative) {
                    transform.position = new Vector3(transform.position.x - walking_speed, transform.position.y, transform.position.z);
                }
                if (transform.position.x <= x_negative) {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
                }
            }
        } else if(zero_roation_flag){
             // The same walk as above, but it starts toward -x.
             if (flag_2) {
                flag_2 = false;
                transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 180, transform.eulerAngles.z);
            }
            if (transform.eulerAngles.y >= 180 && transform.eulerAngles.y <= 270) {
                if (transform.position.x >= x_negative) {
                    transform.position = new Vector3(transform.position.x - walking_speed, transform.position.y, transform.position.z);
                }
                if (transform.position.x <= x_negative) {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
                }
            } else if (transform.eulerAngles.y >= 0 && transform.eulerAngles.y < 90) {
                if (transform.position.x <= x_positive) {
                    transform.position = new Vector3 (transform.position.x + walking_speed, transform.position.y, transform.position.z);
                }
                if (transform.position.x >= x_positive) {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 180, transform.eulerAngles.z);
                }
            }
        }else if(two_70_rotation_flag){
            if (flag_3) {
                flag_3 = false;
                transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 90, transform.eulerAngles.z);
            }
            // Here a Y angle of 90 to 180 means moving toward -z, and 270 to 360 means moving
            // toward +z. A heading outside every range of the active mode, such as 0 in this mode
            // once flag_3 is cleared, leaves the pig standing still.
            if (transform.eulerAngles.y >= 90 && transform.eulerAngles.y < 180) {
                if (transform.position.z >= z_negative) {
                    transform.position = new Vector3 (transform.position.x , transform.position.y, transform.position.z - walking_speed);
                }
                if (transform.position.z <= z_negative) {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 270, transform.eulerAngles.z);
                }
            } else if (transform.eulerAngles.y >= 270 && transform.eulerAngles.y <= 360) {
                if (transform.position.z <= z_positive) {
                    transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + walking_speed);
                }
                if (transform.position.z >= z_positive) {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, 90, transform.eulerAngles.z);
                }
            }
        }
    }
}
